/*
 * Shows a stage's wave list. Show fills one cell per wave from the StageManager stage data, loads
 * a numbered background into a container and plays an entry slide, and Hide takes the cells and
 * background down again. Two WaveInfoTab tabs switch between the normal and deep-sea waves.
 * OnClickIndexButton slides the panel out and back, and 0.9 s later ChangeDeepSeaMode recolors the
 * cells, stores the mode in WaveManager.DeepSea and calls Show again for the same stage. The state
 * these paths share is _currentStageId, _deepSea and the _outNow/_animNow flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Random = UnityEngine.Random;

public partial class WaveInfoPanel : MonoBehaviour
{
    [SerializeField]
    private RectTransform _uiBackgroundMaskRectTransform;
    [SerializeField]
    private Transform _backgroundContainerTransform;
    [SerializeField]
    private RectMask2D _backgroundScrollRectMask;
    [SerializeField]
    private RectTransform _leftBarImageRectTrasform;
    [SerializeField]
    private ContentSizeFitter _contentSizeFitter;
    [SerializeField]
    private List<CellWaveInfo> _cells;
    [SerializeField]
    private GameObject _bodyRootObject;
    [SerializeField]
    private WaveInfoTab _normalTab;
    [SerializeField]
    private WaveInfoTab _deepSeaTab;
    [SerializeField]
    private Material _blurMaterial;
    [SerializeField]
    private RectTransform _scrollRectTrasform;
    [SerializeField]
    private ScrollRect _scrollRect;
    [SerializeField]
    private List<Image> _sideBarImages;
    [SerializeField]
    private Image _bodyBackBlackPanelImage;
    
    private GameObject _currentBackground;
    private RectTransform _rectTransform;
    private const float WIDTH = 1185f;
    private static readonly Color NORMAL_SEA_SIDEBAR_COLOR = Color.white.AlphaOverrideCopy(150);
    private static readonly Color DEEP_SEA_SIDEBAR_COLOR = Color.white.AlphaOverrideCopy(80);
    /// <summary>
    /// Gray shades for cells that are not activated, keyed by the cell's ActivatedColorId; an id
    /// outside 1 to 4 makes the lookup in ChangeDeepSeaMode throw KeyNotFoundException.
    /// </summary>
    private static readonly Dictionary<int, Color> NOT_ACTIVATED_COLOR_DICTIONARY = new Dictionary<int, Color>()
    {
        {
            1, "C4C4C4".ToColor()
        },
        {
            2, "A6A6A6".ToColor()
        },
        {
            3, "8F8F8F".ToColor()
        },
        {
            4, "585858".ToColor()
        },
    };
    /// <summary>
    /// OnClickIndexButton starts a mode switch only while both flags are false.
    /// </summary>
    private bool _outNow;
    private bool _animNow;
    private bool _deepSea;
    /// <summary>
    /// -1 is set by ShowButton and makes Hide return at once, so the first Show after ShowButton
    /// skips the teardown.
    /// </summary>
    private int _currentStageId;
    /// <summary>
    /// Stage id that the "Test" context menu passes to Show.
    /// </summary>
    public int testStage;
    public void ShowButton(float delay, bool includeDeepSea)
    {
        Hide();
        // Each tab call kills that tab's running tweens first, so a new ShowButton cancels any tab
        // animation still playing.
        _normalTab.Show(0, delay);
        if (!delay.Equals(0))
        {
            // The deep-sea tab starts 0.025 s earlier, e.g. a delay of 0.3 gives it 0.275; a zero
            // delay is left as it is.
            delay -= 0.025f;
        }
        _deepSeaTab.Show(0, delay);
        if (!includeDeepSea)
        {
            // Hide kills the delayed punch just queued by Show, so the deep-sea tab never appears.
            _deepSeaTab.Hide(0, 0);
        }
        _currentStageId = -1;
    }

    public void HideButtonAndDisable()
    {
        // The object is deactivated only when the normal tab's 0.3 s punch completes, and the
        // returned tween is what makes that possible.
        _normalTab.Hide(0, 0).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
        _deepSeaTab.Hide(0, 0);
    }
    
    public void Show(int stageID, bool deepSea, bool showAnimation = true)
    {
        Hide();
        _deepSea = deepSea;
        _bodyRootObject.SetActive(true);
        
        var stageData = StageManager.GetStageData(stageID);

        // An uncompleted stage gets the up-and-back bounce and a completed one gets the slide in
        // from below; with showAnimation false the panel stays where it is.
        if (showAnimation)
        {
            if (!ChapterDataManager.IsCompletedStage(stageID))
                PlayDisappearAnimation();
            else
            {
                PlayAppearAnimation();
            }
        }
        
        for (int i = 0; i < _cells.Count; i++)
        {
            var waveIndex = i;
            var cell = _cells[i];
            // Cells beyond the stage's wave count stay hidden, e.g. 5 cells and 3 waves show cells
            // 0 to 2.
            if (stageData.wavesFishId.Count <= i)
            {
                cell.gameObject.SetActive(false);
                continue;
            }
            cell.gameObject.SetActive(true);

            var setting =stageData.GetWave(_deepSea, waveIndex);
            cell.SetCell(setting);
        }

        if (_rectTransform == null)
            _rectTransform = GetComponent<RectTransform>();

        // The layout is only marked here and rebuilt later by the UI system, so sizes read in this
        // method are not yet final.
        LayoutRebuilder.MarkLayoutForRebuild(_rectTransform);
        
        _backgroundScrollRectMask.enabled = true;
        _contentSizeFitter.enabled = true;

        // One star per wave plus one for a non-empty boss, e.g. 2 waves and a boss give 3.
        int finalStarCount = stageData.wavesFishId.Count;
        if (stageData.boss != null && stageData.boss.Length > 0)
            finalStarCount++;

        // With a recorded combo or a cleared mid-boss and fewer than 4 stars, vertical scrolling
        // is blocked for 0.075 s, after which scrolling comes back and the content size fitter is
        // turned off, which keeps the size it had reached.
        if ((ChapterDataManager.GetStageMaxCombo(stageID) > 0
             || (stageData.hasMidBoss && ChapterDataManager.GetStageIsBossClear(stageData.id)))
            && finalStarCount < 4)
        {
            _scrollRect.vertical = false;
            this.DelayedCall(0.075f, () =>
            {
                _scrollRect.vertical = true;
                _contentSizeFitter.enabled = false;
            });
        }
        
        SetBackground(stageData.land);
        _currentStageId = stageID;
    }

    public void Hide()
    {
        // After ShowButton there is nothing to tear down.
        if (_currentStageId == -1) return;
        _currentBackground = null;
        var childCount = _backgroundContainerTransform.childCount;

        // Destroy is deferred until after the current frame's update, so the child count and
        // indices stay valid throughout the loop.
        for (int i = 0; i < childCount; i++)
        {
            GameObject.Destroy(_backgroundContainerTransform.GetChild(i).gameObject);
        }
        
        _bodyRootObject.SetActive(false);

        foreach (var item in _cells)
        {
            item.gameObject.SetActive(false);
        }
    }

    private void PlayAppearAnimation()
    {
        // Local position is captured before the shift so the tween returns the panel to where it
        // was.
        var dependPosition = this.transform;
        var position = dependPosition.localPosition;
        var targetColor = _bodyBackBlackPanelImage.color;
        targetColor.a = 0.35f;
        dependPosition.localPosition = position.Offset(y: -230);

        _outNow = false;
        _animNow = true;
        _bodyBackBlackPanelImage.color = targetColor.AlphaOverrideCopy(0);
        // SetUpdate(true) makes these tweens ignore Time.timeScale, so they also run while the
        // game is paused.
        _bodyBackBlackPanelImage.DOColor(targetColor, 0.5f).SetUpdate(true);
        dependPosition.DOLocalMove(position, 0.5f).SetEase(Ease.OutCubic).SetUpdate(true).OnComplete((() =>
        {
            // After the slide, the left bar moves from half the panel height plus 36 to half minus
            // 10, e.g. from 336 to 290 for a height of 600.
            _leftBarImageRectTrasform.DOAnchorPosY(sizeDelta.y / 2 - 10, 0.8f).ChangeStartValue(_leftBarImageRectTrasform.anchoredPosition.AlterY(sizeDelta.y / 2 + 36)).SetEase(Ease.OutCubic).SetUpdate(true).OnComplete(() =>
            {
                _animNow = false;
                _outNow = false;
            });
        }));
    }
    
    private void PlayDisappearAnimation()
    {
        var dependPosition = this.transform;
        var position = dependPosition.localPosition;
        var targetColor = _bodyBackBlackPanelImage.color;
        
        _outNow = true;
        {
            var transformOffset = dependPosition.localPosition.Offset(y: 90);
            // The panel rises 90 over 0.6 s, jumps to 130 below its start, and 0.3 s later eases
            // to 30 above the start, where it stays.
            dependPosition.DOLocalMove(transformOffset, 0.6f).SetEase(Ease.InCubic).SetUpdate(true).OnComplete(() =>
            {
                dependPosition.localPosition = position.Offset(y: -130);
                transformOffset = position.Offset(y: 30);
                this.DelayedCall(0.3f, () =>
                {
                    dependPosition.DOLocalMove(transformOffset, 0.6f).SetEase(Ease.OutCubic).SetUpdate(true);
                });
            });
        }

        // These lines run at once, not after the tweens, so both flags are false again before the
        // bounce finishes.
        targetColor.a = 0.35f;
        _bodyBackBlackPanelImage.color = targetColor;
        _animNow = false;
        _outNow = false;
    }
    
    private void SetBackground(int id)
    {
        // Old children are removed before the new background is parented, so only the new one
        // remains in the container.
        _currentBackground = GetUiBackgroundGroundPrefab(id);

        var childCount = _backgroundContainerTransform.childCount;

        for (int i = 0; i < childCount; i++)
        {
            var child = _backgroundContainerTransform.GetChild(i);

            MyUtill.SafeDelete(child.gameObject);
        }
        
        _currentBackground.transform.SetParent(_backgroundContainerTransform, false);
        // Removes only the background's foreground (its first child, if any), not the background.
        if (_currentBackground.transform.childCount > 0)
            MyUtill.SafeDelete(_currentBackground.transform.GetChild(0).gameObject);
        // Puts the scroll rect last among its parent's children, so it draws over the siblings
        // before it.
        _scrollRectTrasform.SetAsLastSibling();
    }

    public void OnClickIndexButton(bool deepSea)
    {
        // Tab highlighting follows every click, even when no switch takes place.
        _normalTab.SetSelect(!deepSea);
        _deepSeaTab.SetSelect(deepSea);
        
        if (_deepSea != deepSea)
        {
            if ((_outNow || _animNow) == false)
            {
                // The old mode picks the direction: up out of the normal sea, down out of the deep
                // sea.
                ChangeStageByAnim(_currentStageId, upPosition: _deepSea);
                _deepSea = deepSea;
                DOTween.Sequence().AppendInterval(0.9f).OnComplete(ChangeDeepSeaMode);
            }
            else
            {
                // A click during an animation only clears the flags, so the next click can start
                // the switch.
                _outNow = false;
                _animNow = false;
            }
        }
    }
    
    private void ChangeDeepSeaMode()
    {
        WaveManager.DeepSea = _deepSea;
        var deepSea = _deepSea;
        
        // _deepSea is flipped temporarily and is always the negation of deepSea in the loop, so
        // both nested conditionals take the same branch: DEEP_SEA_SIDEBAR_COLOR and "8caeca" in
        // either mode. The Show call at the end sets _deepSea back from WaveManager.DeepSea.
        _deepSea = !_deepSea;
        _cells.ForEach(x =>
        {
            var originColor = x.ContainerImage.color;
            x.BeforeCell.color = _deepSea ? deepSea ? NORMAL_SEA_SIDEBAR_COLOR : DEEP_SEA_SIDEBAR_COLOR : deepSea ? DEEP_SEA_SIDEBAR_COLOR : NORMAL_SEA_SIDEBAR_COLOR;
            x.ContainerImage.color = _deepSea ? deepSea ? "1469b0".ToColor() : "8caeca".ToColor() : deepSea ? "8caeca".ToColor() : "1469b0".ToColor();
            _sideBarImages.ForEach(image =>
            {
                image.color = deepSea ? NORMAL_SEA_SIDEBAR_COLOR : DEEP_SEA_SIDEBAR_COLOR;
            });
            // Gray from the dictionary replaces the container color of inactive cells, and their
            // next-cell image is made half transparent.
            if (!x.IsActivated)
            {
                x.ContainerImage.color = NOT_ACTIVATED_COLOR_DICTIONARY[x.ActivatedColorId];
                x.NextCell.color = x.NextCell.color.AlphaOverrideCopy(128);
            }
            else
            {
                x.NextCell.color = x.NextCell.color.AlphaOverrideCopy(255);
            }
        });
        
        Show(_currentStageId, WaveManager.DeepSea, false);
    }

    public static GameObject GetUiBackgroundGroundPrefab(int id)
    {
        // The id is padded to three digits, e.g. 7 becomes "007_stageBackground"; longer ids are
        // kept whole, e.g. 1234 stays 1234.
        var result = ResourceManager.GetGameResources("Ui/Stage/UiBackgrounds",
            $"{id.ToString().PadLeft(3, '0')}_stageBackground");
        return result;
    }

    [ContextMenu("Test")]
    private void Test()
    {
        Show(testStage, false);
    }

    private Vector2 sizeDelta
    {
        get
        {
            RectTransform rectTransform = transform as RectTransform;
            // Zero when the object has no RectTransform, which makes the left bar tween run from
            // 36 to -10.
            return rectTransform != null ? rectTransform.sizeDelta : Vector2.zero;
        }
    }

    /// <summary>
    /// Slides the body out (up from the normal sea, down from the deep sea) and back within the
    /// 0.9s the tab switch waits.
    /// </summary>
    private void ChangeStageByAnim(int stageId, bool upPosition)
    {
        // Cleared only by OnComplete, so clicks on the tab are ignored for the 0.9 s this sequence
        // runs.
        _animNow = true;
        var dependPosition = this.transform;
        var position = dependPosition.localPosition;
        DOTween.Sequence()
            .Append(dependPosition.DOLocalMove(position.Offset(y: upPosition ? 230 : -230), 0.45f).SetEase(Ease.InCubic))
            .Append(dependPosition.DOLocalMove(position, 0.45f).SetEase(Ease.OutCubic))
            .SetUpdate(true).OnComplete(() => _animNow = false);
    }
}
