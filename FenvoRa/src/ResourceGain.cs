using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ResourceGain : MonoBehaviour
{
	public void Set(int value, Vector3 pos, E.ResourceType type)
	{
		val = value;
		text.text = "+" + value.ToCurrency();
		resourceImage.sprite = Resources.Load<Sprite>("UI/icon_" + type);
		myRectTransform.position = pos;
		gameObject.SetActive(true);

		if (effect != null)
			StopCoroutine(effect);
		effect = StartCoroutine(CoEffect());
	}

	public void Set(int value, Vector3 pos)
	{
		Set(value, pos, E.ResourceType.Coin);
	}

	/// <summary>
	/// The gain floats up and fades out over a second.
	/// </summary>
	private IEnumerator CoEffect()
	{
		Vector3 start = myRectTransform.position;
		for (float t = 0f; t < 1f; t += Time.deltaTime)
		{
			canvasGroup.alpha = 1f - t;
			myRectTransform.position = start + Vector3.up * t;
			yield return null;
		}
		canvasGroup.alpha = 0f;
		gameObject.SetActive(false);
		effect = null;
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

	// The home angler's catches: the chances of the ten fish slots, the fishing level and the
	// catches of this hunt; each catch pays by the fish's rank.
	private const int CATCH_REWARD = 10;

	public float[] targetProb;

	public int catchCount;

	public int currentFishingLevel
	{
		get { return Global.day; }
	}

	public void initSolt()
	{
		targetProb = new float[10];
		for (int i = 0; i < targetProb.Length; i++)
			targetProb[i] = 1f / targetProb.Length;
	}

	public void ResetCount()
	{
		catchCount = 0;
	}

	public void ClickCatchbutton(E.FishRank rank)
	{
		++catchCount;
		int reward = CATCH_REWARD * ((int)rank + 1);
		Global.money += reward;
		DBManager.SetMoney(Global.money);
		Global.SaveServerData();
		Set(reward, transform.position, E.ResourceType.Coin);
	}

	/// <summary>
	/// The big-catch bonus was taken up: it counts as a success and pays a top-rank catch.
	/// </summary>
	public void OnUIDown_BigCatch()
	{
		++Util_BigFishing.successCnt;
		ClickCatchbutton(E.FishRank.Legend);
	}

	public int StartValue;
	public int Gain;
	public Vector3 StartPosition;
}
