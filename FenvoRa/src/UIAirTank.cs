/*
 * Shows an oxygen level as two fill bars and a percentage label. Each Refresh caps the value at 1,
 * tweens both bars toward it, and writes the whole-number percent.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class UIAirTank : MonoBehaviour
{
	[HideInInspector]
	public RectTransform myRectTransform;
	[SerializeField] public Image fillImage = null;
	[SerializeField] public Image fillImageBack = null;
	[SerializeField] public Text fillText = null;
	[SerializeField] public Gradient color = null;
	[ColorUsage(true, true)]
	[SerializeField] public Color maxComboColor = Color.white;

	[Space]
	[SerializeField] public Image[] bubbleImages = null;
	[SerializeField] private int bubbleCountMax;
	private int bubbleCountCur;

	private float targetAmount;

	private Coroutine delayAmount;

	private void Start()
	{
		myRectTransform = (RectTransform)transform;
		bubbleCountCur = bubbleCountMax;
	}

	public void Refresh(float oxygen)
	{
		targetAmount = Mathf.Min(1f, oxygen);
		// DOKill(true) completes any running tween first, so repeated calls never stack. The back
		// bar then arrives in 0.25 s and the front in 0.5 s.
		fillImage.DOKill(true);
		fillImage.DOFillAmount(targetAmount, 0.5f).SetEase(Ease.Linear);
		fillImageBack.DOKill(true);
		fillImageBack.DOFillAmount(targetAmount, 0.25f).SetEase(Ease.Linear);
		color.Evaluate(targetAmount);
		fillText.DOKill(true);
		// The cast truncates rather than rounds: 0.456 gives 45%, and 1.3, already capped, gives
		// 100%.
		fillText.text = (int)(targetAmount * 100) + "%";
	}
}
