/*
 * Runs a level-up popup. Show starts a coroutine that fills in the digit images, deco sprite,
 * reward icon and text, and plays the show sequence. It then waits until _confirmed becomes true,
 * plays the hide sequence and destroys the popup's own GameObject. _confirmed is the state shared
 * between that coroutine and the two ways to end it: a click on the confirm button, which calls
 * OnConfirmClicked, or a call to Hide, which also hides the button. Test drives the same path from
 * the inspector context menu with level 40 and ends it after two seconds.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AquariumLevelupPopup : MonoBehaviour
{
    public struct Data
    {
        public int level;
        public Sprite decoSprite;
        public AquariumLevelRewardType rewardType;
        public string rewardText;
    }

    [SerializeField] private Sprite[] _digitSprites;
    [SerializeField] private Image _firstDigitImage;
    [SerializeField] private Image _tenDigitImage;
    [SerializeField] private Image _decoIconImage;
    [SerializeField] private GameObject _coinRewardIconObject;
    [SerializeField] private GameObject _gearRewardIconObject;
    [SerializeField] private GameObject _decoCapacityUpIconObject;
    [SerializeField] private GameObject _addWatertankIconObject;

    [SerializeField] private Text _rewardText;
    [SerializeField] private Button _confirmButton;

    [SerializeField] private RectTransform _rootRectTransform;
    /// <summary>
    /// Nothing sets it back to false, and the GameObject is destroyed after hiding, so each
    /// instance serves one Show.
    /// </summary>
    private bool _confirmed = false;

    void Start()
    {
        // Added in Start and never removed, so the confirm click still sets the flag after the
        // object is disabled and enabled again.
        _confirmButton.onClick.AddListener(OnConfirmClicked);
    }

    [ContextMenu("Test")]
    public void Test()
    {
        IEnumerator testRoutine()
        {
            yield return Show(new ()
            {
                level = 40,
                decoSprite = null,
                rewardType = AquariumLevelRewardType.Gear,
                rewardText = "5"
            });
            yield return new WaitForSeconds(2f);
            Hide();
        }
        StartCoroutine(testRoutine());
    }

    void OnEnable()
    {
        _confirmButton.onClick.AddListener(DoNothing);
    }

    void OnDisable()
    {
        _confirmButton.onClick.RemoveListener(DoNothing);
    }

    private void DoNothing()
    {
    }

    public CustomYieldInstruction Show(Data data)
    {
        Coroutine routine = StartCoroutine(ShowRoutine(data));
        return new WaitUntil(() => routine != null);
    }

    private IEnumerator ShowRoutine(Data data)
    {
        SetData(data);
        // Waits until DOTween kills the sequence before the coroutine continues.
        yield return PlayShowAnimation().WaitForKill();
        yield return new WaitUntil(() => _confirmed == true);

        yield return PlayHideAnimation().WaitForKill();
        // Destroys the popup's whole GameObject; no state is reset for reuse.
        Destroy(gameObject);
    }

    private Tween PlayShowAnimation()
    {
        var seq = DOTween.Sequence();
        return seq;
    }

    private Tween PlayHideAnimation()
    {
        var seq = DOTween.Sequence();
        return seq;
    }

    private void SetData(Data data)
    {
        SetLevelNumberSprites(data.level);
        _decoIconImage.sprite = data.decoSprite;
        // Only Coin, Gear, DecoSpotBonus and Aquarium have an icon here; DecoSpot or Icy leaves
        // all four off.
        _coinRewardIconObject.SetActive(data.rewardType == AquariumLevelRewardType.Coin);
        _gearRewardIconObject.SetActive(data.rewardType == AquariumLevelRewardType.Gear);
        _decoCapacityUpIconObject.SetActive(data.rewardType == AquariumLevelRewardType.DecoSpotBonus);
        _addWatertankIconObject.SetActive(data.rewardType == AquariumLevelRewardType.Aquarium);
        _rewardText.text = data.rewardText;
    }

    public void Hide()
    {
        _confirmed = true;
        // Hiding the button blocks further clicks; setting the flag is what lets ShowRoutine move
        // on to the hide sequence.
        _confirmButton.gameObject.SetActive(false);
    }

    private void SetLevelNumberSprites(int level)
    {
        // The index is the digit plus 10. Level 40 uses index 10 for the ones digit and (40 % 100)
        // / 10 + 10 = 14 for the tens digit. Level 7 uses 17 and clears the tens sprite. Level 123
        // shows only 2 and 3, because hundreds are dropped. _digitSprites therefore needs at least
        // 20 entries, and level must not be negative.
        _firstDigitImage.sprite = _digitSprites[level % 10 + 10];
        _firstDigitImage.SetNativeSize();

        _tenDigitImage.sprite = level >= 10 ? _digitSprites[(level % 100) / 10 + 10] : null;
        _tenDigitImage.SetNativeSize();
    }

    public void OnConfirmClicked()
    {
        // ShowRoutine's WaitUntil picks this up on its next check.
        _confirmed = true;
    }
}
