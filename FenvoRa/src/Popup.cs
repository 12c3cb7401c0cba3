/*
 * Shows a modal message box with a title, description text, an OK button, an optional NO button
 * and optional coin and gear icons. The static entry points either get the popup from a
 * PopupManager (Show, Instance) or clone a hidden popup already in the scene (instance), and then
 * call ShowPopup to fill it. ShowPopup stores the button callbacks and starts the show animation,
 * which scales the box up from zero and fades a black screen in. Either button runs its callback
 * once and then animates the popup out, sends "Popup_Close" and destroys the object. Create,
 * AddCloseButton and Show build a message in steps on a temporary object and hand it to the static
 * Show.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Popup : MonoBehaviour
{
	public RectTransform popupRectTransform;	// 전체 팝업 하나의 렉트

	public RectTransform backgroundRT;
	public RectTransform descContainerRT;
	public VerticalLayoutGroup vlg;
	public ContentSizeFitter csf;

	/// <summary>
	/// Its RectTransform width is the limit SetPopupSize tests the description against; when it is
	/// left unassigned, the alignment is never changed.
	/// </summary>
	[SerializeField]
	private ContentSizeFitter _textContentSizeFitter;

	public Text titleText;
	public Text descText;
	public Text buttonText_ok;
	public Text buttonText_no;
	public GameObject buttonObject_ok;
	public GameObject buttonObject_no;
	public GameObject itemObject_coin;
	public GameObject itemObject_gear;
	public GameObject resourceGroupObject;

	public Image buttonImage_ok;
	public Image buttonImage_no;

	/// <summary>
	/// These are replaced on every ShowPopup call, and a null callback means the button only closes
	/// the popup.
	/// </summary>
	private Action callback_ok;
	private Action callback_no;

	public Image blackScreen;

	public bool isLive;

	/// <summary>
	/// Handle of the running show or hide coroutine, so starting one first stops the other.
	/// </summary>
	private Coroutine showPopup;

	/// <summary>
	/// Set by the first button press and cleared only by ShowPopup, so repeated clicks during the
	/// hide animation can't run a callback twice.
	/// </summary>
	private bool isClosing;

	public static void Show(string title, string desc, string buttonOk, Action okCallback = null, bool showCoin = false, bool showGear = false, bool showButtonNo = false, string buttonNo = "", Action noCallback = null)
	{
		var popup = Manager.Show<Popup>(PopupManager.Popup.popup_attendance_opt);
		popup.ShowPopup(title, desc, buttonOk, okCallback, showCoin, showGear, showButtonNo, buttonNo, noCallback);
	}

	/// <summary>
	/// SetPopupSize runs after descText is set because it measures the new text's preferred width.
	/// </summary>
	public void ShowPopup(string title, string desc, string buttonOk, Action okCallback = null, bool showCoin = false, bool showGear = false, bool showButtonNo = false, string buttonNo = "", Action noCallback = null)
	{
		titleText.text = title;
		descText.text = desc;
		buttonText_ok.text = buttonOk;

		buttonText_no.text = buttonNo;

		buttonObject_no.SetActive(showButtonNo);

		callback_ok = okCallback;
		callback_no = noCallback;
		isClosing = false;

		itemObject_coin.SetActive(showCoin);
		itemObject_gear.SetActive(showGear);

		resourceGroupObject.SetActive(showCoin || showGear);

		SetPopupSize();

		if( showPopup != null )
			StopCoroutine(showPopup);
		showPopup = StartCoroutine(CoShowPopup());
	}

	public void HidePopup()
	{
		if( showPopup != null )
			StopCoroutine(showPopup);
		showPopup = StartCoroutine(CoHidePopup());
	}

	private IEnumerator CoShowPopup()
	{
		// Recentres the box, then tweens its scale from 0 to 1 over 0.3s while the black screen
		// fades from alpha 0 to 0.9 over 0.2s.
		popupRectTransform.anchoredPosition = new Vector2(0, 0);

		blackScreen.color = new Color(0, 0, 0, 0);
		blackScreen.gameObject.SetActive(true);

		popupRectTransform.transform.localScale = new Vector3(0f, 0f, 0f);
		popupRectTransform.DOScale(new Vector3(1f, 1f, 1f), 0.3f);

		blackScreen.DOColor(new Color(0, 0, 0, 0.9f), 0.2f);

		// Set when the animation starts, not when it ends, because the tweens run without the
		// coroutine waiting on them.
		isLive = true;

		yield return null;
	}

	/// <summary>
	/// Uses top-left alignment when the text plus a 50-unit margin is wider than the fitter's rect,
	/// or when it has a line break. For example, with a 400 width, a preferred width of 360 gives
	/// 410 and top-left, while 300 with no newline gives 350 and centred.
	/// </summary>
	private void SetPopupSize()
	{
		if( _textContentSizeFitter != null )
			descText.alignment = descText.preferredWidth + 50f > _textContentSizeFitter.GetComponent<RectTransform>().rect.width || descText.text.Contains("\n") ? TextAnchor.UpperLeft : TextAnchor.MiddleCenter;
	}

	private IEnumerator CoHidePopup()
	{
		popupRectTransform.transform.localScale = new Vector3(1f, 1f, 1f);
		popupRectTransform.DOScale(0f, 0.25f);

		blackScreen.color = new Color(0, 0, 0, 0.9f);
		blackScreen.DOColor(new Color(0, 0, 0, 0), 0.3f).OnComplete(()=>{ blackScreen.gameObject.SetActive(false); });

		// Waits out the 0.25s scale-down before telling the object's components the popup closed
		// and destroying it.
		yield return new WaitForSeconds(0.25f);

		isLive = false;
		SendMessage("Popup_Close");
		// Stops any tween still targeting the box's transform before the object is destroyed.
		DOTween.Kill(popupRectTransform.transform);
		Destroy( gameObject );
	}

	public void OnClick_OK()
	{
		if( isClosing )
			return;
		isClosing = true;
		// The callback runs before the hide animation starts.
		SoundManager.instance.Play( (int)SoundManager.SoundList.button_sound );

		if( callback_ok != null )
			callback_ok();

		HidePopup();
	}

	public void OnClick_NO()
	{
		if( isClosing )
			return;
		isClosing = true;
		SoundManager.instance.Play( (int)SoundManager.SoundList.button_sound );

		if( callback_no != null )
			callback_no();

		HidePopup();
	}

	public static void ShowPopupTerms()
	{
		// OK quits the application, and the second button opens a web page in the browser. The
		// popup closes after either one.
		Popup.Show(Global.Get(40068), Global.Get(40069), Global.Get(40072), () => Global.QuitApplication(), false, false, true, Global.Get(40006), () => Application.OpenURL("https://studio.example/privacy_policy.html"));
	}

	public static void HidePopupTerms()
	{
		// Finds the managed popup by its object name, which must equal the enum name. It does
		// nothing when there is none or it has no Popup component.
		var popup = Manager.popupList.Find(x => x.name == PopupManager.Popup.popup_attendance_opt.ToString() );
		if( popup )
		{
			if( popup.GetComponent<Popup>() != null )
			{
				popup.GetComponent<Popup>().HidePopup();
			}
		}
	}

	/// <summary>
	/// The message popup, opened through the popup manager like Show.
	/// </summary>
	public static Popup Instance
	{
		// Each read calls Manager.Show.
		get { return Manager.Show<Popup>(PopupManager.Popup.popup_attendance_opt); }
	}

	public void ShowCommonMessagePopup(CommonMessagePopupData data)
	{
		if (!string.IsNullOrEmpty(data.hideDebugView))
			Debug.Log("[popup] " + data.hideDebugView);

		// There is no title, and the button defaults to "OK". The "Close" button appears only when
		// Button2ActionClose is true and has no callback.
		ShowPopup("", data.Message, data.Button1String ?? "OK", data.ConfirmAction, false, false, data.Button2ActionClose, "Close");

		// Font size and alignment are applied after ShowPopup, so they override the alignment
		// SetPopupSize chose.
		if (data.ContentFontSize > 0)
			descText.fontSize = data.ContentFontSize;
		if (data.PopUpType == PopupType.SmallPopUpLeft)
			descText.alignment = TextAnchor.UpperLeft;
	}

	static Popup scenePopup;

	/// <summary>
	/// A message popup made from the scene's own one (the home screen holds one, kept hidden as
	/// the pattern), since a popup is destroyed once hidden.
	/// </summary>
	public static Popup instance
	{
		get
		{
			// The first popup found becomes a hidden template. Every read clones it under the same
			// parent and activates the clone, and the getter returns null when the scene holds
			// none.
			if (scenePopup == null)
			{
				scenePopup = FindObjectOfType<Popup>();
				if (scenePopup == null)
					return null;
				scenePopup.gameObject.SetActive(false);
			}
			Popup popup = Instantiate(scenePopup, scenePopup.transform.parent);
			popup.gameObject.SetActive(true);
			return popup;
		}
	}

	public enum Type
	{
		Exit
	}

	public void ShowOnlyConfirmPopup(string title, string desc, Action okCallback, Action closeCallback)
	{
		ShowPopup(title, desc, "OK", okCallback, false, false, false, "", closeCallback);
	}

	public void ShowPopup(Type type, Action okCallback, Action noCallback)
	{
		// The enum value's name becomes the title.
		ShowPopup(type.ToString(), "", "OK", okCallback, false, false, true, "Cancel", noCallback);
	}

	private string _messageTitle;
	private string _messageDesc;
	private string _messageButton = "OK";

	/// <summary>
	/// A message popup built in steps: Create, AddCloseButton, then Show.
	/// </summary>
	public static Popup Create(string title, string desc, params object[] args)
	{
		Popup popup = new GameObject("MessagePopup").AddComponent<Popup>();
		popup._messageTitle = title;
		// The description is formatted only when arguments are given, so Create("T", "{0} coins",
		// 5) gives "5 coins".
		popup._messageDesc = args.Length > 0 ? string.Format(desc, args) : desc;
		return popup;
	}

	public Popup AddCloseButton(string text = "OK")
	{
		_messageButton = text;
		return this;
	}

	public void Show()
	{
		Show(_messageTitle, _messageDesc, _messageButton);
		// The holder object has no UI of its own; once the managed popup has the texts, the holder
		// is destroyed.
		Destroy(gameObject);
	}

	/// <summary>
	/// A message with an OK button, on the scene's own popup when it holds one; given a callback,
	/// it asks (OK runs it, NO closes) unless showButtonNo is false.
	/// </summary>
	public static void UseThisPopup(string title, string desc = "", Action okCallback = null, bool showButtonNo = true)
	{
		// The NO button appears only with a callback and showButtonNo set. With a null okCallback,
		// only OK is shown.
		Popup popup = instance;
		if (popup != null)
			popup.ShowPopup(title, desc, Global.Get((int)Global.Popup.PopupState_OkBtn), okCallback, false, false, okCallback != null && showButtonNo, Global.Get(40006));
		else
			Show(title, desc, Global.Get((int)Global.Popup.PopupState_OkBtn), okCallback, false, false, okCallback != null && showButtonNo, Global.Get(40006));
	}

	/// <summary>
	/// The in-game popup manager; outside the game (the title, home) the scene's own one, made when there is none.
	/// </summary>
	static PopupManager Manager
	{
		get
		{
			// The order of preference is the game's popup manager, then one found in the scene,
			// then a new object carrying a fresh PopupManager.
			if (GameManager.Instance != null)
				return GameManager.Instance.popupManager;
			PopupManager manager = FindObjectOfType<PopupManager>();
			return manager != null ? manager : new GameObject(nameof(PopupManager)).AddComponent<PopupManager>();
		}
	}
}
