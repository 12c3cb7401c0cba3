/*
 * Lays out one year label in the picker. Each frame it projects the text's height onto the span
 * between two marker transforms, pins the text to that point, and enlarges and darkens it toward
 * the middle of the span. DisplayItem fills the label from the scroll's data.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BirthYearScrollCell : MonoBehaviour, ISUIScrollItem {
    [SerializeField]
    private RectTransform _textRectTransform;

    [SerializeField]
    private Transform _topPos;

    [SerializeField]
    private Transform _bottomPos;

    
    [SerializeField]
    private Text _yearText;

    private const float MIN_SCALE = 1f;
    private const float MAX_SCALE = 1.3f;

    private static readonly Color NOT_ACTIVATE_TEXT_COLOR = new (0.5333334f, 0.5333334f, 0.5333334f, 1f);//Color("#888888");
    private static readonly Color ACTIVATE_TEXT_COLOR = new (0.3254902f, 0.2039216f, 0.1333333f, 1f);//Color("#533422");

    private void SetText(string text) {
        _yearText.text = text;
    }

    private void LateUpdate() {
        if (_textRectTransform is null) return;

        // InverseLerp clamps, so text outside the markers gets 0 or 1 and is pulled back onto the
        // end points.
        var normPos = Mathf.InverseLerp(_bottomPos.position.y, _topPos.position.y, _textRectTransform.position.y);
        SetNormalizePosition(normPos);
    }

    public float GetLerpPositionInScroll() {
        var newPos = Mathf.Lerp(0f, _topPos.position.y - _bottomPos.position.y, _textRectTransform.position.y);
        var height = _topPos.position.y - _bottomPos.position.y;

        return (newPos) % height / height;
    }    

    public void SetNormalizePosition(float lerpValue) {
        _textRectTransform.position = Vector3.Lerp(_bottomPos.position, _topPos.position,  lerpValue);
        // The sine of pi times the position peaks at the middle. A position of 0.5 gives t = 1,
        // scale 1.3 and the full active color; 0 or 1 give scale 1 and the grey.
        float t = Mathf.Sin(Mathf.PI * lerpValue);

        _yearText.GetComponent<RectTransform>().localScale = Vector3.one * Mathf.Lerp(1f, 1.3f, t);
        _yearText.color = Color.Lerp(NOT_ACTIVATE_TEXT_COLOR, ACTIVATE_TEXT_COLOR, t);
    }



    void ISUIScrollItem.DisplayItem(ISUIScrollData data) {
        if (data is YearScrollCellData cellData) {
            SetText(cellData.Year);
        }
        else {
            throw new Exception($"yearScrollCell setData error : datas not match {data.GetType().Name}");
        }
    }
}
