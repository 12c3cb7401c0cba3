using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Tutorial popup that steps through illustrated how-to pages, with index markers showing the
/// current page.
/// </summary>
public class TutorialPanel : MonoBehaviour {
	[Header("Popup")]	public RectTransform popupRT;
	public AnimationCurve customCurve;
	/// <summary>
	/// Expected to line up one-to-one with the pages in tutorialContents.
	/// </summary>
	public Image[] indexList;
	public GameObject[] tutorialContents;
	int currentIdx;

	public Text titleText;
	public Text descText;

	public Image buttonImage;

	E.TutorialState tutoState;
	/// <summary>
	/// Ids of tutorials queued to show.
	/// </summary>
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
	}

	public void StartTutorial(E.TutorialState tutoType) {
	}

	void AddTutoList(E.TutorialState tutoType) {
	}

	public void OnClick_NextButton() {
	}

	public void ShowTutorial(int idx) {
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
