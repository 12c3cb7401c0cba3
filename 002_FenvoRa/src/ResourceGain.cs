using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ResourceGain : MonoBehaviour
{
	public void Set(int value, Vector3 pos, E.ResourceType type)
	{
	}

	public void Set(int value, Vector3 pos)
	{
	}

	private IEnumerator CoEffect()
	{
		return null;
	}

	/// <summary>
	/// Unity calls OnValidate only in the Editor, when the script loads or an Inspector value
	/// changes.
	/// </summary>
	private void OnValidate()
	{
	}

	public RectTransform myRectTransform;

	public Text text;

	public CanvasGroup canvasGroup;

	public Outline outline;

	public Image resourceImage;

	private int val;

	private Coroutine effect;
}
