using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The stage list of the collection: a line per stage with its completion rate.
/// </summary>
public class CollectionStageListPanel : MonoBehaviour
{
	public Text[] stampTexts;

	public void SetStampData(List<CollectionStageSelectCellData> list)
	{
		for (int i = 0; i < stampTexts.Length; i++)
		{
			stampTexts[i].gameObject.SetActive(i < list.Count);
			if (i < list.Count)
				stampTexts[i].text = $"{list[i].Data.stageName} {ChapterDataManager.GetCollectionRate(list[i].Data.id) * 100f:0}%";
		}
	}

	public void RefreshCellsVisibility(bool visible)
	{
		gameObject.SetActive(visible);
	}
}
