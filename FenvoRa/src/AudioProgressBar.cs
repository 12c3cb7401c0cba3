/*
 * Drives one audio channel's volume from a draggable bar. Awake works out the bar's local x range
 * from the rect's width and pivot, then Init binds volumeChange to the SettingManager property of
 * the chosen channel. Setting audioValue, a 0 to 1 fraction, moves the fill's anchored x across
 * that range, rewrites the title text and passes the value on through volumeChange. Dragging maps
 * the pointer into that range, and clicking cycles the channel's sound state and icon tint.
 * InitBarGauge wraps the channel callback so that a caller receives the value mapped back into its
 * own min to max range.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AudioProgressBar : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler
{
    /// <summary>
    /// Selects which SettingManager volume and sound state the bar writes, both in Init and on
    /// click.
    /// </summary>
    public E.AudioType type;

    public RectTransform rectTransform;

    public Image fill;

    public Image iconImage;
    public Image iconShadowImage;

    public Text titleText;

    /// <summary>
    /// The icons use enableColor only for state index 0 and disableColor for every other index.
    /// </summary>
    Color enableColor = Color.white;
    Color disableColor = new Color(0.34f, 0.34f, 0.34f);

    /// <summary>
    /// 0% position
    /// </summary>
    float progressStartPos;

    /// <summary>
    /// 100% position
    /// </summary>
    float progressEndPos;

    /// <summary>
    /// Stays null if type matches no case in Init, and ChangedValue's null-conditional call then
    /// skips it.
    /// </summary>
    Action<float> volumeChange;

    int _iconIndex;

    /// <summary>
    /// Starts at 0 and is never wrapped itself, so the first click yields index 1 and the modulo is
    /// applied where the value is used.
    /// </summary>
    int iconIndex {
        get => _iconIndex;
        set => _iconIndex = value;
    }

    float _audioValue;
    /// <summary>
    /// The setter neither clamps the value nor checks for a change, so every assignment moves the
    /// fill and fires volumeChange.
    /// </summary>
    public float audioValue
    {
        get => _audioValue;
        set
        {
            _audioValue = value;
            ChangedValue();
        }
    }

    void Awake()
    {
        // The bar spans the rect's width around its pivot, in the rect's own coordinates.
        progressStartPos = -rectTransform.sizeDelta.x * rectTransform.pivot.x;
        // Example: width 400 with pivot 0.5 gives a range of -200 to 200; with pivot 0 it gives 0
        // to 400.
        progressEndPos = progressStartPos + rectTransform.sizeDelta.x;
        Init();
    }

    public void Init()
    {
        switch (type)
        {
            case E.AudioType.Master:
                // Each lambda runs after ChangedValue has written the title, so this
                // channel-specific text replaces the generic one.
                volumeChange = (value) =>
                    {
                        SettingManager.Instance.MasterVolume = value;
                        titleText.text =
                            $"{Global.GetText("UI_OPTION_MASTER_VOLUME")}{SettingManager.Instance.MasterVolume * 100f:0}%";
                    };
                break;
            case E.AudioType.BGM:
                volumeChange = (value) =>
                    {
                        SettingManager.Instance.MusicVolume = value;
                        titleText.text =
                            $"{Global.GetText("UI_OPTION_BGM_VOLUME")}{SettingManager.Instance.MusicVolume * 100f:0}%";
                    };
                break;
            case E.AudioType.SFX:
                volumeChange = (value) =>
                    {
                        SettingManager.Instance.SoundsVolume = value;
                        titleText.text =
                            $"{Global.GetText("UI_OPTION_SFX_VOLUME")}{SettingManager.Instance.SoundsVolume * 100f:0}%";
                    };
                break;
        }

    }

    private void ChangedValue()
    {
        var min = progressStartPos;
        var max = progressEndPos;

        float valueSize = max - min;
        // Example: range -200 to 200 and value 0.25 give progress 100, so the fill's x becomes
        // -100.
        var progress = audioValue * valueSize;
        var pos = fill.rectTransform.anchoredPosition;

        pos.x = min + progress;

        fill.rectTransform.anchoredPosition = pos;

        titleText.text =
            $"{Global.GetText(LocalizeKey.V2_SETTING_MASTER_VOLUME.key)}{audioValue * 100f:0}%";

        volumeChange?.Invoke(audioValue);
    }

    public virtual void OnBeginDrag(PointerEventData pointerInfo)
    {
        SoundManager.Play("TouchEffect");

        // Parenting with worldPositionStays false keeps the particle's local placement relative to
        // the fill, so the effect follows the fill's edge.
        ParticleSystem particle = ResourceManager.Spawn<ParticleSystem>("uiSliderTouchEffect");
        particle.transform.SetParent(fill.rectTransform, false);
        particle.Clear();
        particle.Play();

        // Applying the value on press as well as on drag makes a tap without movement still set
        // the volume.
        audioValue = GetAmount(pointerInfo);
    }

    public virtual void OnDrag(PointerEventData pointerInfo)
    {
        audioValue = GetAmount(pointerInfo);
    }

    public virtual void OnEndDrag(PointerEventData pointerInfo)
    {
        // The volume set by the drag is kept for the next start.
        PlayerPrefs.Save();
    }

    public void OnPointerClick(PointerEventData pointerInfo)
    {
        // Pre-increment then modulo keeps the index between 0 and Count minus 1, for example 1, 2,
        // …, Count minus 1, then 0.
        SetIconColorByIndex((++iconIndex) % (int)E.SoundState.Count);
    }

    private float GetAmount(PointerEventData pointerInfo)
    {
        // Reads the position from the current input module rather than from pointerInfo.
        var mousePosition = EventSystem.current.currentInputModule.input.mousePosition;

        Vector2 localPoint = rectTransform.InverseTransformPoint(mousePosition);
        // InverseLerp clamps, so pointers left or right of the bar give 0 or 1; for example, local
        // x 100 in -200 to 200 gives 0.75.
        float actual = Mathf.InverseLerp(progressStartPos, progressEndPos, localPoint.x);

        return actual;
    }

    private void SetIconColorByIndex(int index)
    {
        switch (type)
        {
            case E.AudioType.Master:
                SoundManager.Play("MasterVolume");
                SettingManager.Instance.MasterVolumeState = (E.SoundState)index;
                break;
            case E.AudioType.BGM:
                SoundManager.Play("BgmVolume");
                SettingManager.Instance.MusicVolumeState = (E.SoundState)index;
                break;
            case E.AudioType.SFX:
                SoundManager.Play("SfxVolume");
                SettingManager.Instance.SoundsVolumeState = (E.SoundState)index;
                break;
        }

        // Only On and Off move the bar, to full or to zero; other states keep the current volume.
        // Setting audioValue also stores the volume through volumeChange.
        switch ((E.SoundState)index)
        {
            case E.SoundState.On:
                audioValue = 1;
                break;
            case E.SoundState.Off:
                audioValue = 0;
                break;
        }

        iconImage.color = index switch
        {
            0 => enableColor,
            _ => disableColor,
        };
        iconShadowImage.color = index switch
        {
            0 => enableColor,
            _ => disableColor,
        };
    }

    private void OnValidate()
    {
        // Waits for the end of the frame, then forces a layout rebuild of this rect once per child
        // Image.
        StartCoroutine(RebuildLayout());

        IEnumerator RebuildLayout()
        {
            yield return YieldInstructionCache.WaitForEndOfFrame;
            foreach (var _ in GetComponentsInChildren<Image>())
                LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>());

        }
    }

    /// <summary>
    /// Shows the value (between min and max) on the bar; each change is handed to onChange as well
    /// as to the bar's own channel.
    /// </summary>
    public void InitBarGauge(float min, float max, float value, Action<float> onChange)
    {
        // Calling Init first rebinds volumeChange from scratch, so repeated calls wrap the channel
        // callback only once instead of stacking wrappers.
        Init();
        Action<float> channel = volumeChange;
        volumeChange = v =>
        {
            channel?.Invoke(v);
            onChange?.Invoke(Mathf.Lerp(min, max, v));
        };
        // Writing the backing field skips ChangedValue, so setup fires no callbacks. Example: min
        // 0, max 2, value 0.5 give 0.25, and a later bar value of 0.5 hands onChange 1.
        _audioValue = Mathf.InverseLerp(min, max, value);
        var pos = fill.rectTransform.anchoredPosition;
        pos.x = progressStartPos + _audioValue * (progressEndPos - progressStartPos);
        fill.rectTransform.anchoredPosition = pos;
    }
}
