/*
 * Drives the home-screen gate to the aquarium. On start it shows an animated gull, and it lights a
 * top-bar dot until the aquarium is first visited. Pressing the gate squashes it and releasing
 * restores it. A gate click or the top-bar UI button opens the gate, stores the visited flag in
 * PlayerPrefs and loads the Aquarium scene when the grow tween ends.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HomeAquariumButton : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler, IPointerClickHandler
{
	private IEnumerator Start()
	{
		SetGull(true);
		_topBarExpDot.SetActive(ShouldShowRedDot());
		// Yielding the nested routine keeps Start running for as long as the gull cycles.
		yield return GullAnimationRoutine();
	}

	private static bool ShouldShowRedDot()
	{
		// Until the aquarium has been visited once, the top bar points at it.
		return PlayerPrefs.GetInt(AQUARIUM_VISITED_KEY, 0) == 0;
	}

	private IEnumerator GullAnimationRoutine()
	{
		// The gull at the gate flaps through its sprites.
		for (int i = 0; _gullSprites.Count > 0; i = (i + 1) % _gullSprites.Count)
		{
			_gullSpriteRenderer.sprite = _gullSprites[i];
			yield return new WaitForSeconds(0.2f);
		}
	}

	public void OnClickAquariumUiButton()
	{
		MoveToAquarium();
	}

	private void SetGull(bool value)
	{
		_gullSpriteRenderer.gameObject.SetActive(value);
	}

	private void MoveToAquarium()
	{
		// The gull flies off and the gate opens onto the aquarium.
		SetGull(false);
		// The flag is saved before the scene loads, so the dot stays off when this screen comes
		// back.
		PlayerPrefs.SetInt(AQUARIUM_VISITED_KEY, 1);
		_topBarExpDot.SetActive(false);
		UIManager_Sub.instance.closeAuto = false;
		_gateRoot.transform.DOScale(1.2f, 0.3f).OnComplete(() => UnityEngine.SceneManagement.SceneManager.LoadScene("Aquarium"));
	}

	void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
	{
		_gateRoot.transform.DOScale(0.95f, 0.1f);
	}

	void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
	{
		_gateRoot.transform.DOScale(1f, 0.1f);
	}

	void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
	{
		MoveToAquarium();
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

	private const string AQUARIUM_VISITED_KEY = "AquariumVisited";
}
