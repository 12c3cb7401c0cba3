using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// IEventSystemHandler is the base of the three pointer interfaces and is listed only for
/// completeness.
/// </summary>
public class HomeAquariumButton : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler, IPointerClickHandler
{
	/// <summary>
	/// Returning IEnumerator makes Unity run Start as a coroutine, so setup can span frames.
	/// </summary>
	private IEnumerator Start()
	{
		return null;
	}

	private static bool ShouldShowRedDot()
	{
		return false;
	}

	private IEnumerator GullAnimationRoutine()
	{
		return null;
	}

	public void OnClickAquariumUiButton()
	{
	}

	private void SetGull(bool value)
	{
	}

	private void MoveToAquarium()
	{
	}

	/// <summary>
	/// Explicit implementations are reachable only through the interface, which is how the
	/// EventSystem calls them.
	/// </summary>
	void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
	{
	}

	void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
	{
	}

	void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
	{
	}

	[SerializeField]
	private SpriteRenderer _gullSpriteRenderer;

	[SerializeField]
	private GameObject _gateRoot;

	[SerializeField]
	private List<Sprite> _gullSprites;

	[SerializeField]
	private GameObject _topBarUiButton;

	[SerializeField]
	private GameObject _topBarExpDot;
}
