/*
 * Runs a swipeable stack of letter cards: Init builds one card per stored mail plus three blank
 * cards, and SetAllMail shows a three-card window starting at currentShowMailIndex. Pointer down
 * and up set isPress and targetAlpha, and Update eases currentAlpha toward that target each frame,
 * feeding it to MoveMail and to the panel's own rotation and position. Once currentAlpha is -20 or
 * lower and the target is back at 0, Update calls NextPage. NextPage advances the window,
 * refreshes the empty message and marks the new top letter read in PlayerPrefs. Update does
 * nothing while UIMain.isTutorial is set.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIMailPanel : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	#region 私有字段

	/// <summary>
	/// Letter data in the same order as the first cards of mailList; the three trailing blank cards
	/// have no entry here.
	/// </summary>
	private List<Mail.Info> mailInfoList;
	public List<Mail> mailList;

	/// <summary>
	/// Index of the top card in mailList; the visible window is this index through index + 2.
	/// </summary>
	private int currentShowMailIndex;

	/// <summary>
	/// Pose tables indexed by (int)Mail.MailState; Init fills slots 0 to 5 (colors 0 to 2 only),
	/// and the rest keep default values.
	/// </summary>
	private Vector2[] mailPositions;
	private Vector3[] mailRotations;
	private Vector3[] mailScales;
	private Color[] mailColors;

	/// <summary>
	/// Chooses the case in MoveMail; it starts at 3 and drops by one on each NextPage.
	/// </summary>
	private int activeMailCount = 3;
	public RectTransform myRectTransform;
	public AnimationCurve customCurve;

	private Vector2 touchPos;

	/// <summary>
	/// targetAlpha is 0 at rest or -500 when swung aside; currentAlpha eases toward it and is the
	/// drag value given to MoveMail.
	/// </summary>
	private float targetAlpha;
	private float currentAlpha;

	public bool isPress { get; private set; }

	public Text emptyText;

	public CanvasGroup mailTutorialGroup;
	public GameObject mailTutorialObj;
	public Animator cursorAnimation;

	public Dictionary<string, Sprite> mailSpriteSheet;

	private float tutoTime;
	private bool isNext;
	#endregion

	#region 公共方法

	public void Init()
	{
		currentShowMailIndex = 0;

		
		mailPositions = new Vector2[100];

		mailPositions[0] = new Vector2(0, 0);
		mailPositions[1] = new Vector2(4, -47);
		mailPositions[2] = new Vector2(8, -94);

		mailPositions[3] = new Vector2(-200, 0);
		mailPositions[4] = new Vector2(4, -45);
		mailPositions[5] = new Vector2(8, -90);

		mailRotations = new Vector3[100];

		mailRotations[0] = new Vector3(0, 0, -4);
		mailRotations[1] = new Vector3(0, 0, 5);
		mailRotations[2] = new Vector3(0, 0, -3);

		mailRotations[3] = new Vector3(0, 0, -24);
		mailRotations[4] = new Vector3(0, 0, 5);
		mailRotations[5] = new Vector3(0, 0, -3);

		mailScales = new Vector3[100];
		mailScales[0] = new Vector3(1.007f, 1, 1);
		mailScales[1] = new Vector3(0.9421f, 0.9674f, 0.9928f);
		mailScales[2] = new Vector3(0.8444f, 0.881f, 0.9047f);

		mailScales[3] = new Vector3(0.78f, 0.7844f, 0.82f);
		mailScales[4] = new Vector3(0.9532f, 0.9705f, 0.9937f);
		mailScales[5] = new Vector3(0.8478f, 0.8826f, 0.9048f);


		mailColors = new Color[100];

		mailColors[0] = new Color(1, 1, 1, 1f);
		mailColors[1] = new Color(1, 1, 1, 0.75f);
		mailColors[2] = new Color(1, 1, 1, 0.5f);

		mailList = new List<Mail>();
		// Removes cards left from an earlier Init, keeping the prefab, so a second Init does not
		// stack duplicates.
		foreach (Mail mail in myRectTransform.GetComponentsInChildren<Mail>())
			if (mail != mailPrefab)
				Destroy(mail.gameObject);
		mailInfoList = DataManager.GetMailList();
		foreach (Mail.Info info in mailInfoList)
		{
			Mail mail = Instantiate(mailPrefab, myRectTransform);
			mail.SetMail(this, info);
			mailList.Add(mail);
		}
		// Three blank papers lie under the letters: the stack always shows three cards.
		for (int i = 0; i < 3; i++)
			mailList.Add(Instantiate(mailPrefab, myRectTransform));

		currentShowMailIndex = 0;
		activeMailCount = 3;


		SetAllMail();
		SetMailCount();
		MarkRead();

		targetAlpha = 0;
		currentAlpha = 0;
		isPress = false;
	}

	private void SetMailCount()
	{
		// Counts real letters left from the top card; e.g. 2 letters give 5 cards, and at index 2
		// the count is 0, so the empty message shows.
		int count = mailList.Count - 3 - currentShowMailIndex;

		emptyText.text = LocalizationManager.GetText("Mail.NomoreMail");

		if (count <= 0)
		{
			emptyText.gameObject.SetActive(true);
		}
		else
		{
			emptyText.gameObject.SetActive(false);
		}
	}

	private void SetAllMail()
	{
		// Walking backwards makes the lowest visible index the last sibling, so the top card draws
		// in front; at index 0 the order is 2, 1, 0.
		for (int i = mailList.Count - 1; i >= 0; i--)
		{
			if (i < currentShowMailIndex || i > currentShowMailIndex + 2)
			{
				mailList[i].gameObject.SetActive(false);
				continue;
			}

			mailList[i].gameObject.SetActive(true);

			mailList[i].gameObject.transform.SetAsLastSibling();

			// Cards in the Begin state tween from the End pose to the Normal pose over 0.1 s; all
			// others snap to Normal, and DOKill stops any running tween.
			if (mailList[i].mailStateType == Mail.MailState.Begin)
			{
				mailList[i].rectTransform.anchoredPosition = mailPositions[(int)Mail.MailState.End];
				mailList[i].rectTransform.DOAnchorPos(mailPositions[(int)Mail.MailState.Normal], 0.1f).SetEase(customCurve);

				mailList[i].rectTransform.localEulerAngles = mailRotations[(int)Mail.MailState.End];
				mailList[i].rectTransform.DORotate(mailRotations[(int)Mail.MailState.Normal], 0.1f).SetEase(customCurve);

				mailList[i].rectTransform.localScale = mailScales[(int)Mail.MailState.End];
				mailList[i].rectTransform.DOScale(mailScales[(int)Mail.MailState.Normal], 0.1f).SetEase(customCurve);

			}
			else
			{
				mailList[i].rectTransform.anchoredPosition = mailPositions[(int)Mail.MailState.Normal];
				mailList[i].rectTransform.DOKill();

				mailList[i].rectTransform.localEulerAngles = mailRotations[(int)Mail.MailState.Normal];
				mailList[i].rectTransform.DOKill();

				mailList[i].rectTransform.localScale = mailScales[(int)Mail.MailState.Normal];
				mailList[i].rectTransform.DOKill();
			}
		}
	}

	private void NextPage()
    {
		// Stops when no card lies past the window; with 5 cards, index 2 returns here, so the last
		// three cards stay on screen.
		if (currentShowMailIndex + 3 >= mailList.Count)
			return;

		activeMailCount--;

		currentShowMailIndex++;

		SetMailCount();
		SetAllMail();
		MarkRead();
	}

	public void Hide()
	{
		PopupManager.Close(PanelID.UIMail);
	}

	public void MoveMail(float alpha)
	{
		// Reloads the letter list only when general data exists and the list is still null or
		// empty.
		if (DataManager.generalData.Count > 0)
		{
			if (mailInfoList == null || mailInfoList.Count == 0)
			{
				mailInfoList = DataManager.GetMailList();
			}
		}

		// Drag values are zero or negative, so a positive value is clamped to 0.
		if (alpha > 0)
			alpha = 0;

		switch (activeMailCount)
		{
			case 3:
				mailList[currentShowMailIndex].rectTransform.anchoredPosition = Vector2.Lerp(mailPositions[(int)Mail.MailState.Normal], mailPositions[(int)Mail.MailState.Move], alpha);
				// The next card grows more opaque as the drag goes negative; alpha -25 gives 1.5,
				// and 0 gives 1.
				mailList[currentShowMailIndex + 1].transform.GetChild(0).GetComponent<CanvasGroup>().alpha = 1 - alpha / 50;
				mailList[currentShowMailIndex].transform.localEulerAngles = Vector3.Lerp(mailRotations[(int)Mail.MailState.Normal], mailRotations[(int)Mail.MailState.Move], alpha);
				break;
			case 2:
				mailList[currentShowMailIndex].rectTransform.anchoredPosition = Vector2.Lerp(mailPositions[(int)Mail.MailState.Normal], mailPositions[(int)Mail.MailState.Move], alpha) + new Vector2(0, 0);

				mailList[currentShowMailIndex + 1].rectTransform.anchoredPosition = Vector2.Lerp(new Vector2(0, mailPositions[(int)Mail.MailState.Normal].y), new Vector2(0, mailPositions[(int)Mail.MailState.Move].y), alpha);
				mailList[currentShowMailIndex + 1].transform.GetChild(0).GetComponent<CanvasGroup>().alpha = 1 - alpha / 50 + 0.75f;

				mailList[currentShowMailIndex + 2].transform.GetChild(0).GetComponent<CanvasGroup>().alpha = 1 - alpha / 50;

				mailList[currentShowMailIndex + 1].transform.localScale = Vector3.Lerp(mailScales[(int)Mail.MailState.Normal], mailScales[(int)Mail.MailState.Move], alpha);
				break;
			case 1:
				mailList[currentShowMailIndex + 2].rectTransform.anchoredPosition = Vector2.Lerp(new Vector2(0, mailPositions[(int)Mail.MailState.Normal].y), new Vector2(0, mailPositions[(int)Mail.MailState.Move].y), alpha);
				mailList[currentShowMailIndex + 2].transform.GetChild(0).GetComponent<CanvasGroup>().alpha = 1 - alpha / 50 + 0.5f;

				mailList[currentShowMailIndex + 1].transform.localScale = Vector3.Lerp(mailScales[(int)Mail.MailState.Normal], mailScales[(int)Mail.MailState.Move], alpha);
				break;
		}

		// Negating the non-positive drag gives Lerp a positive t, so the top card turns from
		// rotation slot 0 toward slot 3; Lerp clamps t, so from alpha -1 on it holds slot 3.
		mailList[currentShowMailIndex].rectTransform.localEulerAngles = Vector3.Lerp(mailRotations[0], mailRotations[3], -alpha);
	}


	public void OnPointerDown(PointerEventData pointerInfo)
	{
		touchPos = pointerInfo.position;
		isPress = true;
	}

	public void OnPointerUp(PointerEventData pointerInfo)
	{
		isPress = false;
		// Releasing with the drag value above -20 snaps back; otherwise the panel swings aside.
		if (DropUIMail.mailValueX > -20)
			targetAlpha = 0;
		else
			targetAlpha = -500;
	}

	void Update()
	{
		if (UIMain.isTutorial)
			return;

		// Fewer than four cards means only the blank cards exist, so the panel is kept swung
		// aside.
		if (mailList.Count < 4)
		{
			targetAlpha = -500;
			isPress = false;
		}

		// At 60 frames per second the factor is about 0.33, closing a third of the gap each frame.
		currentAlpha = Mathf.Lerp(currentAlpha, targetAlpha, Time.deltaTime * 20);

		// Snapping back to zero also hides the first child of the panel; a return from -20 or
		// below is left to the NextPage branch further down.
		if (targetAlpha == 0 && Mathf.Abs(currentAlpha) > 1 && currentAlpha > -20)
		{
			currentAlpha = 0;

			myRectTransform.GetChild(0).gameObject.SetActive(false);
		}


		MoveMail(currentAlpha);

		if (currentAlpha > -20 && currentAlpha != 0)
		{
			// Both pose and offset scale with currentAlpha / 500; e.g. -10 gives a rotation of 1.8
			// and an offset of -0.02 times the first vector added to the rest position.
			myRectTransform.localEulerAngles = new Vector3(0, 0, -90 * (currentAlpha / 500));
			myRectTransform.localPosition = new Vector3(-959 + 982.8453f + 47, 547 - 539.1792f - 110.63f, 0) * (currentAlpha / 500) + new Vector3(959 - 547 - 47 + 110.63f, 547 - 539.1792f - 110.63f, 0);
		}
		else if (currentAlpha <= -20 && targetAlpha == 0)
		{
			currentAlpha = 0;

			NextPage();
		}
		else if (targetAlpha == -500 && Mathf.Abs(currentAlpha) > 10)
		{
			myRectTransform.localEulerAngles = new Vector3(0, 0, -90);
			myRectTransform.localPosition = new Vector3(-959 + 982.8453f + 47, 547 - 539.1792f - 110.63f, 0);

		}
		else if (currentAlpha == 0)
		{
			myRectTransform.localPosition = new Vector3(959 - 547 - 47 + 110.63f, 547 - 539.1792f - 110.63f, 0);
		}

		if (isNext)
		{
			tutoTime += Time.deltaTime;
			if (!mailTutorialObj.activeSelf)
				mailTutorialObj.SetActive(true);

			// The hint fades out when no next page exists, otherwise fades in; after 5 s it is
			// forced visible, and after 10 s it closes.
			if (currentShowMailIndex + 3 >= mailList.Count)
				mailTutorialGroup.alpha = Mathf.Lerp(mailTutorialGroup.alpha, 0, Time.deltaTime * 3);
			else
				mailTutorialGroup.alpha = Mathf.Lerp(mailTutorialGroup.alpha, 1, Time.deltaTime * 3);

			if (tutoTime > 5)
				mailTutorialGroup.alpha = 1;

			if (tutoTime > 10)
			{
				HideTutorial();
			}
		}
	}

	private void ShowTutorial()
	{
		// The cursor animation is frozen while the hint is shown and resumes in HideTutorial.
		cursorAnimation.speed = 0;
		mailTutorialObj.SetActive(true);
		mailTutorialGroup.alpha = 0;
		tutoTime = 0;
		isNext = true;
	}

	private void HideTutorial()
	{
		cursorAnimation.speed = 1;
		isNext = false;
		// Passes a callback that hides the hint object to DataManager.RecordOnlyOnce under the key
		// "Mail".
		DataManager.RecordOnlyOnce("Mail", (x) => { mailTutorialObj.SetActive(false); });
	}

	void OnValidate()
	{
		myRectTransform = GetComponent<RectTransform>();
	}

	public Sprite GetSprite(string name)
	{
		return mailAtlas.GetSprite(name);
	}
	#endregion

	public UnityEngine.U2D.SpriteAtlas mailAtlas;

	/// <summary>
	/// The card the letters are made from.
	/// </summary>
	public Mail mailPrefab;

	/// <summary>
	/// Whether the letter was opened (it was the top card once).
	/// </summary>
	public static bool IsRead(int dataKey)
	{
		// A stored 1 under "MailRead_" plus the key means read; a missing key reads as 0, so
		// unread.
		return PlayerPrefs.GetInt("MailRead_" + dataKey, 0) == 1;
	}

	/// <summary>
	/// The letter on top is open: it counts as read.
	/// </summary>
	private void MarkRead()
	{
		// Blank cards past the real letters have no data, so they are never marked.
		if (currentShowMailIndex < mailInfoList.Count)
			PlayerPrefs.SetInt("MailRead_" + mailInfoList[currentShowMailIndex].dataKey, 1);
	}
}
