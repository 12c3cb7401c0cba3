using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RankPanel : MonoBehaviour
{
	private void Awake()
	{
	}

	public void Init()
	{
	}

	public void SetOnOpen(Action action)
	{
	}

	public void SetOnClose(Action action)
	{
	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	private void SetRank(ServerState state, RankResultData data)
	{
	}

	private void SetMyInfo(RankData data)
	{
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
}
