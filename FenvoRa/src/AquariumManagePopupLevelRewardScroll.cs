/*
 * Fills the scroll content with one reward cell per LevelRewardTable entry, numbering levels from
 * 1. It then dims the cells whose level has been reached. The cells exist only after Start, so the
 * ?. in SetRewardedLevel turns an earlier call into a no-op.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AquariumManagePopupLevelRewardScroll : MonoBehaviour
{
	[SerializeField]
	private GameObject _prefab;

	[SerializeField]
	private ScrollRect _scrollRect;

	private List<AquariumLevelRewardCell> _cells;

	private bool _inited;

	private void Init()
	{
		_cells = new List<AquariumLevelRewardCell>();
		LevelRewardData[] rewardDatas = Singleton<LevelRewardTable>.Instance.LevelRewardDataList;
		for (int i = 0; i < rewardDatas.Length; i++)
		{
			AquariumLevelRewardCell cell = Object.Instantiate(_prefab, _scrollRect.content).GetComponent<AquariumLevelRewardCell>();
			cell.SetData(rewardDatas[i], i + 1);
			_cells.Add(cell);
		}
		_inited = true;
	}

	/// <summary>
	/// Builds the cells once and dims them for the aquarium's level; SetRewardedLevel before this
	/// has no cells to dim.
	/// </summary>
	private void Start()
	{
		if (_inited)
		{
			return;
		}
		Init();
		SetRewardedLevel(DataManager.DataContainer.aquariumData.tankLevel);
		InitializeThingsRelatedWithScenario.Instance.OnAquariumLevelRewardScrollInited();
	}

	public void SetRewardedLevel(int rewardedLevel)
	{
		_cells?.ForEach(delegate(AquariumLevelRewardCell x)
		{
			// Up to level 4 a cell is dimmed once its level is reached, so 2 dims levels 1 and 2;
			// above 4, every cell is dimmed.
			if (rewardedLevel <= 4)
			{
				x.SetActiveDimmedPanel(rewardedLevel >= x.level);
			}
			else
			{
				x.SetActiveDimmedPanel(true);
			}
		});
	}
}
