/*
 * Forwards the fish-out button and background button clicks to OnFishOutClick and OnCancelClick,
 * so a touch outside the button counts as cancel. Showing and hiding are left to the panel mover.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AquariumFishEditPanel : MonoBehaviour
{
	public Action OnFishOutClick;

	public Action OnCancelClick;

	[SerializeField]
	private Button _fishOutButton;

	[SerializeField]
	private Button _backgroundButton;

	[SerializeField]
	private AquariumPanelMover _panelMover;

	private void Start()
	{
		_fishOutButton.onClick.AddListener(() => OnFishOutClick?.Invoke());
		_backgroundButton.onClick.AddListener(() => OnCancelClick?.Invoke());
	}

	public void Show()
	{
		_panelMover.Show();
	}

	public void Hide()
	{
		_panelMover.Hide();
	}
}
