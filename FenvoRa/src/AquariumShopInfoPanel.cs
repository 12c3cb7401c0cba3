/*
 * Base for shop panels that switch between an amount view and an info view when the info button is
 * pressed. Each mode sets which text list is active and tweens the left panel's x over 0.2
 * seconds. Info mode also dims that panel to half alpha. Subclasses supply the amount texts
 * through GetAmountTexts, collected once in Awake, and may override either x position.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public abstract class AquariumShopInfoPanel : MonoBehaviour, IInfoButtonTriggable
{
	private bool _infoShown;

	[SerializeField]
	protected List<Text> _infoTexts;

	[SerializeField]
	private RectTransform _leftPanelRectTransform;

	[SerializeField]
	private CanvasGroup _leftPanelCanvasGroup;

	[SerializeField]
	private RectTransform _rightPanelRectTransform;

	[Space]
	protected List<Text> _amountTexts;

	private void Awake()
	{
		_amountTexts = GetAmountTexts();
		// Every panel starts in default mode, with info texts hidden and amounts shown.
		SetToDefaultMode();
	}

	void IInfoButtonTriggable.OnInfoButtonClicked()
	{
		if (_infoShown)
		{
			SetToDefaultMode();
		}
		else
		{
			SetToInfoShowMode();
		}
	}

	protected void SetToDefaultMode()
	{
		_infoShown = false;
		SetTexts();
		_leftPanelRectTransform.DOAnchorPosX(GetXPosOnNotShowInfo(), 0.2f);
		_leftPanelCanvasGroup.alpha = 1f;
	}

	/// <summary>
	/// The details slide the left panel over by the right panel's width.
	/// </summary>
	protected virtual float GetXPosOnShowInfo()
	{
		// Example: a right panel 300 wide puts the left panel at x = -300.
		return -_rightPanelRectTransform.sizeDelta.x;
	}

	protected virtual float GetXPosOnNotShowInfo()
	{
		return 0f;
	}

	private void SetToInfoShowMode()
	{
		_infoShown = true;
		SetTexts();
		_leftPanelRectTransform.DOAnchorPosX(GetXPosOnShowInfo(), 0.2f);
		_leftPanelCanvasGroup.alpha = 0.5f;
	}

	private void SetTexts()
	{
		// The null-conditional calls let either list be absent without throwing.
		_infoTexts?.ForEach(x => x.gameObject.SetActive(_infoShown));
		_amountTexts?.ForEach(x => x.gameObject.SetActive(!_infoShown));
	}

	protected abstract List<Text> GetAmountTexts();
}
