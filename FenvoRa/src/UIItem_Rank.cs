/*
 * Fills one leaderboard row from a RankData entry, highlighting the player's own row and adding a
 * laurel to top ranks.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIItem_Rank : MonoBehaviour
{
	public Image iconImage;
	public GameObject laurelObj;
	public Text rankText;
	public Text nameText;
	public Text scoreText;
	public Image backgroundImage;
	bool bInit = false;

	void Init()
	{
		if (bInit)
			return;

		bInit = true;
	}

	public void SetInfo(RankData data, RankPanel utill, bool myRank = false)
	{
		Init();

		nameText.text = data.name;
		rankText.text = data.rank.ToString();
		scoreText.text = StringUtill.GetScoreText((long)data.score);
		backgroundImage.gameObject.SetActive(myRank);
		// The laurel cutoff depends on the panel: rank 20 or better when rankChapterType is 2,
		// otherwise rank 5 or better; e.g. rank 7 with type 1 hides it.
		laurelObj.SetActive(data.rank <= (utill.rankChapterType == 2 ? 20 : 5));
	}
}
