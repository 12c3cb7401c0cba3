using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The manage popup's list of the aquarium's tanks; an index is a tank's place in the list.
/// </summary>
public class AquariumWatertankScrollPanel : MonoBehaviour
{
    private List<WaterTankSelectData> _datas => DataManager.DataContainer.aquariumData.GetWaterTankSelectData().ToList();

    public int SelectedIndex { get; private set; }

    public bool CanSelect(int index)
    {
        return index >= 0 && index < _datas.Count && _datas[index].open;
    }

    public int GetTankID(int index)
    {
        return _datas[index].tankID;
    }

    public int IndexToId(int index)
    {
        return index;
    }

    public void SelectCell(int index)
    {
        SelectedIndex = index;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }
}
