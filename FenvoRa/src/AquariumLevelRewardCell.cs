/*
 * Shows one row of a level-reward list. Set or SetData writes the level label and reward text, and
 * turns on the single reward icon that matches the type. SetAcquired or SetActiveDimmedPanel then
 * switches the texts, background, star and that icon between two colour sets. SetAcquired finds
 * the icon through the type stored by the last Set, so Set should run first; before any Set, the
 * gear icon is the one tinted.
 */
using UnityEngine;
using UnityEngine.UI;

public class AquariumLevelRewardCell : MonoBehaviour
{
    [SerializeField] private Text _levelText;
    [SerializeField] private Text _rewardText;
    [SerializeField] private Image _backgroundImage;
    [SerializeField] private Image _starImage;
    [SerializeField] private Image _gearIcon;
    [SerializeField] private Image _coinIcon;
    [SerializeField] private Image _decoIcon;
    [SerializeField] private Image _decoPlusIcon;
    [SerializeField] private Image _aquariumIcon;
    [SerializeField] private Image _icyIcon;
    [SerializeField] private Image _additionalImage;

    private static readonly Color NOT_ACQUIRED_TEXT_COLOR = new Color(218f / 255f, 212f / 255f, 242f / 255f);
    private static readonly Color ACQUIRED_TEXT_COLOR = new Color(78f / 255f, 50f / 255f, 209f / 255f);
    private static readonly Color NOT_ACQUIRED_BACKGROUND_COLOR = new Color(212f / 255f, 205 / 255f, 235f / 255f);
    private static readonly Color ACQUIRED_BACKGROUND_COLOR = new Color(157f / 255f, 129f / 255f, 1f);
    private static readonly Color NOT_ACQUIRED_STAR_COLOR = Color.gray;
    private static readonly Color ACQUIRED_STAR_COLOR = Color.white;

    public int BindedLevel { get; private set; }

    /// <summary>
    /// Starts as Gear, which is also the fallback branch in GetRewardTypeImage, so any type not
    /// listed there tints the gear icon.
    /// </summary>
    private AquariumLevelRewardType _currRewardType = AquariumLevelRewardType.Gear;

    public void Set(int level, string rewardText, AquariumLevelRewardType rewardType)
    {
        BindedLevel = level;
        // For level 12 the label reads "LV 12".
        _levelText.text = $"LV {level}";
        _rewardText.text = rewardText;
        _currRewardType = rewardType;
        // At most one of these six icons ends up active; a rewardType outside the six listed
        // values hides all of them.
        _gearIcon.gameObject.SetActive(rewardType == AquariumLevelRewardType.Gear);
        _coinIcon.gameObject.SetActive(rewardType == AquariumLevelRewardType.Coin);
        _decoIcon.gameObject.SetActive(rewardType == AquariumLevelRewardType.DecoSpot);
        _decoPlusIcon.gameObject.SetActive(rewardType == AquariumLevelRewardType.DecoSpotBonus);
        _aquariumIcon.gameObject.SetActive(rewardType == AquariumLevelRewardType.Aquarium);
        _icyIcon.gameObject.SetActive(rewardType == AquariumLevelRewardType.Icy);
    }

    public void SetAcquired(bool acquired)
    {
        _levelText.color = acquired ? ACQUIRED_TEXT_COLOR : NOT_ACQUIRED_TEXT_COLOR;
        _rewardText.color = acquired ? ACQUIRED_TEXT_COLOR : NOT_ACQUIRED_TEXT_COLOR;
        _backgroundImage.color = acquired ? ACQUIRED_BACKGROUND_COLOR : NOT_ACQUIRED_BACKGROUND_COLOR;
        _starImage.color = acquired ? ACQUIRED_STAR_COLOR : NOT_ACQUIRED_STAR_COLOR;
        // Uses the type saved by the last Set, so the tinted icon matches the one Set made
        // visible.
        GetRewardTypeImage().color = acquired ? Color.white : Color.gray;
    }

    private Image GetRewardTypeImage()
    {
        return _currRewardType switch
        {
            AquariumLevelRewardType.Coin => _coinIcon,
            AquariumLevelRewardType.DecoSpot => _decoIcon,
            AquariumLevelRewardType.DecoSpotBonus => _decoPlusIcon,
            AquariumLevelRewardType.Aquarium => _aquariumIcon,
            AquariumLevelRewardType.Icy => _icyIcon,
            _ => _gearIcon,
        };
    }

    /// <summary>
    /// Lowercase alias that returns BindedLevel and cannot set it.
    /// </summary>
    public int level => BindedLevel;

    public void SetData(LevelRewardData data, int level)
    {
        // Forwards to Set with the data's text and type; colours stay as they were until
        // SetAcquired runs.
        Set(level, data.rewardText, data.rewardType);
    }

    /// <summary>
    /// A dimmed cell is a level whose reward was given.
    /// </summary>
    public void SetActiveDimmedPanel(bool value)
    {
        // Passing true applies the acquired colours, passing false the not-acquired ones.
        SetAcquired(value);
    }
}
