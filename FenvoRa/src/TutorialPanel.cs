/*
 * Pages through the tutorial content objects. StartTutorial activates the panel, rebuilds the page
 * list and shows page 0, and the next button advances one page. After the last page the tutorial
 * state is marked cleared through TutorialManager, the whole state dictionary is stored through
 * DBManager, and the panel hides. Only the current page's content object stays active, and the
 * index dots and "n/total" title follow it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class TutorialPanel : MonoBehaviour {
	[Header("Popup")]	public RectTransform popupRT;
	public AnimationCurve customCurve;
	public Image[] indexList;
	public GameObject[] tutorialContents;
	int currentIdx;

	public Text titleText;
	public Text descText;

	public Image buttonImage;

	E.TutorialState tutoState;
	public List<int> tutoIdList;
	public Color defaultColor;

	[Header("Tutorial Content Ref")]
	public RectTransform bodyRT;
	public RectTransform armRT;
	public Image bodyImage;
	public Image armImage;
	public Image harpoonImage;
	public Animator bodyAnimator;
	public RectTransform aimRT;
	public RectTransform harpoonRT;
	public RectTransform fishRT;
	Coroutine tutorialPlay;

	void Awake() {
		tutoIdList = new List<int>();
	}

	public void StartTutorial(E.TutorialState tutoType) {
		gameObject.SetActive(true);
		// Remembered so OnClick_NextButton knows which state to mark cleared.
		tutoState = tutoType;
		AddTutoList(tutoType);
		// Showing page 0 also resets currentIdx from any earlier run.
		FadeIn();
	}

	// The tutorial's pages, in order.
	void AddTutoList(E.TutorialState tutoType) {
		// tutoType doesn't change the list. Three content objects always give [0, 1, 2].
		tutoIdList.Clear();
		for (int i = 0; i < tutorialContents.Length; i++)
			tutoIdList.Add(i);
	}

	/// <summary>
	/// The next page; past the last one the tutorial is finished, kept in TutorialTable, and the panel closes.
	/// </summary>
	public void OnClick_NextButton() {
		if (currentIdx + 1 < tutoIdList.Count) {
			ShowTutorial(currentIdx + 1);
			return;
		}
		TutorialManager.instance.SetTutotialClear(tutoState);
		DBManager.SetTutorialState(TutorialManager.instance.tutorialStateDic);
		Debug.Log("[tutorial] " + tutoState + " finished");
		gameObject.SetActive(false);
	}

	public void ShowTutorial(int idx) {
		currentIdx = idx;
		for (int i = 0; i < tutorialContents.Length; i++)
			tutorialContents[i].SetActive(i == tutoIdList[idx]);
		for (int i = 0; i < indexList.Length; i++)
			indexList[i].color = i == idx ? Color.white : defaultColor;
		// For example, idx 1 of three pages shows "2/3".
		titleText.text = (idx + 1) + "/" + tutoIdList.Count;
	}

	IEnumerator CoDefaultTutorial() {
		return null;
	}

	public void FadeIn() {
		ShowTutorial(0);
	}

	public IEnumerator CoPlay() {
		yield return null;
	}

	public IEnumerator CoCloseTutorial() {
		yield return null;
	}
}
