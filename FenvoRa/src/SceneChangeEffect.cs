/*
 * Holds a mask transform, raw image, cat image and coroutine handle; every method does nothing,
 * and the coroutine method returns null.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SceneChangeEffect : MonoBehaviour
{
	public void VisibleLoadingScreen(float time)
	{
	}

	private void CatAnimationPlay()
	{
	}

	private IEnumerator CoCatAnimationPlay()
	{
		return null;
	}

	public RectTransform maskRT;

	public RawImage rawImage;

	public Image catImage;

	private Coroutine catAnimationPlay;
}
