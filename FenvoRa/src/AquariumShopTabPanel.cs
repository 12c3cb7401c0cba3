/*
 * Turns clicks on an array of tab buttons into an index. It highlights the clicked tab and reports
 * the index through onClick; buttons without a Button component are never wired.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AquariumShopTabPanel : MonoBehaviour
{
	public Action<int> onClick;

	[SerializeField]
	private AquariumShopTabButtons[] _buttons;

	private int currIndex;

	private void Start()
	{
		foreach (AquariumShopTabButtons tabButton in _buttons)
		{
			Button button = tabButton.GetComponent<Button>();
			if (button != null)
			{
				// The lambda captures the loop's own tabButton, so each listener passes its own
				// button.
				button.onClick.AddListener(() => OnClickButton(tabButton));
			}
		}
		// Before any call, currIndex is 0, so the first tab starts highlighted.
		SetUiToIndex(currIndex);
	}

	public void SetUiToIndex(int index)
	{
		currIndex = index;
		for (int i = 0; i < _buttons.Length; i++)
		{
			_buttons[i].SetSelected(i == index);
		}
	}

	private void OnClickButton(AquariumShopTabButtons clickedButton)
	{
		// The index is the clicked button's position in _buttons.
		int index = Array.IndexOf(_buttons, clickedButton);
		SetUiToIndex(index);
		if (onClick != null)
		{
			onClick(index);
		}
	}
}
