using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows either the ad-enabled or ad-disabled group, with time and uses left.
/// </summary>
public class WormBoxAdButtonUi : MonoBehaviour
{
    [SerializeField]
    private GameObject _adEnableGroup;
    [SerializeField]
    private GameObject _adDisableGroup;
    [SerializeField]
    private Text _leftTimeText;
    [SerializeField]
    private Text _leftCountText;
    [SerializeField]
    private List<GameObject> _onEndDisabledObjects;
    [SerializeField]
    private Button _adButton;
    [SerializeField]
    private WormBoxCat _cat;

    private Action _onClickAdButtonAction;
    /// <summary>
    /// Moment the countdown runs toward; shown text is derived from it.
    /// </summary>
    private DateTime _targetTime;
    private Coroutine _leftTimeRoutine;

    private void Start()
    {
    }

    public void SetOnClickAdButton(Action action)
    {
    }

    private void OnClickAdButton()
    {
    }

    public void Hide()
    {
    }

    public void HideTalkBox()
    {
    }

    public void SetEnable(bool value)
    {
    }

    public void SetToEnd()
    {
    }

    public void SetLeftTime(TimeSpan leftTime)
    {
    }

    public void SetLeftCount(int currentCount, int maxCount)
    {
    }

    /// <summary>
    /// Loops once per frame until the coroutine is stopped, yielding null each time.
    /// </summary>
    private IEnumerator LeftTimeRoutine()
    {
        while (true)
        {
            yield return null;
        }
    }
}
