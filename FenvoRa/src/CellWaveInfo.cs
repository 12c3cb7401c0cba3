/*
 * Fills one wave row with its order number, its fish entries and a label coloured by completion.
 * Set grows the fish list by cloning the first entry when the data has more fish, then shows one
 * entry per fish and hides the rest. SetCell records whether the wave is activated and a clamped
 * colour id before delegating to Set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CellWaveInfo : MonoBehaviour
{
    static readonly Color COMPLETE_TEXT_COLOR = new Color32(0x9B, 0xFF, 0x55, 0xFF);
    static readonly Color NOT_COMPLETE_TEXT_COLOR = new Color32(0x70, 0x7A, 0x3D, 0xFF);
    
    [SerializeField] FlowLayoutGroup _layoutGroup;
    [SerializeField] Text _waveText;
    [SerializeField] Text _labelText;
    [SerializeField] ContentSizeFitter _contentSizeFitter;
    [SerializeField] List<WaveInfoFish> _fishes;

    public void Set(CellWaveInfoData data)
    {
        // Examples: -1 gives an empty string, 7 gives "7", and 99 or 150 gives "+99".
        _waveText.text = FirstColumnText(data.collectionOrder);
        // A negative or zero count adds nothing; the list never shrinks, so surplus entries are
        // hidden in the loop below instead.
        AddFish(addCount: data.fishes.Length - _fishes.Count);
        for (var index = 0; index < _fishes.Count; index++)
        {
            var waveInfoFish = _fishes[index];
            var hasData = index < data.fishes.Length;
            waveInfoFish.gameObject.SetActive(hasData);
            if (hasData)
                waveInfoFish.Set(data.fishes[index]);
        }
        // The label is hidden, though its text and colour are still kept up to date.
        _labelText.gameObject.SetActive(false);
        _labelText.text = data.title;
        _labelText.color = MyUtill.IsZeroOrGreaterInteger(data.collectionOrder)
            ? COMPLETE_TEXT_COLOR
            : NOT_COMPLETE_TEXT_COLOR;
        // Switching the fitter off and on between forced canvas updates makes it work out the
        // row's size again after entries were shown, hidden or added.
        Canvas.ForceUpdateCanvases();
        _contentSizeFitter.enabled = false;
        Canvas.ForceUpdateCanvases();
        _contentSizeFitter.enabled = true;

        string FirstColumnText(int i)
        {
            // 시작 wave보다 차감할 Wave가 많음으로 0 이하 값이 나옴 = 기믹 없음.
            if (i <= -1)
                return string.Empty;
            
            // 99 이상.
            if (99 <= i) 
                return $"+99";
            
            // 정의된 값.
            return i.ToString();
        }
    }

    /// <summary>
    /// Clones _fishes[0] under the same parent, so the list needs at least one template entry.
    /// </summary>
    void AddFish(int addCount)
    {
        // 추가할 필요없음.
        if (addCount <= 0) return;
        
        for (var i = 0; i < addCount; i++)
            _fishes.Add(Instantiate(_fishes[0], _fishes[0].transform.parent));
    }

    [SerializeField] Image _containerImage;
    [SerializeField] Image _beforeCell;
    [SerializeField] Image _nextCell;

    public Image ContainerImage { get { return _containerImage; } }
    public Image BeforeCell { get { return _beforeCell; } }
    public Image NextCell { get { return _nextCell; } }
    // A wave is activated once any of its fish is caught; an inactive one takes the grey of its
    // wave number (1 to 4).
    public bool IsActivated { get; private set; }
    public int ActivatedColorId { get; private set; }

    public void SetCell(CellWaveInfoData data)
    {
        IsActivated = MyUtill.IsZeroOrGreaterInteger(data.collectionOrder);
        // Examples: wave 0 gives 1, wave 7 gives 4, and wave 3 stays 3.
        ActivatedColorId = Mathf.Clamp(data.wave, 1, 4);
        Set(data);
    }
}
