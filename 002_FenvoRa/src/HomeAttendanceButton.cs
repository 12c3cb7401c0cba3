using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Unity adds a BoxCollider2D if none is present, and it cannot be removed while this component
/// exists.
/// </summary>
[RequireComponent(typeof(BoxCollider2D))]
public class HomeAttendanceButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void UpdateButton(bool animation)
	{
	}

	private void DisappearAnimation(float delay)
	{
	}

	/// <summary>
	/// Static, so it uses only its arguments; onComplete may be null.
	/// </summary>
	private static void StampAnimation(GameObject stampObject, RectTransform parentRectTranform, Vector3 stampInitscale, Action onComplete = null)
	{
	}

	public void OnClickButton()
	{
	}

	[SerializeField]
	private List<GameObject> _stampObjects;

	[SerializeField]
	private Popup_Attendance _attendancePopup;

	[SerializeField]
	private CanvasGroup _topCanvasGroup;

	private readonly Vector3 STAMP_INIT_SCALE;

	private bool _buttonEnable;
}
