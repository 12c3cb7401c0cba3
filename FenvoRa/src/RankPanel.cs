using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RankPanel : MonoBehaviour
{
	private void Awake()
	{
		Init();
	}

	/// <summary>
	/// Nothing loaded yet: the list and the offline notes stay hidden until the server answers.
	/// </summary>
	public void Init()
	{
		isLoad = false;
		rankGroup.SetActive(false);
		offlineText.gameObject.SetActive(false);
		offlineText_my.gameObject.SetActive(false);
	}

	public void SetOnOpen(Action action)
	{
		_onOpen = action;
	}

	public void SetOnClose(Action action)
	{
		_onClose = action;
	}

	private void OnEnable()
	{
		_onOpen?.Invoke();
		APIConnecter.Instance.GetRank(SetRank);
	}

	private void OnDisable()
	{
		_onClose?.Invoke();
	}

	/// <summary>
	/// Fills the list with the top ranks (the player's own one highlighted); without an answer the
	/// offline notes show instead.
	/// </summary>
	private void SetRank(ServerState state, RankResultData data)
	{
		isLoad = true;
		bool online = state.code == ServerState.Success.code && data != null && data.topRank != null;
		rankGroup.SetActive(online);
		offlineText.gameObject.SetActive(!online);
		offlineText_my.gameObject.SetActive(!online);
		if (!online)
			return;

		for (int i = 0; i < rankList.Count; i++)
		{
			bool shown = i < data.topRank.Length;
			rankList[i].gameObject.SetActive(shown);
			if (shown)
				rankList[i].SetInfo(data.topRank[i], this, data.myRank != null && data.topRank[i].rank == data.myRank.rank);
		}
		DataManager.Instance.myRank = data.myRank;
		SetMyInfo(data.myRank);
	}

	private void SetMyInfo(RankData data)
	{
		if (data == null)
			return;
		rankText_my.text = data.rank.ToString();
		nameText_my.text = data.name;
		scoreText_my.text = StringUtill.GetScoreText(data.score);
		percentText_my.text = string.Format("{0:0.#}%", data.percent);
	}

	public RectTransform bodyRT;

	public Text titleText;

	public Text rankText;

	public Text nameText;

	public Text scoreText;

	public Image iconImage;

	public GameObject laurelObj;

	/// <summary>
	/// Fields ending in _my make up the player's own entry, kept apart from the shared rank, name
	/// and score fields above.
	/// </summary>
	public Text rankText_my;

	public Text nameText_my;

	public Text scoreText_my;

	public Text percentText_my;

	public GameObject rankGroup;

	public Text offlineText;

	public Text offlineText_my;

	public ScrollRect scrollRect;

	public List<UIItem_Rank> rankList;

	public bool isLoad;

	private Action _onOpen;

	private Action _onClose;

	/// <summary>
	/// Each element has a default and a highlight colour, kept as matching pairs set in the
	/// Inspector.
	/// </summary>
	[Header("COLOR")]
	public Color bgColor_default;

	public Color bgColor_highlight;

	public Color textColor_default;

	public Color textColor_highlight;

	public Color iconColor_default;

	public Color iconColor_highlight;

	/// <summary>
	/// The ranking's kind: 2 is the chapter ranking, whose laurels go down to rank 20.
	/// </summary>
	public int rankChapterType;
}
