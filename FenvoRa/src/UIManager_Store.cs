/*
 * Runs a store screen with airtank, harpoon, worm box and ship menus over a shared back button.
 * Tap handlers call ShowMenu, which starts one show coroutine held in showMenu. The back button
 * calls HideMenu, which picks the hide coroutine from currentMenuType. Purchases and upgrades go
 * through UserController.instance. Refresh_* methods and SetUpgradeBtn then redraw buttons,
 * badges, gauges and descriptions, and DOTween plays the effects. Start must run first, because it
 * fills harpoonInfo, which the harpoon methods index. Worm box ads are counted per day in
 * PlayerPrefs, and the airtank, harpoon and ship upgrades share one progress-bar coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using static E;
using UnityEngine;
using UnityEngine.UI;
using I.Restart;

public partial class UIManager_Store : MonoBehaviour
{
	/// <summary>
	/// Written by Awake, so it points at whichever store manager woke last and is null before any
	/// has woken.
	/// </summary>
	private static UIManager_Store _instance;

	public Image blurPanel;

	/// <summary>
	/// Colour animated by CoSetBlurPanel; as a field it starts as the default Color, all channels
	/// zero, and keeps its value between fades.
	/// </summary>
	private Color blurColor;

	/// <summary>
	/// Set by ShowMenu, read by HideMenu to choose the hide coroutine, cleared to None by
	/// OnClick_Back, and copied by GoToIapStore.
	/// </summary>
	private E.StoreMenuType currentMenuType;

	/// <summary>
	/// The show coroutines activate one of these four panels and deactivate the other three; each
	/// hide coroutine deactivates its own panel at the end.
	/// </summary>
	public GameObject airtankPanel;

	public GameObject harpoonPanel;

	public GameObject wormboxPanel;

	public GameObject shipPanel;

	public UI_Money money;

	public FlowerPot[] flowerpots;

	/// <summary>
	/// The four menu name labels are hidden while a menu is open and shown again by HideMenu.
	/// </summary>
	public Text menuName_Harpoon;

	public Text menuName_Airtank;

	public Text menuName_Wormbox;

	public Text menuName_Ship;

	/// <summary>
	/// Upgrade badges, each set active from the matching UserController check.
	/// </summary>
	public GameObject airtankUpgradableObj;

	public GameObject harpoonUpgradableObj;

	public GameObject shipUpgradableObj;

	public SystemMessage systemMessage;

	/// <summary>
	/// Hidden by scaling it to zero rather than deactivating it, so ShowHighlightCursor only has to
	/// restore the scale and fade it in.
	/// </summary>
	public RectTransform highlightCursorRT;

	/// <summary>
	/// The local positions of these buttons are where the menu images return to while their menus
	/// close.
	/// </summary>
	public Button airtankBtn;

	public Button harpoonBtn;

	public Button wormboxBtn;

	public Button shipBtn;

	/// <summary>
	/// Refresh_AirtankButton and Refresh_HarpoonButton scale their covers to zero.
	/// </summary>
	public Image airtankNameTagCover;

	public Image harpoonNameTagCover;

	public Image wormboxNameTagCover;

	public Image shipNameTagCover;

	/// <summary>
	/// Stands in for the back button during an upgrade flash: it copies the button's position and
	/// sprite, is stretched to 2.5 by 2.1, and fades out.
	/// </summary>
	public Image backBtnCover;

	public Button backBtn;

	/// <summary>
	/// Colour the back button cover takes just before its fade starts.
	/// </summary>
	public Color imageColor_backLight;

	/// <summary>
	/// Start colour of the cover and backlight fades; the same colour with alpha 0 is their end
	/// colour.
	/// </summary>
	public Color imageColor_alpha;

	/// <summary>
	/// Slid in from one screen width to the right and back out again by the airtank show and hide
	/// coroutines.
	/// </summary>
	public RectTransform airtankContentRT;

	public Image airtankOutlineImage;

	public Image airtankImage;

	public Text airtankNameText;

	/// <summary>
	/// Filled through SetUpgradeBtn with the current airtank level's price and index.
	/// </summary>
	public UIButton_Buy airtankUpgradeBtn;

	public UpgradeGuage airtankUpgradeGuage;

	public Image airtankBackLightImage;

	/// <summary>
	/// Its emission rate and height follow the current airtank sprite index in
	/// Refresh_AirtankButton.
	/// </summary>
	public ParticleSystem airtankParticle;

	public RectTransform airtankParticleRT;

	/// <summary>
	/// A copy of the airtank sprite that flies back over the menu button and fades when the airtank
	/// menu closes.
	/// </summary>
	public Image airtankMenuImage;

	public Image airtankMenuOutlineImage;

	public GameObject airtankDescBox;

	public Text airtankDescText;

	public UIScrollSnap_Harpoon scrollSnap;

	/// <summary>
	/// Its buttons are UIButton_ScrollViewItem entries whose _id keys harpoonInfo; current is the
	/// selected button, read by EquipHarpoon and set by SetHarpoonUpgradeButton.
	/// </summary>
	public UIGraph harpoonGraph;

	public Text harpoonNameText;

	public Text harpoonDescriptionText;

	public Text harpoonLevelText;

	public RectTransform harpoonDescriptionRT;

	public RectTransform harpoonContentRT;

	public UIButton_Buy harpoonEquipBtn;

	/// <summary>
	/// Button and gauge for the harpoon level; GetUpgradeElement tells the harpoon element from the
	/// airtank one by comparing the gauge with harpoonLevelUG.
	/// </summary>
	public UIButton_Buy harpoonLevelBtn;

	public UpgradeGuage harpoonLevelUG;

	public Image harpoonBodyImage;

	public Image harpoonOutlineImage;

	public Image harpoonShadowImage;

	public Image harpoonBackLightImage;

	/// <summary>
	/// Stat labels filled by Refresh_HarpoonPanel with the whole-number part of each value.
	/// </summary>
	public Text harpoonStat_Sharp;

	public Text harpoonStat_Interval;

	public Text harpoonStat_Speed;

	public Text harpoonStat_Rope;

	/// <summary>
	/// Besides its own text, its parent holds the five demand icons that Refresh_HarpoonPanel
	/// colours.
	/// </summary>
	public Text harpoonStat_Demand;

	/// <summary>
	/// Material for harpoons the player does not own; owned ones get _spriteDefaultMaterial below.
	/// </summary>
	[SerializeField]
	private Material _itemMaterial;

	[SerializeField]
	private Material _spriteDefaultMaterial;

	/// <summary>
	/// Both containers are indexed 0 to 6 in the same order as the harpoon id cases in
	/// GetHarpoonSprite and GetHarpoonOutlinesprite.
	/// </summary>
	[SerializeField]
	private SpriteContainer _harpoonSpriteContainer;

	[SerializeField]
	private SpriteContainer _harpoonOutlineSpriteContainer;

	/// <summary>
	/// Switches between _wormBoxActiveSprite while the worm box menu opens and
	/// _wormBoxInActiveSprite once it has closed.
	/// </summary>
	public Image closedWormBoxImage;

	public RectTransform closedWormBoxRT;

	/// <summary>
	/// Target of the worm box punch, bob and shrink tweens; OnClick_WormBoxImage kills its tweens
	/// before starting new ones.
	/// </summary>
	public RectTransform wormBoxRT;

	/// <summary>
	/// Turned off on close only when no UserController is found, so no worm particle is left
	/// showing.
	/// </summary>
	public WormParticle[] wormParticles;

	public Text baitNameText;

	/// <summary>
	/// The bait, battery and net buttons are redrawn together through Refresh_SubItem.
	/// </summary>
	public UIButton_Buy baitBtn;

	public RectTransform baitContentRT;

	/// <summary>
	/// Shaken by BaitEffect when a bait purchase is refused because the item is full.
	/// </summary>
	public RectTransform baitImageRT;

	public Text baitCountText;

	public GameObject baitDescBox;

	public Text baitDescText;

	public Text batteryNameText;

	public UIButton_Buy batteryBtn;

	public RectTransform batteryContentRT;

	public RectTransform batteryImageRT;

	public Text batteryCountText;

	public GameObject batteryDescBox;

	public Text batteryDescText;

	public Text netNameText;

	public UIButton_Buy netBtn;

	public RectTransform netContentRT;

	public RectTransform netImageRT;

	public Text netCountText;

	public GameObject netDescBox;

	public Text netDescText;

	/// <summary>
	/// Set to alpha 0, activated, then faded in on open; faded out on close.
	/// </summary>
	public CanvasGroup itemCavansGroup;

	public CanvasGroup wormPoolCavansGroup;

	public Image wormBoxMenuImage;

	/// <summary>
	/// Given its click handler, remaining count and remaining time in UpdateAdButton.
	/// </summary>
	[SerializeField]
	private WormBoxAdButtonUi _wormBoxAdButton;

	public CanvasScaler canvasScaler;

	public RectTransform shipContentRT;

	public Image shipImage;

	public Image shipOutlineImage;

	public Text shipNameText;

	public Text shipDescText;

	/// <summary>
	/// Buy or upgrade button for the ship, set up by SetShipInfo.
	/// </summary>
	public UIButton_Buy shipBuyBtn;

	/// <summary>
	/// Takes the ship outline sprite and flashes after a ship upgrade finishes.
	/// </summary>
	public Image shipBackLightImage;

	/// <summary>
	/// Its particle is played by ShipEffect, which pushes it 5 units along negative z on each call,
	/// so repeated calls add up unless the position is reset first.
	/// </summary>
	public GameObject shipUpgradeEffectObj;

	public Image shipMenuImage;

	/// <summary>
	/// One shake tween per consumable, kept so that a shake still playing is restarted rather than
	/// stacked.
	/// </summary>
	private Tween _baitShakeTween;

	private Tween _batteryShakeTween;

	private Tween _netShakeTween;

	/// <summary>
	/// The single show or hide coroutine; each new one stops the one before, so two menu animations
	/// never run at once.
	/// </summary>
	private Coroutine showMenu;

	/// <summary>
	/// The running blur coroutine, stopped before a new one starts so only one coroutine writes
	/// blurColor.
	/// </summary>
	private Coroutine setBlurPanel;

	private float flowerpotMovementDelta;

	public static UIManager_Store instance
	{
		get
		{
			return UIManager_Store._instance;
		}
	}

	/// <summary>
	/// Harpoon data by id, filled in Start from DataManager; it is null before Start, and every
	/// harpoon method that indexes it needs Start to have run.
	/// </summary>
	public Dictionary<int, HarpoonGun.Info> harpoonInfo { get; private set; }

	/// <summary>
	/// Registers this object as the static instance before any Start runs.
	/// </summary>
	private void Awake()
	{
		UIManager_Store._instance = this;
	}

	/// <summary>
	/// The airtank refresh also sets the ship badge, so that badge is written twice per call;
	/// Refresh_AirtankButton runs through the airtank refresh as well.
	/// </summary>
	public void Refresh_UpgradableAll()
	{
		this.Refresh_UpgradableAirtank();
		this.Refresh_UpgradableHarpoon();
		this.Refresh_UpgradableShip();
	}

	public void Refresh_UpgradableAirtank()
	{
		// The badge shows only when Check_UpgradeAirtank reports an upgrade is available.
		this.airtankUpgradableObj.SetActive(UserController.instance.Check_UpgradeAirtank());
		Transform airtankBtnTransform = this.airtankBtn.transform;
		// The harpoon badge is updated only when every child of the airtank button carries an
		// active HighlightCtrl; a single child without one leaves the badge as it was.
		if (Enumerable.All(from x in airtankBtnTransform.GetchildrenRecursive()
		select x.GetComponent<HighlightCtrl>(), (HighlightCtrl x) => x != null && x.isActiveAndEnabled))
		{
			this.harpoonUpgradableObj.SetActive(UserController.instance.Check_UpgradeHarpoon());
		}
		this.shipUpgradableObj.SetActive(UserController.instance.Check_UpgradeShip());
		Transform harpoonBtnTransform = this.harpoonBtn.transform;
		// The worm box button is shown as unavailable exactly when every child of the harpoon
		// button has an active HighlightCtrl, and as available otherwise.
		if (Enumerable.All(from x in harpoonBtnTransform.GetchildrenRecursive()
		select x.GetComponent<HighlightCtrl>(), (HighlightCtrl x) => x != null && x.isActiveAndEnabled))
		{
			this.wormboxBtn.GetComponent<ColorCtrl>().OnUnavailable();
		}
		else
		{
			this.wormboxBtn.GetComponent<ColorCtrl>().OnAvailable();
		}
		// Redraws the airtank button and its upgrade button after the badges.
		this.Refresh_AirtankButton();
	}

	/// <summary>
	/// Highlights the harpoon graph buttons that lead toward the current upgrade level; every entry
	/// of harpoonGraph.buttons must be a UIButton_ScrollViewItem, since the cast result is used
	/// without a null check.
	/// </summary>
	public void Refresh_UpgradableHarpoon()
	{
		for (int i = 0; i < this.harpoonGraph.buttons.Count; i++)
		{
			UIButton_ScrollViewItem scrollViewItem = this.harpoonGraph.buttons[i] as UIButton_ScrollViewItem;
			UserController controller = UserController.instance;
			// The current level price is read again for each button; it is compared with button
			// ids below.
			int price;
			// A missing controller, upgrade element or level info all give price -1, which then
			// matches no button id by the price test.
			if (controller == null)
			{
				price = -1;
			}
			else
			{
				UpgradeElement currentHarpoonUpgradeElement = controller.GetCurrentHarpoonUpgradeElement();
				if (currentHarpoonUpgradeElement == null)
				{
					price = -1;
				}
				else
				{
					UpgradeElement.LevelInfo currentLevelInfo = currentHarpoonUpgradeElement.GetCurrentLevelInfo();
					price = ((currentLevelInfo != null) ? currentLevelInfo.price : -1);
				}
			}
			// A harpoon button is highlighted when the current level price equals its id, or when
			// its info's nextID points at the following button; the last button can only match on
			// the price test.
			bool highlighted = price == scrollViewItem._id;
			if (!highlighted && i < this.harpoonGraph.buttons.Count - 1)
			{
				UIButton_ScrollViewItem nextItem = this.harpoonGraph.buttons[i + 1] as UIButton_ScrollViewItem;
				HarpoonGun.Info info;
				if (this.harpoonInfo.TryGetValue(scrollViewItem._id, out info) && info.nextID == nextItem._id)
				{
					highlighted = true;
				}
			}
			// Buttons without a HighlightCtrl are left alone. Example: price 3 and ids 1, 3, 5
			// highlight button 3, plus button 1 when harpoonInfo[1].nextID is 3.
			HighlightCtrl highlight = this.harpoonGraph.buttons[i].GetComponent<HighlightCtrl>();
			if (highlight != null)
			{
				highlight.SetHighlight(highlighted);
			}
		}
	}

	/// <summary>
	/// Same badge test as in Refresh_UpgradableAirtank, for callers that only changed the ship.
	/// </summary>
	public void Refresh_UpgradableShip()
	{
		this.shipUpgradableObj.SetActive(UserController.instance.Check_UpgradeShip());
	}

	/// <summary>
	/// Redraws the airtank store button, its particle, the menu copy and the upgrade button from
	/// the current airtank info and upgrade element.
	/// </summary>
	public void Refresh_AirtankButton()
	{
		AirtankTank.Info currentAirtankInfo = UserController.instance.GetCurrentAirtankInfo();
		// The name tag cover is hidden while the name text is shown at full scale.
		this.airtankNameTagCover.transform.localScale = Vector3.zero;
		this.airtankImage.sprite = this.airtankSpriteContainer.GetSprite(currentAirtankInfo.spriteIndex);
		this.airtankImage.transform.localScale = Vector3.one;
		// The button image, its outline and the menu copy all take the same sprite index, so the
		// containers must list sprites in the same order.
		this.airtankOutlineImage.sprite = this.airtankOutlineSpriteContainer.GetSprite(currentAirtankInfo.spriteIndex);
		this.airtankOutlineImage.transform.localScale = Vector3.one;
		this.airtankNameText.transform.localScale = Vector3.one;
		this.airtankNameText.text = currentAirtankInfo.name;
		ParticleSystem.EmissionModule emission = this.airtankParticle.emission;
		ParticleSystem.MinMaxCurve rateOverTime = emission.rateOverTime;
		// Emission rate and height grow with the sprite index: index 2 gives 120 particles per
		// second at y = 40, and index 0 gives no emission at y = 0.
		rateOverTime.constant = currentAirtankInfo.spriteIndex * 60f;
		emission.rateOverTime = rateOverTime;
		Vector2 localPosition = this.airtankParticleRT.localPosition;
		localPosition.y = 0f + 20f * currentAirtankInfo.spriteIndex;
		this.airtankParticleRT.localPosition = localPosition;
		this.airtankMenuImage.sprite = this.airtankSpriteContainer.GetSprite(currentAirtankInfo.spriteIndex);
		this.airtankMenuOutlineImage.sprite = this.airtankOutlineSpriteContainer.GetSprite(currentAirtankInfo.spriteIndex);
		UpgradeElement currentAirtankUpgradeElement = UserController.instance.GetCurrentAirtankUpgradeElement();
		// Price and index of the current level feed SetUpgradeBtn, which picks the button state
		// from the index.
		this.SetUpgradeBtn(currentAirtankUpgradeElement.GetCurrentLevelInfo().price, currentAirtankUpgradeElement.GetCurrentLevelInfo().index, this.airtankUpgradeGuage, this.airtankUpgradeBtn);
		// The stored explanation holds a literal backslash followed by n; replacing it turns that
		// pair into a real line break.
		this.airtankDescText.text = currentAirtankUpgradeElement.GetCurrentLevelInfo().explanation.Replace("\\n", "\n");
	}

	/// <summary>
	/// Maps the listed harpoon ids to sprites 0 to 6 of _harpoonSpriteContainer.
	/// </summary>
	private Sprite GetHarpoonSprite(int id)
	{
		Sprite result = null;
		// The numeric id is turned into its string and parsed as an enum member; Enum.Parse takes
		// numeric strings too, so any id yields a value, and an id outside the listed cases
		// returns a null sprite.
		switch ((E.HarpoonId)Enum.Parse(typeof(E.HarpoonId), id.ToString()))
		{
		case E.HarpoonId.HARPOON_NORMAL:
			result = this._harpoonSpriteContainer.GetSprite(0);
			break;
		case E.HarpoonId.HARPOON_NET:
			result = this._harpoonSpriteContainer.GetSprite(1);
			break;
		case E.HarpoonId.HARPOON_TRIO:
			result = this._harpoonSpriteContainer.GetSprite(2);
			break;
		case E.HarpoonId.HARPOON_GOLDEN:
			result = this._harpoonSpriteContainer.GetSprite(3);
			break;
		case E.HarpoonId.HARPOON_FREEZER:
			result = this._harpoonSpriteContainer.GetSprite(4);
			break;
		case E.HarpoonId.HARPOON_BUBBLE:
			result = this._harpoonSpriteContainer.GetSprite(5);
			break;
		case E.HarpoonId.HARPOON_DINO:
			result = this._harpoonSpriteContainer.GetSprite(6);
			break;
		}
		return result;
	}

	/// <summary>
	/// Ownership is checked again on each call by scanning the owned harpoon list for the id.
	/// </summary>
	private Material GetHarpoonMaterial(int id)
	{
		// Owned harpoons are drawn plainly; the others with the item material.
		return UserController.instance.GetOwnHarpoonInfo().Exists((HarpoonGun.Info x) => x.id == id) ? this._spriteDefaultMaterial : this._itemMaterial;
	}

	/// <summary>
	/// Redraws the harpoon store button and the menu copy for the equipped harpoon; owned harpoons
	/// use the default material, which GetHarpoonMaterial picks.
	/// </summary>
	public void Refresh_HarpoonButton()
	{
		HarpoonGun.Info currentHarpoon = UserController.instance.GetCurrentHarpoon();
		this.harpoonNameTagCover.transform.localScale = Vector3.zero;
		this.harpoonBodyImage.sprite = this.GetHarpoonSprite(currentHarpoon.id);
		this.harpoonBodyImage.material = this.GetHarpoonMaterial(currentHarpoon.id);
		// The outline sprite comes from the outline container at the same index as the body
		// sprite.
		this.harpoonOutlineImage.sprite = this.GetHarpoonOutlinesprite(currentHarpoon.id);
		this.harpoonOutlineImage.transform.localScale = Vector3.one;
		this.harpoonNameText.transform.localScale = Vector3.one;
		this.harpoonNameText.text = currentHarpoon.name;
		// Only the menu copy's sprite is set here; harpoonMenuOutlineImage keeps whatever sprite
		// it had.
		this.harpoonMenuImage.sprite = this.GetHarpoonSprite(currentHarpoon.id);
	}

	/// <summary>
	/// Same id-to-index mapping as GetHarpoonSprite, but read from the outline container; unlisted
	/// ids give null.
	/// </summary>
	private Sprite GetHarpoonOutlinesprite(int harpoonID)
	{
		Sprite result = null;
		switch ((E.HarpoonId)Enum.Parse(typeof(E.HarpoonId), harpoonID.ToString()))
		{
		case E.HarpoonId.HARPOON_NORMAL:
			result = this._harpoonOutlineSpriteContainer.GetSprite(0);
			break;
		case E.HarpoonId.HARPOON_NET:
			result = this._harpoonOutlineSpriteContainer.GetSprite(1);
			break;
		case E.HarpoonId.HARPOON_TRIO:
			result = this._harpoonOutlineSpriteContainer.GetSprite(2);
			break;
		case E.HarpoonId.HARPOON_GOLDEN:
			result = this._harpoonOutlineSpriteContainer.GetSprite(3);
			break;
		case E.HarpoonId.HARPOON_FREEZER:
			result = this._harpoonOutlineSpriteContainer.GetSprite(4);
			break;
		case E.HarpoonId.HARPOON_BUBBLE:
			result = this._harpoonOutlineSpriteContainer.GetSprite(5);
			break;
		case E.HarpoonId.HARPOON_DINO:
			result = this._harpoonOutlineSpriteContainer.GetSprite(6);
			break;
		}
		return result;
	}

	/// <summary>
	/// Fills the harpoon panel for the harpoon chosen by id, and sets up its equip button and the
	/// level button.
	/// </summary>
	public void Refresh_HarpoonPanel(int id)
	{
		// First throws when no button carries this id, so the id must belong to a button in the
		// graph.
		HarpoonGun.Info selectedInfo = this.harpoonInfo[(this.harpoonGraph.buttons.First((FlatButton x) => (x as UIButton_ScrollViewItem)._id == id) as UIButton_ScrollViewItem)._id];
		// The lookup resolves to harpoonInfo[id], since the found button's _id equals id; the
		// button search only checks that such a button exists.
		this.harpoonNameText.text = selectedInfo.name;
		this.harpoonDescriptionText.text = selectedInfo.description;
		// Five demand icons are picked by digit in their names; icons whose index is below demand
		// are white and the rest grey, so demand 3 lights icons 0 to 2.
		for (int i = 0; i < 5; i++)
		{
			(from x in this.harpoonStat_Demand.transform.parent.GetComponentsInChildren<Image>()
			where x.name.Contains(i.ToString())
			select x).First<Image>().color = ((i < selectedInfo.demand) ? Color.white : Color.grey);
		}
		// Stats are cast to int, so an interval of 1.8 shows as 1.
		int statValue = selectedInfo.sharpness;
		harpoonStat_Sharp.text = statValue.ToString();
		statValue = (int)selectedInfo.interval;
		harpoonStat_Interval.text = statValue.ToString();
		statValue = (int)selectedInfo.speed;
		harpoonStat_Speed.text = statValue.ToString();
		statValue = (int)selectedInfo.maxRope;
		harpoonStat_Rope.text = statValue.ToString();
		// Ownership of the chosen harpoon decides the equip button's state below.
		bool isOwned = UserController.instance.GetOwnHarpoonInfo().Exists((HarpoonGun.Info x) => x.id == id);
		// The level button uses the equipped harpoon's upgrade element, not the one chosen by id.
		UpgradeElement currentHarpoonUpgradeElement = UserController.instance.GetCurrentHarpoonUpgradeElement();
		this.SetUpgradeBtn(currentHarpoonUpgradeElement.GetCurrentLevelInfo().price, currentHarpoonUpgradeElement.GetCurrentLevelInfo().index, this.harpoonLevelUG, this.harpoonLevelBtn);
		// Rich text is enabled so the explanation written into the button label can carry markup.
		this.harpoonLevelBtn.GetComponentInChildren<Text>().supportRichText = true;
		this.harpoonLevelBtn.GetComponentInChildren<Text>().text = currentHarpoonUpgradeElement.GetCurrentLevelInfo().explanation.Replace("\\n", "\n");
		// Points the equip button at the chosen harpoon before its label and price are set.
		this.harpoonEquipBtn.C_SetReference(RewardType.HARPOON, selectedInfo.id, 0f);
		if (isOwned)
		{
			// Owned: the button is set as a refund with text 0, price 0, no description, and
			// C_FunctionActivates as its action.
			this.harpoonEquipBtn.IsRefund = true;
			this.harpoonEquipBtn.SetProductButton(Global.localization.GetLocalizedText(0, global::E.Language.Korean), Global.localization.GetLocalizedText(0, global::E.Language.English), 0, "", global::E.Language.Korean, this.harpoonEquipBtn.C_FunctionActivates);
			return;
		}
		// Not owned: the button shows text 4, charges the harpoon price, and text 5 is formatted
		// with that price as its description.
		this.harpoonEquipBtn.IsRefund = false;
		this.harpoonEquipBtn.SetProductButton(Global.localization.GetLocalizedText(4, global::E.Language.Korean), Global.localization.GetLocalizedText(4, global::E.Language.English), selectedInfo.price, string.Format(Global.localization.GetLocalizedText(5, global::E.Language.Korean), selectedInfo.price), global::E.Language.Korean, this.harpoonEquipBtn.C_FunctionActivates);
	}

	/// <summary>
	/// Redraws the eight buy and upgrade buttons of all menus at once, used whenever money or item
	/// counts may have changed.
	/// </summary>
	public void Refresh_SubItem()
	{
		this.shipBuyBtn.Refresh();
		this.airtankUpgradeBtn.Refresh();
		this.harpoonLevelBtn.Refresh();
		this.baitBtn.Refresh();
		this.batteryBtn.Refresh();
		this.netBtn.Refresh();
		this.airtankEquipBtn.Refresh();
		this.harpoonEquipBtn.Refresh();
	}

	/// <summary>
	/// For a type other than the four menus no coroutine starts, but the labels and cursor are
	/// still hidden.
	/// </summary>
	public void ShowMenu(E.StoreMenuType type)
	{
		// Starting a new show stops any show or hide animation still running, so rapid taps never
		// leave two panels animating.
		this.currentMenuType = type;
		switch (this.currentMenuType)
		{
		case E.StoreMenuType.Airtank:
			if (this.showMenu != null)
			{
				base.StopCoroutine(this.showMenu);
			}
			this.showMenu = base.StartCoroutine(this.CoShowAirtankMenu());
			break;
		case E.StoreMenuType.Harpoon:
			if (this.showMenu != null)
			{
				base.StopCoroutine(this.showMenu);
			}
			this.showMenu = base.StartCoroutine(this.CoShowHarpoonMenu());
			break;
		case E.StoreMenuType.Wormbox:
			if (this.showMenu != null)
			{
				base.StopCoroutine(this.showMenu);
			}
			this.showMenu = base.StartCoroutine(this.CoShowWormBoxMenu());
			break;
		case E.StoreMenuType.Ship:
			if (this.showMenu != null)
			{
				base.StopCoroutine(this.showMenu);
			}
			this.showMenu = base.StartCoroutine(this.CoShowShipMenu());
			break;
		}
		// The labels were already hidden by the OnClick handlers; hiding them here also covers
		// calls made straight to ShowMenu.
		this.menuName_Airtank.gameObject.SetActive(false);
		this.menuName_Harpoon.gameObject.SetActive(false);
		this.menuName_Wormbox.gameObject.SetActive(false);
		this.menuName_Ship.gameObject.SetActive(false);
		this.HideHighlightCursor();
	}

	/// <summary>
	/// Starts the close animation of the menu in currentMenuType; the ship case plays no close
	/// sound here.
	/// </summary>
	public void HideMenu()
	{
		switch (this.currentMenuType)
		{
		case E.StoreMenuType.Airtank:
			SoundManager.instance.PlaySound(SoundManager.instance.store.airTank.close);
			if (this.showMenu != null)
			{
				base.StopCoroutine(this.showMenu);
			}
			this.showMenu = base.StartCoroutine(this.CoHideAirtankMenu());
			break;
		case E.StoreMenuType.Harpoon:
			SoundManager.instance.PlaySound(SoundManager.instance.store.harpoon.close);
			if (this.showMenu != null)
			{
				base.StopCoroutine(this.showMenu);
			}
			this.showMenu = base.StartCoroutine(this.CoHideHarpoonMenu());
			break;
		case E.StoreMenuType.Wormbox:
			SoundManager.instance.PlaySound(SoundManager.instance.store.wormBox.close);
			if (this.showMenu != null)
			{
				base.StopCoroutine(this.showMenu);
			}
			this.showMenu = base.StartCoroutine(this.CoHideWormBoxMenu());
			break;
		case E.StoreMenuType.Ship:
			if (this.showMenu != null)
			{
				base.StopCoroutine(this.showMenu);
			}
			this.showMenu = base.StartCoroutine(this.CoHideShipMenu());
			break;
		}
		// Badges are refreshed as the hide starts, not after its 0.5 s animation.
		this.Refresh_UpgradableAll();
		this.HideHighlightCursor();
		// Labels come back at once, while the panel is still animating out.
		this.menuName_Airtank.gameObject.SetActive(true);
		this.menuName_Harpoon.gameObject.SetActive(true);
		this.menuName_Wormbox.gameObject.SetActive(true);
		this.menuName_Ship.gameObject.SetActive(true);
	}

	/// <summary>
	/// Places the cursor at a world position and fades it in from transparent over 0.25 seconds.
	/// </summary>
	public void ShowHighlightCursor(Vector3 pos)
	{
		this.highlightCursorRT.position = pos;
		this.highlightCursorRT.transform.localScale = Vector3.one;
		this.highlightCursorRT.GetComponent<CanvasGroup>().DOFade(1f, 0.25f).From(0, true, false);
	}

	/// <summary>
	/// Zero scale hides the cursor without stopping a fade still running on its CanvasGroup.
	/// </summary>
	public void HideHighlightCursor()
	{
		this.highlightCursorRT.transform.localScale = Vector3.zero;
	}

	/// <summary>
	/// Opens the airtank panel alone, copies the current sprites onto the menu images, and slides
	/// the content in over 0.25 seconds.
	/// </summary>
	private IEnumerator CoShowAirtankMenu()
	{
		SoundManager.instance.PlaySound(SoundManager.instance.store.airTank.appear);
		this.airtankPanel.SetActive(true);
		this.harpoonPanel.SetActive(false);
		this.wormboxPanel.SetActive(false);
		this.shipPanel.SetActive(false);
		this.SetAirTankButton();
		// The content is put one screen width to the right before its anchored x is tweened to 0.
		this.airtankContentRT.localPosition = Vector2.right * Screen.width;
		this.airtankContentRT.DOAnchorPosX(0f, 0.25f, false);
		yield return new WaitForSeconds(0.25f);
		yield break;
	}

	/// <summary>
	/// Closes in two 0.25-second steps: the content slides out, then the menu image and outline
	/// fade while dropping 100 units below the button.
	/// </summary>
	private IEnumerator CoHideAirtankMenu()
	{
		this.airtankContentRT.DOAnchorPosX(Screen.width, 0.25f, false);
		yield return new WaitForSeconds(0.25f);
		this.airtankMenuImage.transform.localPosition = (this.airtankBtn.transform as RectTransform).localPosition;
		// Moving the copies to the last sibling draws them above the other children during the
		// fade.
		this.airtankMenuImage.transform.SetAsLastSibling();
		this.airtankMenuOutlineImage.transform.localPosition = (this.airtankBtn.transform as RectTransform).localPosition;
		this.airtankMenuOutlineImage.transform.SetAsLastSibling();
		this.airtankMenuImage.DOFade(0f, 0.25f).From(1f, true, false);
		Transform menuTransform = this.airtankMenuImage.transform;
		Vector2 localPosition = (this.airtankBtn.transform as RectTransform).localPosition;
		localPosition.y -= 100f;
		menuTransform.DOLocalMove(localPosition, 0.25f, false);
		this.airtankMenuOutlineImage.DOFade(0f, 0.25f).From(1f, true, false);
		Transform outlineTransform = this.airtankMenuOutlineImage.transform;
		localPosition = (this.airtankBtn.transform as RectTransform).localPosition;
		localPosition.y -= 100f;
		outlineTransform.DOLocalMove(localPosition, 0.25f, false);
		yield return new WaitForSeconds(0.25f);
		SoundManager.instance.PlaySound(SoundManager.instance.store.airTank.disappear);
		// The panel is deactivated after about 0.5 seconds, once both steps have finished.
		this.airtankPanel.SetActive(false);
		yield break;
	}

	/// <summary>
	/// Punches the airtank image by 5% over 0.5 seconds; Simulate advances the particle by 0.01
	/// seconds before Play starts it.
	/// </summary>
	public void AirTankEffect()
	{
		this.airtankImage.rectTransform.DOPunchScale(Vector3.one * 0.05f, 0.5f, 10, 0.5f);
		this.airtankParticle.Simulate(0.01f);
		this.airtankParticle.Play();
	}

	/// <summary>
	/// Copies the button sprites to the menu images and puts them over the airtank button.
	/// </summary>
	public void SetAirTankButton()
	{
		this.airtankMenuImage.sprite = this.airtankImage.sprite;
		this.airtankMenuImage.transform.localPosition = this.airtankBtn.transform.localPosition;
		this.airtankMenuOutlineImage.sprite = this.airtankOutlineImage.sprite;
		this.airtankMenuOutlineImage.transform.localPosition = this.airtankBtn.transform.localPosition;
	}

	/// <summary>
	/// Opens the harpoon panel alone, updates the list images and statuses before sliding in, then
	/// scrolls to the selected button.
	/// </summary>
	private IEnumerator CoShowHarpoonMenu()
	{
		SoundManager.instance.PlaySound(SoundManager.instance.store.harpoon.appear);
		this.airtankPanel.SetActive(false);
		this.harpoonPanel.SetActive(true);
		this.wormboxPanel.SetActive(false);
		this.shipPanel.SetActive(false);
		this.SetHarpoonListImage();
		this.harpoonContentRT.localPosition = Vector2.right * Screen.width;
		this.harpoonContentRT.DOAnchorPosX(0f, 0.25f, false);
		yield return new WaitForSeconds(0.25f);
		// The jump waits for the slide, so it scrolls within the content at its final position.
		UIButton_ScrollViewItem current = this.harpoonGraph.current as UIButton_ScrollViewItem;
		if (current != null)
		{
			this.harpoonGraph.JumpToButton(current);
		}
		yield break;
	}

	/// <summary>
	/// Same two-step close as the airtank menu; the equip button is refreshed once the content has
	/// slid out.
	/// </summary>
	private IEnumerator CoHideHarpoonMenu()
	{
		this.harpoonContentRT.DOAnchorPosX(Screen.width, 0.25f, false);
		yield return new WaitForSeconds(0.25f);
		this.harpoonEquipBtn.Refresh();
		this.harpoonMenuImage.transform.localPosition = (this.harpoonBtn.transform as RectTransform).localPosition;
		this.harpoonMenuImage.transform.SetAsLastSibling();
		this.harpoonMenuOutlineImage.transform.localPosition = (this.harpoonBtn.transform as RectTransform).localPosition;
		this.harpoonMenuOutlineImage.transform.SetAsLastSibling();
		this.harpoonMenuImage.DOFade(0f, 0.25f).From(1f, true, false);
		Transform menuTransform = this.harpoonMenuImage.transform;
		Vector2 localPosition = (this.harpoonBtn.transform as RectTransform).localPosition;
		localPosition.y -= 100f;
		menuTransform.DOLocalMove(localPosition, 0.25f, false);
		this.harpoonMenuOutlineImage.DOFade(0f, 0.25f).From(1f, true, false);
		Transform outlineTransform = this.harpoonMenuOutlineImage.transform;
		localPosition = (this.harpoonBtn.transform as RectTransform).localPosition;
		localPosition.y -= 100f;
		outlineTransform.DOLocalMove(localPosition, 0.25f, false);
		yield return new WaitForSeconds(0.25f);
		SoundManager.instance.PlaySound(SoundManager.instance.store.harpoon.disappear);
		this.harpoonPanel.SetActive(false);
		yield break;
	}

	/// <summary>
	/// Equips the harpoon whose button is harpoonGraph.current; if that button is not in the list,
	/// nothing happens.
	/// </summary>
	public void EquipHarpoon()
	{
		for (int i = 0; i < this.harpoonGraph.buttons.Count; i++)
		{
			UIButton_ScrollViewItem scrollViewItem = this.harpoonGraph.buttons[i] as UIButton_ScrollViewItem;
			if (this.harpoonGraph.current == scrollViewItem)
			{
				// Analytics gets the harpoon equipped so far and the id of the new one, so this
				// call must come before SetHarpoonEquip.
				FirebaseManager.CheckStartEquip(UserController.instance.GetCurrentHarpoon().id, scrollViewItem._id);
				// The list index, not the harpoon id, is passed to SetHarpoonEquip.
				UserController.instance.SetHarpoonEquip(i);
				break;
			}
		}
	}

	/// <summary>
	/// Resets the level gauge, gives each harpoon button a status and scale from the current
	/// upgrade level, and selects the button whose _id is id.
	/// </summary>
	public void SetHarpoonUpgradeButton(int id)
	{
		this.harpoonLevelUG.ResetGraph();
		int index = 0;
		// Finds the button with this id; if none matches, index ends at Count and the indexing at
		// the end of this method throws.
		while (index < this.harpoonGraph.buttons.Count && (this.harpoonGraph.buttons[index] as UIButton_ScrollViewItem)._id != id)
		{
			index++;
		}
		for (int i = 0; i < this.harpoonGraph.buttons.Count; i++)
		{
			// The upgrade element is read again on every pass; a null element stops the status
			// loop, but the current selection is still set afterwards.
			UpgradeElement currentHarpoonUpgradeElement = UserController.instance.GetCurrentHarpoonUpgradeElement();
			if (currentHarpoonUpgradeElement == null)
			{
				break;
			}
			UpgradeElement.LevelInfo currentLevelInfo = currentHarpoonUpgradeElement.GetCurrentLevelInfo();
			UIButton_ScrollViewItem scrollViewItem = this.harpoonGraph.buttons[i] as UIButton_ScrollViewItem;
			HarpoonGun.Info itemInfo = this.harpoonInfo[scrollViewItem._id];
			bool isExpended = false;
			// A button whose id equals the current level price is marked Using and grows to 1.25
			// scale.
			if (currentLevelInfo.price == scrollViewItem._id)
			{
				itemInfo.status = HarpoonGun.Info.Status.Using;
				(scrollViewItem.transform as RectTransform).DOScale(Vector3.one * 1.25f, 0.25f);
				isExpended = true;
			}
			else if (i < this.harpoonGraph.buttons.Count - 1)
			{
				HarpoonGun.Info info;
				if (this.harpoonInfo.TryGetValue(scrollViewItem._id, out info))
				{
					UIButton_ScrollViewItem nextItem = this.harpoonGraph.buttons[i + 1] as UIButton_ScrollViewItem;
					if (info.nextID == nextItem._id)
					{
						isExpended = true;
						itemInfo.status = HarpoonGun.Info.Status.Expend;
					}
					else
					{
						if (!isExpended)
						{
							itemInfo.status = HarpoonGun.Info.Status.NeedUpdate;
						}
						(scrollViewItem.transform as RectTransform).DOScale(Vector3.one, 0.25f);
					}
				}
				else
				{
					(scrollViewItem.transform as RectTransform).DOScale(Vector3.one, 0.25f);
				}
			}
		}
		UIButton_ScrollViewItem selectedItem = this.harpoonGraph.buttons[index] as UIButton_ScrollViewItem;
		// The selection is set even when the status loop stopped early.
		this.harpoonGraph.current = selectedItem;
	}

	/// <summary>
	/// Gives each harpoon list button its sprite and ownership material, then refreshes statuses
	/// and selection for the equipped harpoon.
	/// </summary>
	private void SetHarpoonListImage()
	{
		for (int i = 0; i < this.harpoonGraph.buttons.Count; i++)
		{
			UIButton_ScrollViewItem scrollViewItem = this.harpoonGraph.buttons[i] as UIButton_ScrollViewItem;
			// Buttons that are not UIButton_ScrollViewItem are skipped here.
			if (!(scrollViewItem == null))
			{
				foreach (Image image in scrollViewItem.transform.GetComponentsInChildren<Image>())
				{
					// Child images are told apart by name: "Item" takes the material, "Image"
					// takes the sprite, and any other child is left as it is.
					if (image.name.Equals("Item"))
					{
						image.material = this.GetHarpoonMaterial(scrollViewItem._id);
					}
					else if (image.name.Equals("Image"))
					{
						image.sprite = this.GetHarpoonSprite(scrollViewItem._id);
					}
				}
			}
		}
		// Runs once, for the harpoon currently equipped.
		this.SetHarpoonUpgradeButton(UserController.instance.GetCurrentHarpoon().id);
	}

	/// <summary>
	/// Opens the worm box panel alone, slides the closed box in from the left, fades in the items,
	/// and refreshes the item and ad buttons.
	/// </summary>
	private IEnumerator CoShowWormBoxMenu()
	{
		SoundManager.instance.PlaySound(SoundManager.instance.store.wormBox.appear);
		this.airtankPanel.SetActive(false);
		this.harpoonPanel.SetActive(false);
		this.wormboxPanel.SetActive(true);
		this.shipPanel.SetActive(false);
		this.closedWormBoxImage.sprite = this._wormBoxActiveSprite;
		(this.closedWormBoxImage.transform as RectTransform).localScale = Vector3.one;
		// Starts one screen width to the left, the opposite side from the other menus.
		this.closedWormBoxRT.localPosition = Vector2.right * Screen.width * -1f;
		this.closedWormBoxRT.DOAnchorPosX(0f, 0.25f, false);
		// Alpha is zeroed before activation so the group does not flash at full opacity for a
		// frame.
		this.itemCavansGroup.alpha = 0f;
		this.itemCavansGroup.gameObject.SetActive(true);
		this.itemCavansGroup.DOFade(1f, 0.25f).From(0f, true, false);
		this.Refresh_SubItem();
		this.UpdateAdButton();
		yield return new WaitForSeconds(0.25f);
		yield break;
	}

	/// <summary>
	/// Shows how many worm box ads are left today. With ADD_COUNT 3 and one watched, leftCount is
	/// 2; at 0 or below the button is set to its end state.
	/// </summary>
	private void UpdateAdButton()
	{
		int leftCount = StoreAdShower.ADD_COUNT - this.GetWormBoxAdCount();
		// The click handler is registered again on every refresh.
		this._wormBoxAdButton.SetOnClickAdButton(new Action(this.OnAdButtonClicked));
		this._wormBoxAdButton.SetLeftCount(leftCount, StoreAdShower.ADD_COUNT);
		// Time left is next midnight minus now, which is when GetWormBoxAdCount starts over at 0.
		this._wormBoxAdButton.SetLeftTime(DateTime.Today.AddDays(1.0) - DateTime.Now);
		if (leftCount > 0)
		{
			this._wormBoxAdButton.SetEnable(true);
			return;
		}
		this._wormBoxAdButton.SetToEnd();
	}

	/// <summary>
	/// Closes the worm box menu in about 1 second: the box and items fade out, worm particles play
	/// for the non-empty buttons, then the worm box slides right while shrinking to zero.
	/// </summary>
	private IEnumerator CoHideWormBoxMenu()
	{
		this.closedWormBoxRT.DOAnchorPosX(Screen.width * -1f, 0.25f, false);
		this.itemCavansGroup.DOFade(0f, 0.25f).From(1f, true, false);
		this.wormBoxMenuImage.DOFade(0f, 0.25f).From(1f, true, false);
		// The menu image moves to a fixed local point rather than to the worm box button.
		this.wormBoxMenuImage.transform.DOLocalMove(new Vector3(-200f, -100f, 0f), 0.25f, false);
		IEnumerable<UIButton_Sea_Wormbox> sourceWormButtons = null;
		if (UserController.instance != null)
		{
			// The query is deferred and only runs in the foreach after the wait, so it sees the
			// worm buttons as they are then.
			sourceWormButtons = from x in this.wormButtons
			where !x.isEmpty
			select x;
		}
		yield return new WaitForSeconds(0.5f);
		// After the first 0.5 seconds the closed box takes the inactive sprite and is hidden by
		// zero scale.
		this.closedWormBoxImage.sprite = this._wormBoxInActiveSprite;
		(this.closedWormBoxImage.transform as RectTransform).localScale = Vector3.zero;
		if (sourceWormButtons != null)
		{
			foreach (UIButton_Sea_Wormbox wormButton in sourceWormButtons)
			{
				// Each particle's start colour is forced to full alpha before it is simulated and
				// played.
				ParticleSystem particle = wormButton.wormParticle.particleObj.GetComponent<ParticleSystem>();
				ParticleSystem.MainModule main = particle.main;
				Color color = main.startColor.color;
				color.a = 1f;
				main.startColor = new ParticleSystem.MinMaxGradient(color);
				particle.gameObject.SetActive(true);
				particle.Simulate(0.01f);
				particle.Play();
			}
		}
		else
		{
			foreach (WormParticle wormParticle in this.wormParticles)
			{
				wormParticle.particleObj.SetActive(false);
			}
		}
		this.wormPoolCavansGroup.DOFade(0f, 0.25f).From(1f, true, false);
		this.wormBoxRT.localScale = Vector3.one;
		// The worm box slides from x 0 to one screen width while scaling from one to zero, both
		// over 0.5 seconds.
		this.wormBoxRT.DOAnchorPosX(Screen.width, 0.5f, false).From(0f, true, false);
		this.wormBoxRT.DOScale(Vector3.zero, 0.5f).From(Vector3.one, true, false);
		yield return new WaitForSeconds(0.5f);
		// The panel is turned off only once the slide and shrink have had their 0.5 seconds.
		this.wormboxPanel.SetActive(false);
		yield break;
	}

	/// <summary>
	/// Shakes the bait image to show that a purchase was refused.
	/// </summary>
	public void BaitEffect()
	{
		// A new shake is built only when there is none, it was killed, or it has finished; while
		// one is still playing, the image is snapped back to the origin before Restart so the
		// blendable moves do not pile up an offset.
		if (this._baitShakeTween == null || !this._baitShakeTween.IsActive() || !this._baitShakeTween.IsPlaying())
		{
			this._baitShakeTween = UIManager_Store.ShakeX(new RectTransform[]
			{
				this.baitImageRT
			});
			return;
		}
		this.baitImageRT.localPosition = Vector3.zero;
		this._baitShakeTween.Restart();
	}

	/// <summary>
	/// Same shake logic as BaitEffect, for the net image.
	/// </summary>
	public void NetEffect()
	{
		if (this._netShakeTween == null || !this._netShakeTween.IsActive() || !this._netShakeTween.IsPlaying())
		{
			this._netShakeTween = UIManager_Store.ShakeX(new RectTransform[]
			{
				this.netImageRT
			});
			return;
		}
		this.netImageRT.localPosition = Vector3.zero;
		this._netShakeTween.Restart();
	}

	/// <summary>
	/// Same shake logic as BaitEffect, for the battery image.
	/// </summary>
	public void BatteryEffect()
	{
		if (this._batteryShakeTween == null || !this._batteryShakeTween.IsActive() || !this._batteryShakeTween.IsPlaying())
		{
			this._batteryShakeTween = UIManager_Store.ShakeX(new RectTransform[]
			{
				this.batteryImageRT
			});
			return;
		}
		this.batteryImageRT.localPosition = Vector3.zero;
		this._batteryShakeTween.Restart();
	}

	/// <summary>
	/// Shakes the worm box scale by 0.5 over 0.5 seconds.
	/// </summary>
	public void WormboxEffect()
	{
		// From() plays the shake in reverse, settling from shaken back to the current scale.
		this.wormBoxRT.DOShakeScale(0.5f, 0.5f, 10, 0.5f, true).From();
	}

	/// <summary>
	/// Opens the ship panel alone; the content is placed off screen before SetShipInfo fills it,
	/// then slides in.
	/// </summary>
	private IEnumerator CoShowShipMenu()
	{
		SoundManager.instance.PlaySound(SoundManager.instance.store.ship.appear);
		this.airtankPanel.SetActive(false);
		this.harpoonPanel.SetActive(false);
		this.wormboxPanel.SetActive(false);
		this.shipPanel.SetActive(true);
		this.shipContentRT.localPosition = Vector2.right * Screen.width;
		this.SetShipInfo();
		this.shipContentRT.DOAnchorPosX(0f, 0.25f, false);
		this.shipBuyBtn.Refresh();
		yield return new WaitForSeconds(0.25f);
		yield break;
	}

	/// <summary>
	/// Closes like the airtank menu, but only the ship menu image moves and fades; the ship has no
	/// outline copy.
	/// </summary>
	private IEnumerator CoHideShipMenu()
	{
		this.shipContentRT.DOAnchorPosX(Screen.width, 0.25f, false);
		yield return new WaitForSeconds(0.25f);
		this.shipMenuImage.transform.localPosition = (this.shipBtn.transform as RectTransform).localPosition;
		this.shipMenuImage.transform.SetAsLastSibling();
		this.shipMenuImage.DOFade(0f, 0.25f).From(1f, true, false);
		Transform menuTransform = this.shipMenuImage.transform;
		Vector2 localPosition = (this.shipBtn.transform as RectTransform).localPosition;
		localPosition.y -= 100f;
		menuTransform.DOLocalMove(localPosition, 0.25f, false);
		yield return new WaitForSeconds(0.25f);
		SoundManager.instance.PlaySound(SoundManager.instance.store.ship.disappear);
		this.shipPanel.SetActive(false);
		yield break;
	}

	/// <summary>
	/// Plays the ship upgrade effect: grants the reward, punches the ship image by 25% and plays
	/// the upgrade particle.
	/// </summary>
	public void ShipEffect()
	{
		// Every ship effect also grants an instant reward of 200, so buying or upgrading pays that
		// out each time.
		UserController.instance.C_GetRewardInstantly(200);
		this.shipImage.rectTransform.DOPunchScale(Vector3.one * 0.25f, 0.5f, 10, 0.5f);
		this.shipUpgradeEffectObj.GetComponent<ParticleSystem>().transform.position += new Vector3(0f, 0f, -5f);
		this.shipUpgradeEffectObj.GetComponent<ParticleSystem>().Play();
	}

	/// <summary>
	/// Fills the ship panel from the current ship info; the level indexes the ship and outline
	/// containers, so level 0 takes the first sprite.
	/// </summary>
	public void SetShipInfo()
	{
		ShipInfo info = UserController.instance.shipInfo.GetInfo();
		this.shipNameText.text = info.name;
		this.shipDescText.text = info.explanation.Replace("\\n", "\n");
		this.shipImage.sprite = this.shipSpriteContainer.GetSprite(info.level);
		this.shipOutlineImage.sprite = this.shipOutlineSpriteContainer.GetSprite(info.level);
		this.shipMenuImage.sprite = this.shipSpriteContainer.GetSprite(info.level);
		// Unbought: the button charges info.price with C_FunctionActivates, showing text 1 and
		// text 2 formatted with the price.
		if (!UserController.instance.shipInfo.IsBought)
		{
			this.shipBuyBtn.IsRefund = false;
			this.shipBuyBtn.SetProductButton(Global.localization.GetLocalizedText(1, global::E.Language.Korean), Global.localization.GetLocalizedText(1, global::E.Language.English), info.price, string.Format(Global.localization.GetLocalizedText(2, global::E.Language.Korean), info.price), global::E.Language.Korean, this.shipBuyBtn.C_FunctionActivates);
			return;
		}
		// Bought: the button shows text 3 with price 0 and no action.
		this.shipBuyBtn.IsRefund = false;
		this.shipBuyBtn.SetProductButton(Global.localization.GetLocalizedText(3, global::E.Language.Korean), Global.localization.GetLocalizedText(3, global::E.Language.English), 0, "", global::E.Language.Korean, null);
	}

	/// <summary>
	/// Starts a blur fade in or out, replacing any fade still running.
	/// </summary>
	private void SetBlurPanel(bool isBlur = true)
	{
		if (this.setBlurPanel != null)
		{
			base.StopCoroutine(this.setBlurPanel);
		}
		this.setBlurPanel = base.StartCoroutine(this.CoSetBlurPanel(isBlur));
	}

	/// <summary>
	/// Sets an upgrade button and its gauge from a price and a level index: 0 clears them, 4 shows
	/// a final state with no action, and any other level, including values above 4, offers the
	/// upgrade.
	/// </summary>
	public void SetUpgradeBtn(int price, int level, UpgradeGuage guage, UIButton_Buy upgradeBtn)
	{
		UserController.instance.GetUserGold();
		// Level 0 shows a plain button with no price and no action, hides the gauge, and returns
		// before any of the later steps.
		if (level == 0)
		{
			guage.gameObject.SetActive(false);
			upgradeBtn.IsRefund = false;
			upgradeBtn.SetProductButton(Global.localization.GetLocalizedText(0, global::E.Language.Korean), Global.localization.GetLocalizedText(0, global::E.Language.English), 0, "", global::E.Language.Korean, null);
			upgradeBtn.transform.GetChild(0).gameObject.GetSafeComponent<HighlightCtrl>().SetHighlight(false);
			return;
		}
		bool isBought = false;
		// The bought flag for the gauge comes from the airtank element, even when this is called
		// for the harpoon button.
		if (UserController.instance != null)
		{
			UpgradeElement currentAirtankUpgradeElement = UserController.instance.GetCurrentAirtankUpgradeElement();
			if (currentAirtankUpgradeElement != null)
			{
				isBought = (currentAirtankUpgradeElement.GetCurrentLevelInfo().price != -1);
			}
		}
		// The gauge is initialised with the bought flag and level before it is shown.
		guage.Initialize(isBought, level, false);
		guage.gameObject.SetActive(true);
		// Level 4 is treated as the top level: there is no highlight and the button has no action,
		// showing text 15 with the price and the explanation.
		if (level == 4)
		{
			upgradeBtn.transform.GetChild(0).gameObject.GetSafeComponent<HighlightCtrl>().SetHighlight(false);
		}
		else
		{
			upgradeBtn.transform.GetChild(0).gameObject.GetSafeComponent<HighlightCtrl>().SetHighlight(true);
		}
		if (level == 0)
		{
			return;
		}
		if (level != 4)
		{
			// The explanation comes from the element GetUpgradeElement picks for this gauge.
			UpgradeElement.LevelInfo upgradeLevelInfo = this.GetUpgradeElement(guage).GetCurrentLevelInfo();
			upgradeBtn.IsRefund = false;
			// The description is text 14, a line break, then the explanation, formatted with price
			// as {0}; the button buys through C_FunctionActivates.
			upgradeBtn.SetProductButton(Global.localization.GetLocalizedText(13, global::E.Language.Korean), Global.localization.GetLocalizedText(13, global::E.Language.English), price, string.Format(Global.localization.GetLocalizedText(14, global::E.Language.Korean) + "\n" + upgradeLevelInfo.explanation.Replace("\\n", "\n"), price), global::E.Language.Korean, upgradeBtn.C_FunctionActivates);
			return;
		}
		upgradeBtn.IsRefund = false;
		UpgradeElement.LevelInfo componentInChildren = this.GetUpgradeElement(guage).GetCurrentLevelInfo();
		// Text 15 is formatted with the price as {0} and the explanation as {1}, and no action is
		// attached.
		upgradeBtn.SetProductButton(Global.localization.GetLocalizedText(13, global::E.Language.Korean), Global.localization.GetLocalizedText(13, global::E.Language.English), price, string.Format(Global.localization.GetLocalizedText(15, global::E.Language.Korean), price, componentInChildren.explanation.Replace("\\n", "\n")), global::E.Language.Korean, null);
	}

	/// <summary>
	/// Fades blurColor toward a dark tint or toward clear, one step per frame.
	/// </summary>
	private IEnumerator CoSetBlurPanel(bool isBlur)
	{
		// Target tint is black with alpha of about 0.259 (66 of 255).
		Color endValue = new Color(0f, 0f, 0f, 0.25882354f);
		if (isBlur)
		{
			// Each frame lerps 10% of the remaining distance toward the target and then truncates
			// every channel to three decimals; the truncation is what lets the colour land exactly
			// on endValue so the inequality loop can end, since a pure lerp would only approach
			// it.
			while (this.blurColor != endValue)
			{
				// Example: alpha 0 moves to 0.0258 on the first frame, then to 0.0490 after
				// truncation, closing the gap by a tenth each frame.
				this.blurColor = Color.Lerp(this.blurColor, endValue, 0.1f);
				this.blurColor.r = (int)(this.blurColor.r * 1000f) / 1000f;
				this.blurColor.g = (int)(this.blurColor.g * 1000f) / 1000f;
				this.blurColor.b = (int)(this.blurColor.b * 1000f) / 1000f;
				this.blurColor.a = (int)(this.blurColor.a * 1000f) / 1000f;
				yield return null;
			}
		}
		else
		{
			// Fading out compares only alpha against zero; truncating to three decimals drives
			// alpha to exactly 0 once it falls below 0.001, which ends the loop even if r, g or b
			// are still non-zero.
			while (this.blurColor.a != 0f)
			{
				// Fading out closes 15% of the remaining distance per frame, faster than the 10%
				// used to fade in.
				this.blurColor = Color.Lerp(this.blurColor, Color.clear, 0.15f);
				this.blurColor.r = (int)(this.blurColor.r * 1000f) / 1000f;
				this.blurColor.g = (int)(this.blurColor.g * 1000f) / 1000f;
				this.blurColor.b = (int)(this.blurColor.b * 1000f) / 1000f;
				this.blurColor.a = (int)(this.blurColor.a * 1000f) / 1000f;
				yield return null;
			}
		}
		yield break;
	}

	/// <summary>
	/// Hides the menu labels, shows the back button, and opens the airtank menu; the other three
	/// OnClick handlers do the same for their menus.
	/// </summary>
	public void OnClick_Airtank()
	{
		this.menuName_Airtank.gameObject.SetActive(false);
		this.menuName_Harpoon.gameObject.SetActive(false);
		this.menuName_Wormbox.gameObject.SetActive(false);
		this.menuName_Ship.gameObject.SetActive(false);
		this.backBtn.gameObject.SetActive(true);
		this.ShowMenu(E.StoreMenuType.Airtank);
	}

	public void OnClick_Harpoon()
	{
		this.menuName_Airtank.gameObject.SetActive(false);
		this.menuName_Harpoon.gameObject.SetActive(false);
		this.menuName_Wormbox.gameObject.SetActive(false);
		this.menuName_Ship.gameObject.SetActive(false);
		this.backBtn.gameObject.SetActive(true);
		this.ShowMenu(E.StoreMenuType.Harpoon);
	}

	public void OnClick_Wormbox()
	{
		this.menuName_Airtank.gameObject.SetActive(false);
		this.menuName_Harpoon.gameObject.SetActive(false);
		this.menuName_Wormbox.gameObject.SetActive(false);
		this.menuName_Ship.gameObject.SetActive(false);
		this.backBtn.gameObject.SetActive(true);
		this.ShowMenu(E.StoreMenuType.Wormbox);
	}

	public void OnClick_Ship()
	{
		this.menuName_Airtank.gameObject.SetActive(false);
		this.menuName_Harpoon.gameObject.SetActive(false);
		this.menuName_Wormbox.gameObject.SetActive(false);
		this.menuName_Ship.gameObject.SetActive(false);
		this.backBtn.gameObject.SetActive(true);
		this.ShowMenu(E.StoreMenuType.Ship);
	}

	/// <summary>
	/// currentMenuType must still hold the open menu when HideMenu runs, so it is cleared only
	/// afterwards.
	/// </summary>
	public void OnClick_Back()
	{
		// With a menu open the back button closes it; on the store itself it leaves for home.
		if (this.currentMenuType != E.StoreMenuType.None)
		{
			this.HideMenu();
			this.currentMenuType = E.StoreMenuType.None;
			this.backBtn.gameObject.SetActive(false);
			return;
		}
		// Leaves the store by loading the scene named "Home".
		UnityEngine.SceneManagement.SceneManager.LoadScene("Home");
	}

	/// <summary>
	/// Upgrades the airtank at once, then plays a gauge, shake and progress-bar sequence. The
	/// redraw in the shake callback shows the state after the upgrade.
	/// </summary>
	public void OnClick_UpgradeAirtank()
	{
		UserController.instance.UpgradeAirtank();
		this.Refresh_AirtankButton();
		this.Refresh_UpgradableAll();
		SoundManager.instance.PlaySound(SoundManager.instance.store.airTank.upgrade);
		float duration = 0.5f;
		float strength = 15f;
		int vibrato = 10;
		float randomness = 90f;
		bool fadeOut = true;
		RectTransform rectTransform = this.airtankUpgradeBtn.transform as RectTransform;
		// The button's screen point and colour are captured now, so the delayed effect uses them
		// even if the button moves.
		Vector2 snapping_Screen = GameManager.instance.uiCamera.WorldToScreenPoint(rectTransform.position);
		// The colour is read from a fixed child path, 0 then 0 then 5, so the button hierarchy
		// must keep that layout.
		Color upgradeColor = rectTransform.GetChild(0).GetChild(0).GetChild(5).GetComponent<Image>().color;
		this.airtankUpgradeGuage.UpgradeGraph(0.5f, new Action(delegate()
		{
			// The effect is placed at the button's screen point, 32.5 units in front of the UI
			// camera.
			EffectManager.Play("fx_arai_upgrade", snapping_Screen, GameManager.instance.uiCamera.transform.position.z + 32.5f, upgradeColor, "InGame");
			SoundManager.instance.PlaySound(SoundManager.instance.store.airTank.shake);
			this.airtankImage.rectTransform.DOShakeAnchorPos(duration, strength, vibrato, randomness, false, fadeOut).OnComplete(delegate()
			{
				this.AirTankEffect();
				this.Refresh_AirtankButton();
			});
		}));
		// The progress bar gets 5 units of work, and each call plays the buy effect at local point
		// (0, -400) in front of the detection plane.
		int totalWork = 5;
		Vector3 buttonPos = new Vector3(0f, -400f, -5f);
		// Any running upgrade progress bar is stopped first, so only one bar drives the effect at
		// a time.
		if (this._upgradeCoroutine != null)
		{
			base.StopCoroutine(this._upgradeCoroutine);
		}
		DetectionSpawnOption spawnOption = GameManager.GetDetectionSpawnOption(DetectionType.RedDot);
		spawnOption.sortingLayerName = "ProgressBarCanvas(UI)";
		spawnOption.sortOrder = ProgressBarManager.CanvasSortingOrder.UNDER_POPUP;
		this._upgradeCoroutine = ProgressBarManager.instance.C_StartProgressBar(this, new FunctionActivationOption(totalWork, true, delegate(FunctionActivationInfo x)
		{
			EffectManager.Play("fx_arai_buy", buttonPos, UIConstant.UI_POSITION_FOR_DETCTION.z - 5f, UIManager.instance.ck.GetColor(this.airtankMenuImage.sprite.name.Replace("_outline", "")), "InGame");
		}, null, null, null), spawnOption);
		// The button pops from scale 1 to 1.2 with an OutBack ease and spins from 360 degrees
		// about x back to zero, both in 0.3 seconds.
		rectTransform.DOScale(1.2f, 0.3f).SetEase(Ease.OutBack).From(1f, true, false);
		rectTransform.DORotate(Vector3.zero, 0.3f, RotateMode.Fast).From(new Vector3(360f, 0f, 0f), true, false);
	}

	/// <summary>
	/// Plays the airtank upgrade flash without upgrading: the back button cover flashes, the
	/// upgrade button shakes, and the gauge animates over 0.25 seconds.
	/// </summary>
	public void OnClick_AirtankImage()
	{
		// The back button is hidden here and is not shown again by this method.
		this.backBtn.gameObject.SetActive(false);
		this.backBtnCover.rectTransform.localPosition = this.backBtn.transform.localPosition;
		this.backBtnCover.sprite = this.backBtn.image.sprite;
		this.backBtnCover.transform.DOScaleX(2.5f, 0f);
		this.backBtnCover.transform.DOScaleY(2.1f, 0f);
		this.backBtnCover.flexibleWidth = 2f;
		this.backBtnCover.color = this.imageColor_backLight;
		this.backBtnCover.rectTransform.DOPunchScale(Vector3.one * 0.25f, 0.5f, 10, 0.5f);
		Color color = this.imageColor_alpha;
		color.a = 0f;
		this.backBtnCover.DOColor(color, 0.5f).From(this.imageColor_alpha, true, false);
		this.airtankUpgradeBtn.Refresh();
		RectTransform rectTransform = this.airtankUpgradeBtn.transform as RectTransform;
		rectTransform.DOShakeAnchorPos(0.25f, 15f, 10, 90f, false, true).From();
		Vector2 snapping_Screen = GameManager.instance.uiCamera.WorldToScreenPoint(rectTransform.position);
		Color upgradeColor = rectTransform.GetChild(0).GetChild(0).GetChild(5).GetComponent<Image>().color;
		this.airtankUpgradeGuage.UpgradeGraph(0.25f, new Action(delegate()
		{
			EffectManager.Play("fx_arai_upgrade", snapping_Screen, GameManager.instance.uiCamera.transform.position.z + 32.5f, upgradeColor, "InGame");
		}));
	}

	/// <summary>
	/// Adds one net and redraws the buy buttons; TryPurchase calls it only after the capacity and
	/// money checks pass.
	/// </summary>
	public void OnClick_NetImage()
	{
		UserController.instance.AddNet();
		this.Refresh_SubItem();
		SoundManager.instance.PlaySound(SoundManager.instance.store.sell);
		// Two yoyo loops of 0.2 seconds move the product image 20 units up and back down.
		this.netBtn.productImage.transform.DOBlendableLocalMoveBy(Vector3.up * 20f, 0.2f).SetLoops(2, LoopType.Yoyo);
	}

	public void OnClick_BaitImage()
	{
		UserController.instance.AddBait();
		this.Refresh_SubItem();
		SoundManager.instance.PlaySound(SoundManager.instance.store.sell);
		this.baitBtn.productImage.transform.DOBlendableLocalMoveBy(Vector3.up * 20f, 0.2f).SetLoops(2, LoopType.Yoyo);
	}

	public void OnClick_BatteryImage()
	{
		UserController.instance.AddBattery();
		this.Refresh_SubItem();
		SoundManager.instance.PlaySound(SoundManager.instance.store.sell);
		this.batteryBtn.productImage.transform.DOBlendableLocalMoveBy(Vector3.up * 20f, 0.2f).SetLoops(2, LoopType.Yoyo);
	}

	/// <summary>
	/// Bounces the worm box and then either plays the reward ad or shows text 31 as a toast.
	/// </summary>
	public void OnClick_WormBoxImage()
	{
		WormboxInfo currentWormboxInfo = UserController.instance.GetCurrentWormboxInfo();
		// Completing running tweens first makes the new scale and move start from their finished
		// values.
		this.wormBoxRT.DOKill(true);
		this.wormBoxRT.DOScale(Vector3.one, 0.25f).From(new Vector3(0.8f, 0.8f, 0.8f), false, false);
		// Two loops with Yoyo move up and then back down.
		this.wormBoxRT.DOBlendableLocalMoveBy(Vector3.up * 100f, 0.15f).SetRelative(true).SetLoops(2, LoopType.Yoyo);
		// When the survival count is above the box capacity, a toast is shown instead of the ad.
		if (currentWormboxInfo.capacity < UserController.instance.currentSurvivalCount)
		{
			global::UIManager.instance.ShowToastUI(Global.localization.GetLocalizedText(31, global::E.Language.Korean));
			return;
		}
		this._wormBoxAdButton.PlayAd();
	}

	/// <summary>
	/// Buys the ship or upgrades it by one level when money allows, otherwise sends the player to
	/// the in-app store; the menu sprite and badges are updated either way.
	/// </summary>
	public void OnClick_ShipImage()
	{
		ShipInfo info = UserController.instance.shipInfo.GetInfo();
		if (UserController.instance.shipInfo.IsBought)
		{
			// Upgrades are only allowed below the last entry of shipInfoList; at the top level a
			// bought ship does nothing here.
			if (info.level < UserController.instance.shipInfo.shipInfoList.Count - 1)
			{
				if (UserController.instance.IsEnoughMoney(info.price))
				{
					// The upgrade is made first, and SetShipInfo then redraws the panel for the
					// new level.
					UserController.instance.shipInfo.UpgradeShipLevel();
					SetShipInfo();
					ShipEffect();
					SoundManager.instance.PlaySound(SoundManager.instance.store.ship.upgrade);
				}
				else
				{
					GoToIapStore();
					FirebaseManager.MonitorGotoiap("Ship");
				}
			}
		}
		else if (UserController.instance.IsEnoughMoney(info.price))
		{
			UserController.instance.shipInfo.BuyShip();
			SetShipInfo();
			Refresh_SubItem();
			ShipEffect();
			SoundManager.instance.PlaySound(SoundManager.instance.store.ship.upgrade);
		}
		else
		{
			GoToIapStore();
			FirebaseManager.MonitorGotoiap("Ship");
		}
		// The info is read again here, so the sprite chosen belongs to the level after this click.
		shipMenuImage.sprite = shipSpriteContainer.GetSprite(UserController.instance.shipInfo.GetInfo().level);
		// The ship image on the shared UIManager follows the store's menu sprite.
		UIManager.instance.shipImage.sprite = shipMenuImage.sprite;
		Refresh_UpgradableAll();
	}

	/// <summary>
	/// Flashes the back button cover, then upgrades the equipped harpoon and plays the same gauge,
	/// shake and progress-bar sequence as the airtank upgrade.
	/// </summary>
	public void OnClick_UpgradeHarpoon()
	{
		this.backBtn.gameObject.SetActive(false);
		this.backBtnCover.rectTransform.localPosition = this.backBtn.transform.localPosition;
		this.backBtnCover.sprite = this.backBtn.image.sprite;
		this.backBtnCover.transform.DOScaleX(2.5f, 0f);
		this.backBtnCover.transform.DOScaleY(2.1f, 0f);
		this.backBtnCover.flexibleWidth = 2f;
		this.backBtnCover.color = this.imageColor_backLight;
		this.backBtnCover.rectTransform.DOPunchScale(Vector3.one * 0.25f, 0.5f, 10, 0.5f);
		Color color = this.imageColor_alpha;
		color.a = 0f;
		this.backBtnCover.DOColor(color, 0.5f).From(this.imageColor_alpha, true, false);
		UpgradeElement currentHarpoonUpgradeElement = UserController.instance.GetCurrentHarpoonUpgradeElement();
		// At the last level nothing is bought; the gauge only animates with the shake sound.
		if (currentHarpoonUpgradeElement.levelInfos.Count == currentHarpoonUpgradeElement.currentLevel + 1)
		{
			this.harpoonLevelUG.UpgradeGraph(0.25f, delegate()
			{
				SoundManager.instance.PlaySound(SoundManager.instance.store.harpoon.shake);
			});
			return;
		}
		// After the upgrade, the button, highlights and panel are redrawn for the equipped
		// harpoon.
		UserController.instance.UpgradeHarpoon();
		this.Refresh_HarpoonButton();
		this.Refresh_UpgradableHarpoon();
		this.Refresh_HarpoonPanel(UserController.instance.GetCurrentHarpoon().id);
		SoundManager.instance.PlaySound(SoundManager.instance.store.harpoon.upgrade);
		float duration = 0.5f;
		float strength = 15f;
		int vibrato = 10;
		float randomness = 90f;
		bool fadeOut = true;
		RectTransform rectTransform = this.harpoonLevelBtn.transform as RectTransform;
		Vector2 snapping_Screen = GameManager.instance.uiCamera.WorldToScreenPoint(rectTransform.position);
		Color upgradeColor = rectTransform.GetChild(0).GetChild(0).GetChild(5).GetComponent<Image>().color;
		this.harpoonLevelUG.UpgradeGraph(0.5f, new Action(delegate()
		{
			EffectManager.Play("fx_arai_upgrade", snapping_Screen, GameManager.instance.uiCamera.transform.position.z + 32.5f, upgradeColor, "InGame");
			SoundManager.instance.PlaySound(SoundManager.instance.store.harpoon.shake);
			this.harpoonBodyImage.rectTransform.DOShakeAnchorPos(duration, strength, vibrato, randomness, false, fadeOut).OnComplete(delegate()
			{
				this.Refresh_HarpoonButton();
			});
		}));
		int totalWork = 5;
		Vector3 buttonPos = new Vector3(0f, -400f, -5f);
		// Shares _upgradeCoroutine with the airtank and ship upgrades, so starting one stops the
		// bar of any other.
		if (this._upgradeCoroutine != null)
		{
			base.StopCoroutine(this._upgradeCoroutine);
		}
		DetectionSpawnOption spawnOption = GameManager.GetDetectionSpawnOption(DetectionType.RedDot);
		spawnOption.sortingLayerName = "ProgressBarCanvas(UI)";
		spawnOption.sortOrder = ProgressBarManager.CanvasSortingOrder.UNDER_POPUP;
		this._upgradeCoroutine = ProgressBarManager.instance.C_StartProgressBar(this, new FunctionActivationOption(totalWork, true, delegate(FunctionActivationInfo x)
		{
			EffectManager.Play("fx_arai_buy", buttonPos, UIConstant.UI_POSITION_FOR_DETCTION.z - 5f, UIManager.instance.ck.GetColor(this.harpoonMenuImage.sprite.name.Replace("_outline", "")), "InGame");
		}, null, null, null), spawnOption);
		rectTransform.DOScale(1.2f, 0.3f).SetEase(Ease.OutBack).From(1f, true, false);
		rectTransform.DORotate(Vector3.zero, 0.3f, RotateMode.Fast).From(new Vector3(360f, 0f, 0f), true, false);
	}

	private static void CheckAllHarpoonAchievement()
	{
	}

	/// <summary>
	/// These three handlers pass each consumable's tap to its TryPurchase method.
	/// </summary>
	public void OnClick_ConsumableItemBait()
	{
		this.TryPurchaseBait();
	}

	public void OnClick_ConsumableItemBattery()
	{
		this.TryPurchaseBattery();
	}

	public void OnClick_ConsumableItemNet()
	{
		this.TryPurchaseNet();
	}

	/// <summary>
	/// Plays the buy sound and starts a progress bar with 0 units of work; its completion callback
	/// equips the selected harpoon, counts the stat, and redraws the badges and panel.
	/// </summary>
	public void OnClick_EquipHarpoon()
	{
		SoundManager.instance.PlaySound(SoundManager.instance.store.buy);
		Color upgradeColor = (this.harpoonEquipBtn.transform as RectTransform).GetChild(0).GetChild(0).GetChild(5).GetComponent<Image>().color;
		// The effect's screen point is computed inside the callback, so it follows the button if
		// the button has moved; this bar is not kept in _upgradeCoroutine.
		ProgressBarManager.instance.C_StartProgressBar(this, new FunctionActivationOption(default(int), true, (FunctionActivationInfo x) => EffectManager.Play("fx_arai_buy", GameManager.instance.uiCamera.WorldToScreenPoint((this.harpoonEquipBtn.transform as RectTransform).position), UIConstant.UI_POSITION_FOR_DETCTION.z - 5f, upgradeColor, "MarkerGroup"), delegate(FunctionActivationInfo x)
		{
			SteamStatManager.instance.InGameStat.HarpoonRope++;
			// The equip is skipped if the button was hidden before the progress bar finished, but
			// the refreshes still run.
			if (this.harpoonEquipBtn.gameObject.activeInHierarchy)
			{
				this.EquipHarpoon();
			}
			this.Refresh_UpgradableAll();
			this.Refresh_HarpoonPanel(UserController.instance.GetCurrentHarpoon().id);
		}, null, null));
		(this.harpoonEquipBtn.transform as RectTransform).DORotate(Vector3.zero, 0.3f, RotateMode.Fast).From(new Vector3(360f, 0f, 0f), true, false);
		this.harpoonEquipBtn.Refresh();
	}

	/// <summary>
	/// Records the open menu and a fixed menu name, then shows the in-app store prompt.
	/// </summary>
	private void GoToIapStore()
	{
		// The menu that was open is saved before leaving for the IAP store; tutorial mode opens
		// that store with false.
		this._selectedStoreMenuType = this.currentMenuType;
		this._selectedMenuName = "BT_StoreMenu";
		if (this.isTutorMode)
		{
			this.ShowIapStore(false);
			return;
		}
		this.ShowIapStore(true);
	}

	/// <summary>
	/// An unbought ship is bought through OnClick_ShipImage; a bought ship is upgraded through it
	/// with the progress-bar effect.
	/// </summary>
	public void OnClick_UpgradeShip()
	{
		ShipInfo info = UserController.instance.shipInfo.GetInfo();
		if (!UserController.instance.shipInfo.IsBought)
		{
			this.OnClick_ShipImage();
			return;
		}
		// Puts the effect below the content, 20 units closer along negative z than the content.
		this.shipUpgradeEffectObj.transform.position = new Vector3(0f, -400f, this.shipContentRT.position.z - 20f);
		if (this._upgradeCoroutine != null)
		{
			base.StopCoroutine(this._upgradeCoroutine);
		}
		// At the second-to-last level only the shake progress bar runs; no upgrade is made.
		if (info.level == ShipInfo.maxLevel - 1)
		{
			DetectionSpawnOption spawnOption = GameManager.GetDetectionSpawnOption(DetectionType.RedDot);
			spawnOption.sortingLayerName = "ProgressBarCanvas(UI)";
			spawnOption.sortOrder = ProgressBarManager.CanvasSortingOrder.UNDER_POPUP;
			this._upgradeCoroutine = ProgressBarManager.instance.C_StartProgressBar(this, new FunctionActivationOption(5, true, delegate(FunctionActivationInfo x)
			{
				SoundManager.instance.PlaySound(SoundManager.instance.store.ship.shake);
			}, null, null, null), spawnOption);
			return;
		}
		this.OnClick_ShipImage();
		// If the level did not change, for example because money was short, the effect is skipped.
		if (UserController.instance.shipInfo.GetInfo().level == info.level)
		{
			return;
		}
		int totalWork = 5;
		Vector3 buttonPos = new Vector3(0f, -400f, -5f);
		// The effect ends at z -9: -5 from buttonPos, +1 from Vector3.forward, then -5 more.
		this.shipUpgradeEffectObj.transform.position = buttonPos + Vector3.forward;
		this.shipUpgradeEffectObj.transform.position += new Vector3(0f, 0f, -5f);
		Transform transform = this.shipBuyBtn.transform.GetChild(0).GetChild(0).GetChild(5);
		// The button is brought to the front while the effect plays, and the completion callback
		// puts it back at its saved sibling index.
		int siblingIndex = this.shipBuyBtn.transform.GetSiblingIndex();
		this.shipBuyBtn.transform.SetAsLastSibling();
		RectTransform rectTransform = this.shipBuyBtn.transform as RectTransform;
		rectTransform.DOScale(1.2f, 0.3f).SetEase(Ease.OutBack).From(1f, true, false);
		rectTransform.DORotate(Vector3.zero, 0.3f, RotateMode.Fast).From(new Vector3(360f, 0f, 0f), true, false);
		DetectionSpawnOption spawnOption2 = GameManager.GetDetectionSpawnOption(DetectionType.RedDot);
		spawnOption2.sortingLayerName = "ProgressBarCanvas(UI)";
		spawnOption2.sortOrder = ProgressBarManager.CanvasSortingOrder.UNDER_POPUP;
		this._upgradeCoroutine = ProgressBarManager.instance.C_StartProgressBar(this, new FunctionActivationOption(totalWork, true, delegate(FunctionActivationInfo x)
		{
			EffectManager.Play("fx_arai_buy", rectTransform.position, UIConstant.UI_POSITION_FOR_DETCTION.z - 5f, UIManager.instance.ck.GetColor(shipMenuImage.sprite.name.Replace("_outline", "")), "InGame");
		}, delegate(FunctionActivationInfo x)
		{
			// When the bar finishes, the button's coloured child takes imageColor_alpha and the
			// panel, buttons and badges are redrawn.
			rectTransform.GetChild(0).GetChild(0).GetChild(5).GetComponent<Image>().color = this.imageColor_alpha;
			transform.parent.SetSiblingIndex(UITransformTools.GetRectTransformComponent(transform).transform.childCount - 1);
			rectTransform.GetChild(0).GetChild(0).GetChild(5).SetAsLastSibling();
			rectTransform.SetSiblingIndex(siblingIndex);
			this.shipBackLightImage.sprite = this.shipOutlineImage.sprite;
			this.Refresh_SubItem();
			this.SetShipInfo();
			SoundManager.instance.PlaySound(SoundManager.instance.store.ship.upgrade);
			this.shipBackLightImage.rectTransform.DOPunchScale(Vector3.one * 0.25f, 0.5f, 10, 0.5f);
			Color color = this.imageColor_alpha;
			color.a = 0f;
			this.shipBackLightImage.DOColor(color, 0.5f).From(this.imageColor_alpha, true, false);
			this.Refresh_UpgradableAll();
		}, null, null), spawnOption2);
	}

	/// <summary>
	/// Plays a reward ad when today's limit is not yet reached, and otherwise just refreshes the ad
	/// button.
	/// </summary>
	private void OnAdButtonClicked()
	{
		// The day's ads are counted when one is watched to the end; none are shown past the limit.
		if (this.GetWormBoxAdCount() >= StoreAdShower.ADD_COUNT)
		{
			this.UpdateAdButton();
			return;
		}
		StoreAdShower.ShowAd(delegate(bool isRewarded)
		{
			if (!isRewarded)
			{
				this.OnAdRewardFailed();
				return;
			}
			// The count is read before the day is rewritten, so on a new day it starts again at 1;
			// a saved count of 3 from yesterday reads as 0 and is stored as 1.
			PlayerPrefs.SetString("WormBoxAd_Day", DateTime.Today.ToString("yyyy-MM-dd"));
			PlayerPrefs.SetInt("WormBoxAd_Count", this.GetWormBoxAdCount() + 1);
			PlayerPrefs.Save();
			this.OnAdRewarded();
		});
	}

	/// <summary>
	/// Builds one DOTween sequence that shakes and punches every given RectTransform together.
	/// </summary>
	private static Tween ShakeX(RectTransform[] rectTransforms)
	{
		Sequence result;
		// Returns null when the array is null or any element is null, so callers must cope with a
		// null tween; the effect methods do, because a null tween fails their first check and is
		// rebuilt on the next call.
		if (!((rectTransforms != null) ? rectTransforms.All((RectTransform x) => x != null) : false))
		{
			result = null;
		}
		else
		{
			Vector2 shakeVector = new Vector2(3f, 0f);
			// SetUpdate(true) runs the shake on unscaled time, so it still plays while the game's
			// time scale is zero.
			Sequence sequence = DOTween.Sequence().SetUpdate(true);
			foreach (RectTransform target in rectTransforms)
			{
				// Eight yoyo loops of 0.05 s move 3 units right and back four times, 0.4 s in all,
				// running alongside the 0.5 s punch scale.
				sequence.Insert(0f, target.DOBlendableLocalMoveBy(shakeVector, 0.05f).SetLoops(8, LoopType.Yoyo));
				// Each target also gets a 5% punch scale lasting 0.5 seconds, which sets the
				// length of the sequence.
				sequence.Insert(0f, target.DOPunchScale(Vector3.one / 20f, 0.5f, 10, 0.5f));
			}
			result = sequence;
		}
		return result;
	}

	/// <summary>
	/// Handles a finished worm box ad: moves tutorial focus, logs analytics, grants 200, plays the
	/// coin effect, and refreshes the buttons, ad count and stat.
	/// </summary>
	private void OnAdRewarded()
	{
		// The tutorial points at the first consumable not yet owned, in the order bait, battery,
		// net.
		var baitItems = UserController.instance.GetConsumeableItemList(ConsumeableItem.ItemType.Bait);
		var batteryItems = UserController.instance.GetConsumeableItemList(ConsumeableItem.ItemType.Battery);
		var netItems = UserController.instance.GetConsumeableItemList(ConsumeableItem.ItemType.Net);
		if (!baitItems.mainItem.isOwn)
		{
			TutorialManager.FocusOnClick("ConsumableItem(Bait)");
		}
		else if (!batteryItems.mainItem.isOwn)
		{
			TutorialManager.FocusOnClick("ConsumableItem(Battery)");
		}
		else if (!netItems.mainItem.isOwn)
		{
			TutorialManager.FocusOnClick("ConsumableItem(Net)");
		}
		// Analytics records the reward with Type set to "WormboxAd".
		FirebaseManager.Analytics_RewardBigMoney(new Dictionary<string, object>
		{
			{
				"Type",
				"WormboxAd"
			}
		});
		UserController.instance.C_GetRewardInstantly(200);
		// The position is captured when the reward arrives, and the coin effect is drawn there.
		Vector2 currentPanelSpace = base.transform.ConvertGameObjectPosToUIWorldPos(UIManager.instance);
		// A bar with 0 units of work; its activation plays the coin effect and its completion
		// plays the worm-earn sound.
		ProgressBarManager.instance.C_StartProgressBar(this, new FunctionActivationOption(default(int), true, (FunctionActivationInfo x) => EffectManager.Play("fx_arai_coinNoise", currentPanelSpace, UIConstant.UI_POSITION_FOR_DETCTION.z - 5f, Color.white, "InGame"), delegate(FunctionActivationInfo x)
		{
			SoundManager.instance.PlaySound(SoundManager.instance.store.wormEarn);
		}, null, null));
		Refresh_SubItem();
		// Only refreshes the ad button; no coroutine is started here.
		this.StartUpdateLeftTimeCoroutine();
		SteamStatManager.instance.InGameStat.wormAd++;
	}

	/// <summary>
	/// Shows text 33 as a toast when the ad ends without a reward.
	/// </summary>
	private void OnAdRewardFailed()
	{
		UIManager.instance.ShowToastUI(Global.localization.GetLocalizedText(33, global::E.Language.Korean));
	}

	/// <summary>
	/// Polled every frame; the user controller is looked up through FindObjectOfType only after
	/// Return was pressed, because of short-circuit evaluation.
	/// </summary>
	private void Update()
	{
		// Pressing Return raises extraGoldController to 100 only while currentGoldCrit is above
		// zero and the controller is still below 100, so repeated presses after reaching 100 do
		// nothing.
		if (Input.GetKeyDown(KeyCode.Return) && UnityEngine.Object.FindObjectOfType<I.Restart.UserController>() != null && UnityEngine.Object.FindObjectOfType<I.Restart.UserController>().currentGoldCrit > 0 && UnityEngine.Object.FindObjectOfType<I.Restart.UserController>().extraGoldController < 100)
		{
			UnityEngine.Object.FindObjectOfType<I.Restart.UserController>().SetExtraGoldController(100, false);
		}
	}

	/// <summary>
	/// One upgrade progress bar shared by the airtank, harpoon and ship upgrades.
	/// </summary>
	private Coroutine _upgradeCoroutine;

	public Image harpoonMenuImage;

	public Image harpoonMenuOutlineImage;

	public UIButton_Buy airtankEquipBtn;

	/// <summary>
	/// Worm buttons whose isEmpty is false get their particle played when the worm box menu closes.
	/// </summary>
	public List<UIButton_Sea_Wormbox> wormButtons = new List<UIButton_Sea_Wormbox>();

	/// <summary>
	/// When set, GoToIapStore calls ShowIapStore with false instead of true.
	/// </summary>
	public bool isTutorMode;

	/// <summary>
	/// Indexed by the airtank sprite index; the ship containers below are indexed by ship level.
	/// </summary>
	[SerializeField]
	private SpriteContainer airtankSpriteContainer;

	[SerializeField]
	private SpriteContainer airtankOutlineSpriteContainer;

	[SerializeField]
	private SpriteContainer shipSpriteContainer;

	[SerializeField]
	private SpriteContainer shipOutlineSpriteContainer;

	/// <summary>
	/// Sprites for the closed worm box while its menu opens and after it closes.
	/// </summary>
	[SerializeField]
	private Sprite _wormBoxActiveSprite;

	[SerializeField]
	private Sprite _wormBoxInActiveSprite;

	/// <summary>
	/// Menu and name saved by GoToIapStore when the player is sent to the in-app store.
	/// </summary>
	private E.StoreMenuType _selectedStoreMenuType;

	private string _selectedMenuName;

	// The store opens on its saved state: money, air tank, harpoon and ship.
	private void Start()
	{
		// harpoonInfo must be set before Refresh_UpgradableAll, whose harpoon refresh indexes it.
		this.harpoonInfo = DataManager.instance.dicHarpoonInfo;
		this.Refresh_HarpoonButton();
		this.SetShipInfo();
		this.Refresh_UpgradableAll();
		this.Refresh_SubItem();
		// The flag is cleared before the ship menu opens, so the request is used once.
		if (Global.isOpenShipPanel)
		{
			Global.isOpenShipPanel = false;
			this.OnClick_Ship();
		}
	}

	// Too little money: the player is pointed at the in-app store.
	private void ShowIapStore(bool isBackToMenu)
	{
		// The flag is not read here; the toast shows text 32 in Global.language rather than
		// Korean.
		UIManager.instance.ShowToastUI(Global.localization.GetLocalizedText(32, Global.language));
	}

	/// <summary>
	/// Prices a single bait and hands over the buy and refusal actions; the battery and net methods
	/// below work the same way.
	/// </summary>
	private void TryPurchaseBait()
	{
		this.TryPurchase(E.ConsumableItem.Bait, StoreManager.instance.GetPrice_Bait(1), new Action(this.OnClick_BaitImage), new Action(this.BaitEffect));
	}

	private void TryPurchaseBattery()
	{
		this.TryPurchase(E.ConsumableItem.Battery, StoreManager.instance.GetPrice_Battery(1), new Action(this.OnClick_BatteryImage), new Action(this.BatteryEffect));
	}

	private void TryPurchaseNet()
	{
		this.TryPurchase(E.ConsumableItem.Net, StoreManager.instance.GetPrice_Net(1), new Action(this.OnClick_NetImage), new Action(this.NetEffect));
	}

	// A full item shakes; too little money goes to the in-app store; else one is bought.
	private void TryPurchase(E.ConsumableItem item, int price, Action buy, Action refusedEffect)
	{
		// The capacity check comes first, so a full item never charges money or sends the player
		// to the in-app store.
		if (UserConsumableItem.CountExceeded(item))
		{
			refusedEffect();
			return;
		}
		if (!UserController.instance.IsEnoughMoney(price))
		{
			this.GoToIapStore();
			return;
		}
		buy();
	}

	private void StartUpdateLeftTimeCoroutine()
	{
		this.UpdateAdButton();
	}

	// Worm box ads watched today.
	private int GetWormBoxAdCount()
	{
		// Example: a saved day other than today, or no saved day at all, gives 0 whatever count is
		// stored.
		if (PlayerPrefs.GetString("WormBoxAd_Day", "") != DateTime.Today.ToString("yyyy-MM-dd"))
		{
			return 0;
		}
		return PlayerPrefs.GetInt("WormBoxAd_Count", 0);
	}

	/// <summary>
	/// Any gauge other than harpoonLevelUG gets the airtank upgrade element.
	/// </summary>
	private UpgradeElement GetUpgradeElement(UpgradeGuage guage)
	{
		if (guage == this.harpoonLevelUG)
		{
			return UserController.instance.GetCurrentHarpoonUpgradeElement();
		}
		return UserController.instance.GetCurrentAirtankUpgradeElement();
	}
}
