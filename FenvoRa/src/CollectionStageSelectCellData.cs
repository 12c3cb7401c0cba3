/*
 * Snapshot of one stage cell in a snapping scroll view, with island images, progress, rewards,
 * lock and red-dot flags, and a click callback taking an int.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public struct CollectionStageSelectCellData : ScrollSnapCell
{
    public int id;
    public Sprite islandSprite;
    public float progress;
    public int gearReward;
    public bool locked;
    public bool showRedDot;
    public float imageYPos;
    public float imageWidth;
    public StageData Data;
    /// <summary>
    /// Copying this struct copies the delegate and object references too, so copies share the same
    /// StageData and callback.
    /// </summary>
    public System.Action<int> OnClick;
    public KingSizeInfo kingSizeInfo;
    public float completeInfo;
    public Sprite islandImage;
}
