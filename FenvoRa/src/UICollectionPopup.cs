using UnityEngine;

public class UICollectionPopup : MonoBehaviour
{
	public static UICollectionPopup instance { get; private set; }

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// The reward of the stage group the collection shows; refused when incomplete or taken.
	/// </summary>
	public void OnClick_KingsizeRewardCommon()
	{
		UIManager_Collection.instance.scrollSnap.spotCell.TestCheck();
	}
}
