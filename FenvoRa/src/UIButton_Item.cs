/*
 * Implements touch buttons for consumable items. UIButton_HarpoonFire only records whether it is
 * held and calls a use action on press and a release action on lift. UIButton_Item checks
 * isUseable on press, marks the item as selected and registers it with BreadcrumbsManager. It then
 * asks GameManager to cast the item and consumes one unit in UseItem. Lifting, leaving the UI, or
 * clicking after leaving calls ReleaseItem, which tells GameManager to release and redraws the
 * count. Light and colour bombs then run a cooldown coroutine that blocks reuse until it ends.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

// 드래그로 사용하는 아이템 버튼류
public class UIButton_HarpoonFire : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	/// <summary>
	/// True between pointer down and up on this button; either action may be null and is then
	/// skipped.
	/// </summary>
	public bool isPress { get; private set; } = false;
	public Action itemUseAction;
	public Action itemReleaseAction;

	public void SetItemAction(Action useAction, Action releaseAction)
	{
		itemUseAction = useAction;
		itemReleaseAction = releaseAction;
	}

	public void OnPointerDown(PointerEventData pointerInfo)
	{
		isPress = true;

		if (itemUseAction != null)
			itemUseAction();
	}

	public void OnPointerUp(PointerEventData pointerInfo)
	{
		isPress = false;

		if (itemReleaseAction != null)
			itemReleaseAction();
	}
}

// 인벤토리의 등록해둔 아이템을 사용하기 위한 버튼
public class UIButton_Item : ActionButton, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
	public E.ConsumableItem type { get; private set; }
	public int stock { get { return PlayerData.Inven.GetConsumableItemCount(type); } }

	private int touchID = 0;

	private bool buttonDown = false;
	/// <summary>
	/// Set when a held press leaves the button. A later click then releases the item, and
	/// re-entering while not held clears it.
	/// </summary>
	private bool buttonExit = false;
	private bool reserve = false;
	private bool isDrag = false;

	[SerializeField] public Text countText = null;
	[SerializeField] public Image outlineImage = null;
	[SerializeField] public Image cooltimeImage = null;
	public CanvasGroup canvasGroup = null;

	private Color outlineColor_Default;

	private bool _isCooling = false;
	/// <summary>
	/// Setting this also shows or hides the cooldown image, so the overlay always matches the flag.
	/// </summary>
	private bool isCooling
	{
		get { return _isCooling; }
		set
		{
			_isCooling = value;

			if (cooltimeImage != null)
				cooltimeImage.enabled = _isCooling;
		}
	}
	private bool isCasting = false;

	/// <summary>
	/// Seconds of cooldown. The harpoon takes its own added value and every other type its table
	/// cooldown, each plus the consumablesCooldown stat.
	/// </summary>
	public float cooltime
	{
		get
		{
			if (type == E.ConsumableItem.Harpoon)
				return DataManager.Database.itemData.addedCooltimeOfHarpoon + ActiveProperty.StatData.consumablesCooldown;
			else
				return DataManager.Database.itemData.GetDataByType(type).cooldown + ActiveProperty.StatData.consumablesCooldown;
		}
	}

	/// <summary>
	/// Every type needs no running cooldown and at least one unit in stock. Beyond that, an oxygen
	/// pack needs stored oxygen below current oxygen, and a light bomb needs a light type other
	/// than SecondFish. A colour bomb or the auto vacuum needs its tutorial status to parse as
	/// true.
	/// </summary>
	public bool isUseable
	{
		get
		{
			if (isCooling)
				return false;

			if (PlayerData.Inven.GetConsumableItemCount(type) < 1)
				return false;

			switch (type)
			{
				case E.ConsumableItem.OxygenPack:
					if (SpaceBagBase.StoredOxygen >= ActiveProperty.CurOxygen)
						return false;
					else
						return true;

				case E.ConsumableItem.LightBomb:
					if (AquariumLightController.instance.lightType == AquariumLightController.LightType.SecondFish)
						return false;
					else
						return true;

				case E.ConsumableItem.ColorBomb:
					if (bool.Parse(PlayerData.TutorialCompleteStatus.Get(E.TutorialStatus.ColorBomb)) == false)
						return false;
					else
						return true;

				case E.ConsumableItem.AutoVac:
					if (bool.Parse(PlayerData.TutorialCompleteStatus.Get(E.TutorialStatus.AutoVac)) == false)
						return false;
					else
						return true;
			}

			return true;
		}
	}

	[SerializeField] public GameObject readyObject = null;

	/// <summary>
	/// Must run before any pointer event: it fixes the type read by stock, cooltime and isUseable,
	/// and keeps the outline's starting colour.
	/// </summary>
	public void Init(E.ConsumableItem _type)
	{
		type = _type;

		outlineColor_Default = outlineImage.color;
	}

	public void SetStock()
	{
		if (countText != null)
			countText.text = stock.ToString();
	}

	public override void OnPointerDown(PointerEventData pointerInfo)
	{
		if (isUseable == false)
			return;

		buttonDown = true;

		// Added only when absent, so repeated presses leave a single entry per type.
		if (PlayerData.selectedConsumableItem.Exist(type) == false)
			PlayerData.selectedConsumableItem.Add(type);

		readyObject.SetActive(true);


		if (Debug.isDebugBuild)
			Debug.Log("use " + type + " item");

		// use item
		switch (type)
		{
			case E.ConsumableItem.OxygenPack:
				break;

			case E.ConsumableItem.NetSharp:
			case E.ConsumableItem.SecondShot:
			case E.ConsumableItem.PowerHarpoonHit:
			case E.ConsumableItem.LightBomb:
			case E.ConsumableItem.ColorBomb:
				BreadcrumbsManager.Instance.AddPower((int)type);
				break;

			case E.ConsumableItem.DoubleCoin:
			case E.ConsumableItem.DoubleExp:
				BreadcrumbsManager.Instance.AddBoost((int)type);
				break;
		}

		AquariumLightController.instance.CheckEffect();
		GameManager.instance.CastItem(type);

		UseItem();

		BreadcrumbsManager.Instance.DumpPower();
		BreadcrumbsManager.Instance.DumpBoost();
	}

	public override void OnPointerUp(PointerEventData pointerInfo)
	{
		// If the item became unusable while held (for example it started cooling), buttonDown
		// stays true until CancelItem or the next usable release. The press itself may have spent
		// the last one; that one is still thrown.
		if (isUseable == false && isCooling)
			return;

		// Only a press that passed isUseable sets buttonDown, so a release without one does
		// nothing.
		if (buttonDown == false)
			return;

		buttonDown = false;

		ReleaseItem();
	}

	public void OnPointerExit(PointerEventData pointerInfo)
	{
		if (isUseable == false)
			return;

		if (buttonDown == false)
			return;

		buttonExit = true;

		// While IsMouseOverUGUI reports the pointer over UI, the release waits for a click;
		// otherwise it happens now.
		if (pointerInfo.IsMouseOverUGUI())
			return;

		buttonDown = false;

		ReleaseItem();
	}

	public void OnPointerEnter(PointerEventData pointerInfo)
	{
		if (isUseable == false)
			return;

		if (buttonDown) // does not trigger when entering
			return;

		buttonExit = false;
	}

	public void OnPointerClick(PointerEventData pointerInfo)
	{
		// A click releases only after the held pointer has left the button.
		if (buttonExit)
			ReleaseItem();
	}

	public void UseItem()
	{
		isDrag = false;

		readyObject.SetActive(false);

		// Stock is read before consuming: an empty stock uses nothing (only the harpoon refreshes
		// its label), and the last unit is used with its effects.
		if (stock < 1)
		{
			if (type == E.ConsumableItem.Harpoon)
			{
				SetStock();
			}

			return;
		}
		else
		{
			PlayerData.Inven.UseConsumableItem(type);

			switch (type)
			{
				case E.ConsumableItem.Harpoon:
					AdWrapper.Inst.UpdateAdmobInter();
					break;

				case E.ConsumableItem.OxygenPack:
					if (AquariumInfo.isLobby) // 로비에서만
						SoundManager.Play("Ui_Oxygen");
					break;

				case E.ConsumableItem.LightBomb:
					SetStock();
					AquariumLightController.instance.CheckEffect();

					isCooling = true;
					RunCoolTime();
					break;

				case E.ConsumableItem.ColorBomb:
					SetStock();

					isCooling = true;
					RunCoolTime();
					break;

				case E.ConsumableItem.AutoVac:
					EffectManager.Instance.Stop("FX_VacAuto_Loop", 0, "Cleaner");
					EffectManager.Instance.Play("FX_VacAuto_Loop", 0, "Cleaner");

					isCasting = true;
					break;
			}
		}

		// Returns at once unless a bomb branch above set isCooling, so the other types start no
		// cooldown.
		RunCoolTime();
	}

	/// <summary>
	/// Like ReleaseItem, but asks GameManager to cancel and leaves the count label as it is.
	/// </summary>
	public void CancelItem()
	{
		isDrag = false;
		buttonDown = false;

		readyObject.SetActive(false);
		GameManager.instance.CancelItem();
	}

	private void ReleaseItem()
	{
		isDrag = false;
		buttonDown = false;

		readyObject.SetActive(false);
		GameManager.instance.ReleaseItem();
		SetStock();
	}

	private Coroutine runCoolTime;

	private void RunCoolTime()
	{
		if (isCooling == false)
			return;

		// A running countdown is stopped before a new one starts, so only one coroutine drives the
		// overlay.
		if (runCoolTime != null)
			StopCoroutine(runCoolTime);

		runCoolTime = StartCoroutine(CoRunCoolTime());
	}

	/// <summary>
	/// Counts down in 0.1 s steps. With a 0.25 s cooldown the fill goes 1, 0.6, 0.2, then the timer
	/// reaches 0 and isCooling clears. A cooldown of 0 or less skips the loop and clears isCooling
	/// at once.
	/// </summary>
	private IEnumerator CoRunCoolTime()
	{
		float cooltime = this.cooltime;
		cooltimeImage.fillAmount = 1;
		float timer = cooltime;
		YieldInstruction yi = new WaitForSeconds(0.1f);

		while (timer > 0f)
		{
			isCooling = true;

			cooltimeImage.fillAmount = timer / cooltime;
			yield return yi;
			if (timer > 0.1f)
				timer -= 0.1f;
			else
				timer = 0;
		}

		isCooling = false;
	}

	private void OnValidate()
	{
		// When no outline is assigned in the editor, this takes the Image of a child named
		// Outline.
		if (outlineImage == null)
			outlineImage = transform.Find("Outline").GetComponent<Image>();
	}

	public void ShowButton()
	{
		SetStock();
		// Only the alpha changes here; the group's interactable and raycast settings are left as
		// they are.
		canvasGroup.alpha = 1f;
	}

	public void HideButton()
	{
		canvasGroup.alpha = 0f;
	}
}
