using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The shop's scroll list of tank backgrounds; clicking one passes its id.
/// </summary>
public class AquariumShopBgScroll : MonoBehaviour
{
	public System.Action<int> onClick;
	private List<int> _bgIds = new List<int>();
	private int _selectedIndex;

	public void Set(List<AquariumShopBgData> datas)
	{
		_bgIds = datas.ConvertAll(x => x.bgId);
	}

	public void Select(int bgID)
	{
		_selectedIndex = _bgIds.IndexOf(bgID);
	}

	public void OnClickCell(int index)
	{
		Select(_bgIds[index]);
		onClick?.Invoke(_bgIds[index]);
	}
}
