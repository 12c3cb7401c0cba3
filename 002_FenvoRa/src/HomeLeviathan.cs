using System.Collections.Generic;
using DG.Tweening;
using SRDebugger.Services;
using UnityEngine;

/// <summary>
/// Head sprite swaps between the idle and touch sprites on touch down and up, and the listed
/// transforms are candidate start positions.
/// </summary>
public class HomeLeviathan : MonoBehaviour
{
	public void Show()
	{
	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	public void OnTouchDown()
	{
	}

	public void OnTouchUp()
	{
	}

	[SerializeField]
	private List<Transform> _initPositionTransforms;

	[SerializeField]
	private Transform _headTransform;

	[SerializeField]
	private SpriteRenderer _headSpriteRenderer;

	[Space]
	[SerializeField]
	private Sprite _headIdleSprite;

	[SerializeField]
	private Sprite _headTouchSprite;

	[SerializeField]
	private GameObject _buttonObject;

	/// <summary>
	/// Static, so every instance shares one shrink size.
	/// </summary>
	private static readonly Vector3 SHRINK_SIZE;
}
