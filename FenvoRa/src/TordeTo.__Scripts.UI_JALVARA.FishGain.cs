/*
 * Holds a RectTransform, a CanvasGroup, a further RectTransform and two Images for a gain effect;
 * Set has no statements and CoEffect returns null.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

public class FishGain : MonoBehaviour
{
	public void Set(int count, Vector3 pos)
	{
	}

	private IEnumerator CoEffect(int count)
	{
		IEnumerator result;
		result = null;
		return result;
	}

	private void OnValidate()
	{
	}

	public RectTransform myRectTransform;

	public CanvasGroup canvasGroup;

	public RectTransform fontX_RT;

	public Image font0_Image;

	public Image font1_Image;

	private Coroutine effect;
}
