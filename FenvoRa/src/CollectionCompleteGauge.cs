/*
 * Shows collection completion as a tinted fill with a percentage, an optional gear reward and a
 * lock overlay. The setters return this so calls can be chained, and GiveCompleteGift hands a
 * stage id to CollectionManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectionCompleteGauge : MonoBehaviour
{
    [SerializeField] Image _fillImage;
    [SerializeField] Text _percentageText;
    [SerializeField] GameObject _gearRewardGroupObject;
    [SerializeField] Text _gearRewardAmountText;
    [SerializeField] GameObject _lockGroupObject;
    
    readonly Color FILL_PROGRESS_COLOR = new Color(0.98f, 0.78f, 0.1f);
    readonly Color FILL_COMPLETE_COLOR = new Color(0.34f, 0.87f, 0.32f);

    public Vector3 GetGearPosition()
    {
        return _gearRewardGroupObject.transform.position;
    }
    
    public CollectionCompleteGauge SetFill(float progress)
    {
        var fillImage = _fillImage;
        var percentageText = _percentageText;
        fillImage.fillAmount = progress;
        // Example: progress 0.5 blends the fill halfway between the two colours and shows "50%";
        // the text switches to the complete colour only at 1 or above.
        fillImage.color = Color.Lerp(FILL_PROGRESS_COLOR, FILL_COMPLETE_COLOR, progress);
        percentageText.text = $"{(progress * 100f):0}%";
        percentageText.color = progress < 1f ? FILL_PROGRESS_COLOR : FILL_COMPLETE_COLOR;

        return this;
    }

    public CollectionCompleteGauge SetGearReward(bool on, float rewardAmount = 0f)
    {
        _gearRewardGroupObject.SetActive(on);
        // The amount text is written even when the group is hidden, and defaults to 0.
        _gearRewardAmountText.text = $"{rewardAmount}";

        return this;
    }


    public CollectionCompleteGauge SetLock(bool locked)
    {
        _lockGroupObject.SetActive(locked);

        return this;
    }

    public void RefreshCellsVisibility(bool visible)
    {
        // Toggles the whole gauge object, not individual cells.
        gameObject.SetActive(visible);
    }

    /// <summary>
    /// Gives the current stage group's reward (refused when incomplete or already taken).
    /// </summary>
    public void GiveCompleteGift()
    {
        // The stage group is taken from the first entry of UIManager_Collection's fishes.
        CollectionManager.instance.GiveGroupReward(UIManager_Collection.instance.fishes[0].stageId);
    }
}
