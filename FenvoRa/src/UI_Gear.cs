/*
 * Shows the player's gear balance as text and keeps it in step with DataManager's local data.
 * Awake reads the balance, draws it and subscribes to OnGearChanged. OnDestroy unsubscribes
 * through the stored _localData and _onGearChanged. A rise first shows the gain with a plus sign,
 * and 0.3 seconds later a coroutine switches the text to the new total; a fall or an equal value
 * updates the total at once. Text comes from CumulativeDigitNumbers, with a dot inserted a fixed
 * number of characters from the end, chosen by the size of the value.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

// UI 범고래 소유금액 클래스
public class UI_Gear : MonoBehaviour
{
    public RectTransform myRectTransform;
    public Text text;
    private int currentGear;
    private Coroutine setTotalGear;

		// unity 기본 함수
    void Awake()
    {
        currentGear = DataManager.instance.localData.Gear;
        SetGearText();
        (_localData = DataManager.instance.localData).OnGearChanged += _onGearChanged = (newValue) =>
        {
            // Only a strict rise goes through the gain display; an equal or lower value is written
            // straight into currentGear.
            if ((newValue - currentGear) > 0f)
            {
                SetTotalGear(newValue);
            }
            else
            {
                currentGear = newValue;
                UpdateGearText();
            }
        };

        if (myRectTransform == null)
        {
            myRectTransform = GetComponent<RectTransform>();
        }
    }

    // 처음 시작 혹은 소유금액 강제 수정시 소유금액 texture 설정
    public void SetGearText()
    {
        // The dot position counts back from the end of the returned string. For a 7-character
        // string and a value of at least one million, the dot goes in at 7 - 6 = 1, after the
        // first character.
        string s = CumulativeDigitNumbers.GetCumulativeDigitNumbersString(currentGear);
        int count = s.Length;
        // Strings shorter than 4 characters are shown without a dot.
        if (count >= 4)
        {
            if (currentGear >= 1000000000000000000f)
            {
                s = s.Insert(count - 15, ".");
            }
            else if (currentGear >= 1000000000f)
            {
                s = s.Insert(count - 9, ".");
            }
            else if (currentGear >= 1000000f)
            {
                s = s.Insert(count - 6, ".");
            }
            else if (currentGear >= 1000f)
            {
                s = s.Insert(count - 3, ".");
            }
        }
        text.text = s;
    }

    // 금액이 변할 경우 texture 설정
    public void UpdateGearText()
    {
        // Uses the same formatting as SetGearText; this is the form used by the change handler and
        // by the delayed coroutine.
        string s = CumulativeDigitNumbers.GetCumulativeDigitNumbersString(currentGear);
        int count = s.Length;
        if (count >= 4)
        {
            if (currentGear >= 1000000000000000000f)
            {
                s = s.Insert(count - 15, ".");
            }
            else if (currentGear >= 1000000000f)
            {
                s = s.Insert(count - 9, ".");
            }
            else if (currentGear >= 1000000f)
            {
                s = s.Insert(count - 6, ".");
            }
            else if (currentGear >= 1000f)
            {
                s = s.Insert(count - 3, ".");
            }
        }
        text.text = s;
    }

    // 금액이 증가할 경우 축적된 texture 설정
    public void SetTotalGear(int totalPrice)
    {
        // An unchanged total updates no text and adds no achievement progress.
        if (currentGear != totalPrice)
        {
            // Each rise adds exactly one to the totalGear8 progress count, however large the gain.
            ++DataManager.instance.localData.AchievementInfo.achievementCregDataInit[eCreDataType.totalGear8]._progressCount;
            int difference = totalPrice - currentGear;
            string s = CumulativeDigitNumbers.GetCumulativeDigitNumbersString(difference);
            // currentGear only moves when the coroutine finishes, so rises within 0.3 seconds add
            // up: 500 to 2500 shows +2000, then 3000 shows +2500, and the stopped coroutine's
            // total is never applied.
            if (setTotalGear != null)
            {
                StopCoroutine(setTotalGear);
                setTotalGear = null;
            }
            int count = s.Length;
            if (count >= 4)
            {
                if (difference >= 1000000000000000000f)
                {
                    s = s.Insert(count - 15, ".");
                }
                else if (difference >= 1000000000f)
                {
                    s = s.Insert(count - 9, ".");
                }
                else if (difference >= 1000000f)
                {
                    s = s.Insert(count - 6, ".");
                }
                else if (difference >= 1000f)
                {
                    s = s.Insert(count - 3, ".");
                }
            }
            text.text = "+" + s;
            setTotalGear = StartCoroutine(CoSetTotalGear(totalPrice));
        }
    }

    // 축적된 texture를 일정 시간 보여주고 일반 texture로 수정하는 코루틴
    IEnumerator CoSetTotalGear(int totalPrice)
    {
        // The gain text stays on screen for 0.3 seconds before the new total replaces it.
        yield return new WaitForSeconds(0.3f);
        currentGear = totalPrice;
        UpdateGearText();
    }

    // The counter stops following the balance when it goes with its scene.
    private void OnDestroy()
    {
        _localData.OnGearChanged -= _onGearChanged;
    }

    private void OnValidate()
    {
        // Fills in the reference in the editor when it is not set.
        if (myRectTransform == null)
        {
            myRectTransform = GetComponent<RectTransform>();
        }
    }

    /// <summary>
    /// Kept in a field so OnDestroy can remove the same delegate instance it added.
    /// </summary>
    private System.Action<int> _onGearChanged;
    private DataManager.LocalData _localData;
}
