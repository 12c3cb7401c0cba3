/*
 * A single costume entry in the costume popup. Init stores the type and info, sets the name and a
 * body sprite loaded from Resources, and then selects or seats the entry against the saved costume
 * indices. A click buys the costume if it isn't owned, saves the money and costume state, then
 * reselects the entry and plays the jump animation.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIItem_Costume : MonoBehaviour
{
	private void OnValidate()
	{
		this.myRectTransform = (RectTransform)base.transform;
		this.myAnimator = base.GetComponent<Animator>();
		this.shadowImage = this.myRectTransform.Find("shadowImage").GetComponent<Image>();
		this.bodyRectTransform = (RectTransform)this.myRectTransform.Find("bodyPivot");
		this.bodyImage = this.bodyRectTransform.Find("bodyImage").GetComponent<Image>();
		this.nameTageRectTransform = (RectTransform)this.myRectTransform.Find("nameTagPivot");
		this.nameTagImage = this.nameTageRectTransform.Find("nameTagImage").GetComponent<Image>();
		this.nameText = this.nameTageRectTransform.Find("nameTagImage").Find("nameText").GetComponent<Text>();
		this.canvasGroup = this.myRectTransform.GetComponent<CanvasGroup>();
	}

	public void Init(E.CostumeType type, CostumeManager.Info info)
	{
		this.costumeType = type;
		this.costumeInfo = info;
		this.nameText.text = this.costumeInfo.name_text;
		this.SetImage(this.costumeInfo.bodyImageText);
		this.InitState();
	}

	/// <summary>
	/// The path is COMMON_BODY_COSTUME_RES_PATH + "/" + name. If nothing loads there,
	/// Resources.Load returns null and the image is left without a sprite.
	/// </summary>
	public void SetImage(string name)
	{
		string format = E.Const.COMMON_BODY_COSTUME_RES_PATH + "/{0}";
		string path = string.Format(format, name);
		Sprite sprite = Resources.Load<Sprite>(path);
		this.bodyImage.sprite = sprite;
	}

	/// <summary>
	/// Puts the character down unselected, at its resting place.
	/// </summary>
	public void Sit()
	{
		this.isSit = true;
		this.myAnimator.SetTrigger("sit");
		this.bodyRectTransform.anchoredPosition = this.defaultPos;
	}

	public void Jump()
	{
		// Stops any earlier jump coroutine so that only one runs at a time.
		if (this._jump != null)
		{
			base.StopCoroutine(this._jump);
		}
		this._jump = base.StartCoroutine(this.CoJump());
	}

	/// <summary>
	/// Fires the animator trigger and ends at once. The animation itself comes from the Animator.
	/// </summary>
	private IEnumerator CoJump()
	{
		this.myAnimator.SetTrigger("jump");
		yield break;
	}

	private void InitState()
	{
		// Selects this entry if it matches the saved index for its type; the general costume check
		// applies only to types other than RUBBER and SWEAT.
		if ((this.costumeType == E.CostumeType.RUBBER && MoneyManager.getInstance.saveData.customData.rubberCostume == this.index) || (this.costumeType == E.CostumeType.SWEAT && MoneyManager.getInstance.saveData.customData.sweatCostume == this.index) || (this.costumeType != E.CostumeType.RUBBER && this.costumeType != E.CostumeType.SWEAT && MoneyManager.getInstance.saveData.customData.costume == this.index))
		{
			this.SetSelect();
		}
		else
		{
			this.Sit();
		}
	}

	/// <summary>
	/// Picks the popup currency by type: 1 for RUBBER, 2 for SWEAT and 0 for every other type. This
	/// is the same three-way split that InitState uses.
	/// </summary>
	public void SetSelect()
	{
		if (this.costumeType == E.CostumeType.RUBBER)
		{
			UICostumePopup.instance.OnSelectCurrency(1);
		}
		else if (this.costumeType == E.CostumeType.SWEAT)
		{
			UICostumePopup.instance.OnSelectCurrency(2);
		}
		else
		{
			UICostumePopup.instance.OnSelectCurrency(0);
		}
	}

	/// <summary>
	/// Wears the costume; one not owned yet is bought first with the saved coins, and too few coins
	/// refuse it.
	/// </summary>
	public void OnClick_Character()
	{
		if (!MoneyManager.getInstance.HasCostume(this.costumeType, this.index))
		{
			// A balance equal to the price is enough, because only a strictly smaller balance is
			// refused.
			if (Global.money < this.costumeInfo.price)
			{
				MyUtill.Log("costume " + this.costumeType + ": not enough coins");
				Popup.UseThisPopup(Global.GetText(TextID.GameText.Desc_NotEnoughMoney));
				return;
			}
			Global.money -= this.costumeInfo.price;
			DBManager.SetMoney(Global.money);
		}
		MoneyManager.getInstance.SetCostume(this.costumeType, this.index, true);
		// Only types whose enum value is below CAP become the current costume type.
		if (this.costumeType < E.CostumeType.CAP)
			Global.currentCostumeType = this.costumeType;
		Global.SaveServerData(E.SaveType.Costume);
		MyUtill.Log("costume " + this.costumeType + " worn");
		this.isSit = false;
		this.SetSelect();
		this.Jump();
	}

	public RectTransform myRectTransform;

	public Animator myAnimator;

	private E.CostumeType costumeType;

	private CostumeManager.Info costumeInfo;

	public int index;

	public RectTransform bodyRectTransform;

	public RectTransform rotatePivotRectTransform;

	public Image shadowImage;

	public Image bodyImage;

	public RectTransform nameTageRectTransform;

	public Image nameTagImage;

	public Text nameText;

	public CanvasGroup canvasGroup;

	private Vector2 defaultPos;

	private Vector2 jumpPos;

	private bool isSit;

	private Coroutine _jump;
}
