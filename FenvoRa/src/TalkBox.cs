using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class TalkBox : MonoBehaviour {
    public HudObject    hud;
    public Image        iconImage;
    public Text         text;
    public Animator		myAnimator;

	private Coroutine _show;

	public void Show(float time = -1f) {
		if (_show != null) {
			StopCoroutine(_show);
		}

		_show = StartCoroutine(CoShow(time));
	}

	/// <summary>
	/// A negative time falls back to 3 seconds divided by the speed setting.
	/// </summary>
	IEnumerator CoShow(float time) {
		myAnimator.SetBool("show", true);

		// 대기 시간을 정해주지 않으면 기본 설정 시간(배속에 따라 조절 가능)동안 출력하고 사라짐.
		if (time < 0) time = 3f / SettingManager.instance.Speed;

		yield return StartCoroutine(MyUtill.CoTimeUpdate(time));

		Hide();
	}

	/// <summary>
	/// Stops every coroutine on this component, including a running CoShow, so the bubble never
	/// hides twice.
	/// </summary>
	public void Hide() {
		StopAllCoroutines();
		StartCoroutine(CoHide());
	}

	IEnumerator CoHide() {
		myAnimator.SetBool("show", false);

		// 숨길 때는 스스로 hudObject를 찾아서 set false해준다.
		if (hud == null) {
			hud = transform.GetComponentInParent<HudObject>();
		}

		// Hides the whole HUD object, not just this box, so the parent must hold a HudObject when
		// none is assigned.
		hud.gameObject.SetActive(false);

		_show = null;

		yield break;
	}




	void OnValidate() {
		if (iconImage == null) iconImage = gameObject.GetComponent<Image>();
		// Assumes the label is the third child; fewer than three children throws in the editor.
		if (text == null) text = transform.GetChild(2).GetComponent<Text>();
	}

	// Text ids of the talk lines: the brother's line per mission state, and the angler's per talk type.
	const int MISSION_STATE_TEXT = 1100;
	const int TALK_TYPE_TEXT = 1120;

	public float talkTime = -1f;
	public int[] talkList;
	public Image talkTargetImage;

	/// <summary>
	/// Shows the bubble with the icon of this expression for talkTime.
	/// </summary>
	public void SetTalk(E.CatExpression icon) {
		iconImage.sprite = Resources.Load<Sprite>("TalkBox/icon_" + icon);
		Show(talkTime);
	}

	public void Show(bool isShow) {
		if (isShow) Show(talkTime);
		else Hide();
	}

	public void Show(float time, E.MissionState state) {
		text.text = Global.GetText(MISSION_STATE_TEXT + (int)state);
		Show(time);
	}

	public void _talk(E.TalkType type, FishStatus status) {
		text.text = Global.GetText(TALK_TYPE_TEXT + (int)type * 10 + (int)status);
		Show();
	}

	public Transform Parent => transform;
	public bool touchable = true;

	public void TypingDone() {
		Show();
	}

	public void StartTying(string message) {
		touchable = false;
		text.text = message;
		Show();
	}
}
