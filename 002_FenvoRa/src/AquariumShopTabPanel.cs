using System;
using UnityEngine;
using UnityEngine.UI;

public class AquariumShopTabPanel : MonoBehaviour
{
	/// <summary>
	/// Passes the index of the clicked button within _buttons.
	/// </summary>
	public Action<int> onClick;

	[SerializeField]
	private AquariumShopTabButtons[] _buttons;

	/// <summary>
	/// Index into _buttons of the tab shown as selected.
	/// </summary>
	private int currIndex;

	private void Start()
	{

	}

	public void SetUiToIndex(int index)
	{

	}

	private void OnClickButton(AquariumShopTabButtons clickedButton)
	{

	}
}
