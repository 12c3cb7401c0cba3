/*
 * Shows the player's money balance as text and follows OnMoneyChanged on DataManager's local data,
 * from Awake until OnDestroy unsubscribes the stored delegate. A rise shows the gain with a plus
 * sign, and a coroutine switches to the new total 0.3 seconds later. A fall or an equal value
 * first stops any pending gain coroutine and then shows the new total at once. Digits come from
 * CumulativeDigitNumbers, with a dot inserted before the last 3, 6, 9 or 15 characters depending
 * on the size of the value.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

// UI 갈매기 소유금액 클래스
public class UI_Money : MonoBehaviour
{
    public RectTransform myRectTransform;
    public Text text;
    private int currentMoney;
    private Coroutine setTotalMoney;

		// Unity 기본 함수
    void Awake()
    {
        currentMoney = DataManager.instance.localData.Money;
        SetMoneyText();
        (_localData = DataManager.instance.localData).OnMoneyChanged += _onMoneyChanged = (newValue) =>
        {
            // Only a strict rise takes the delayed gain path.
            if ((newValue - currentMoney) > 0f)
            {
                SetTotalMoney(newValue);
            }
            else
            {
                // Stopping the pending gain keeps it from later writing its older, higher total
                // over this one: going from 100 to 400 and then to 50 within 0.3 seconds ends at
                // 50.
                if (setTotalMoney != null)
                {
                    StopCoroutine(setTotalMoney);
                    setTotalMoney = null;
                }
                currentMoney = newValue;
                UpdateMoneyText();
            }
        };

        if (myRectTransform == null)
        {
            myRectTransform = GetComponent<RectTransform>();
        }
    }

    // 기본적인 소유금액 texture 수정
    public void SetMoneyText()
    {
        // The dot is placed counting back from the end: a 5-character string for a value of at
        // least one thousand gets the dot at 5 - 3 = 2.
        string s = CumulativeDigitNumbers.GetCumulativeDigitNumbersString(currentMoney);
        int count = s.Length;
        // Strings shorter than 4 characters are shown unchanged.
        if (count >= 4)
        {
            if (currentMoney >= 1000000000000000000f)
            {
                s = s.Insert(count - 15, ".");
            }
            else if (currentMoney >= 1000000000f)
            {
                s = s.Insert(count - 9, ".");
            }
            else if(currentMoney >= 1000000f)
            {
                s = s.Insert(count - 6, ".");
            }
            else if (currentMoney >= 1000f)
            {
                s = s.Insert(count - 3, ".");
            }
        }
        text.text = s;
    }

    // 금액 변화시 texture 수정
    public void UpdateMoneyText()
    {
        // Uses the same formatting as SetMoneyText; this is the form used by the change handler
        // and by the delayed coroutine.
        string s = CumulativeDigitNumbers.GetCumulativeDigitNumbersString(currentMoney);
        int count = s.Length;
        if (count >= 4)
        {
            if (currentMoney >= 1000000000000000000f)
            {
                s = s.Insert(count - 15, ".");
            }
            else if (currentMoney >= 1000000000f)
            {
                s = s.Insert(count - 9, ".");
            }
            else if (currentMoney >= 1000000f)
            {
                s = s.Insert(count - 6, ".");
            }
            else if (currentMoney >= 1000f)
            {
                s = s.Insert(count - 3, ".");
            }
        }
        text.text = s;
    }

    // 금액 증가시 축적된 texture 수정 메서드
    public void SetTotalMoney(int totalPrice)
    {
        // An unchanged total changes neither the text nor the achievement progress.
        if (currentMoney != totalPrice)
        {
            // Each rise adds exactly one to the totalMoney8 progress count, whatever its size.
            ++DataManager.instance.localData.AchievementInfo.achievementCregDataInit[eCreDataType.totalMoney8]._progressCount;
            int difference = totalPrice - currentMoney;
            string s = CumulativeDigitNumbers.GetCumulativeDigitNumbersString(difference);
            // Because currentMoney stays at its old value until the coroutine finishes, quick
            // rises add up: 100 to 300 shows +200, then 600 shows +500.
            if (setTotalMoney != null)
            {
                StopCoroutine(setTotalMoney);
                setTotalMoney = null;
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
            setTotalMoney = StartCoroutine(CoSetTotalMoney(totalPrice));
        }
    }

    // 축적된 texture를 일정 시간 보여주고 다시 일반 texture로 세팅하는 메서드
    IEnumerator CoSetTotalMoney(int totalPrice)
    {
        // The gain text is visible for 0.3 seconds before the total replaces it.
        yield return new WaitForSeconds(0.3f);
        currentMoney = totalPrice;
        UpdateMoneyText();
    }

    // The counter stops following the balance when it goes with its scene.
    private void OnDestroy()
    {
        _localData.OnMoneyChanged -= _onMoneyChanged;
    }

    // 에디터 상에서 figure 할당
    private void OnValidate()
    {
        if (myRectTransform == null)
        {
            myRectTransform = GetComponent<RectTransform>();
        }
    }

    /// <summary>
    /// Kept so OnDestroy removes the same delegate instance that Awake added.
    /// </summary>
    private System.Action<int> _onMoneyChanged;
    private DataManager.LocalData _localData;
}
