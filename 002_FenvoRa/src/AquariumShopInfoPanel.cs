using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public abstract class AquariumShopInfoPanel : MonoBehaviour, IInfoButtonTriggable
{
	/// <summary>
	/// True while the details view is shown instead of the default layout.
	/// </summary>
	private bool _infoShown;

	[SerializeField]
	protected List<Text> _infoTexts;

	[SerializeField]
	private RectTransform _leftPanelRectTransform;

	[SerializeField]
	private CanvasGroup _leftPanelCanvasGroup;

	[SerializeField]
	private RectTransform _rightPanelRectTransform;

	/// <summary>
	/// Space only adds spacing in the inspector; this field lacks SerializeField, so it is not
	/// serialized.
	/// </summary>
	[Space]
	protected List<Text> _amountTexts;

	private void Awake()
	{
	}

	void IInfoButtonTriggable.MyInfoButton_ButtonClicked()
	{
	}

	protected void SetToDefaultMode()
	{
	}

	protected virtual float GetXPosOnShowInfo()
	{
		return default(float);
	}

	protected virtual float GetXPosOnNotShowInfo()
	{
		return default(float);
	}

	private void SetToInfoShowMode()
	{
	}

	/// <summary>
	/// Each subclass supplies the texts that display amounts.
	/// </summary>
	protected abstract List<Text> GetAmountTexts();
}
