/*
 * Drives the worm box ad button: an enabled or disabled group, a count text, a live countdown and
 * the cat figure. The click action is injected through SetOnClickAdButton. Start wires the button
 * to a forwarder that reads the field at click time, so the action may be set before or after
 * Start. SetLeftTime keeps a single countdown coroutine running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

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
    private DateTime _targetTime;
    private Coroutine _leftTimeRoutine;

    private void Start()
    {
        _adButton.onClick.AddListener(OnClickAdButton);
    }

    public void SetOnClickAdButton(Action action)
    {
        _onClickAdButtonAction = action;
    }

    private void OnClickAdButton()
    {
        // A click does nothing while no action is set.
        _onClickAdButtonAction?.Invoke();
    }

    /// <summary>
    /// The store's tap on the worm box plays the ad as the ad button would.
    /// </summary>
    public void PlayAd()
    {
        OnClickAdButton();
    }

    public void Hide()
    {
        _cat.Hide();
        gameObject.SetActive(false);
    }

    public void HideTalkBox()
    {
        _cat.HideTalkBox();
    }

    public void SetEnable(bool value)
    {
        // The object is activated first because Hide deactivates it.
        gameObject.SetActive(true);
        _adEnableGroup.SetActive(value);
        _adDisableGroup.SetActive(!value);
        // Also blocks clicks, so the disabled state cannot start an ad.
        _adButton.interactable = value;
        if (value)
            _cat.Show();
        else
            _cat.Hide();
    }

    /// <summary>
    /// No ad left today: the disabled group shows and the end objects go away.
    /// </summary>
    public void SetToEnd()
    {
        SetEnable(false);
        if (_onEndDisabledObjects != null)
            _onEndDisabledObjects.ForEach(x => x.SetActive(false));
    }

    public void SetLeftTime(TimeSpan leftTime)
    {
        // The target uses the local clock; for example, 90 minutes left shows 01:30:00 and counts
        // down.
        _targetTime = DateTime.Now + leftTime;
        // Stops the old countdown so that only one coroutine writes the text.
        if (_leftTimeRoutine != null)
            StopCoroutine(_leftTimeRoutine);
        _leftTimeRoutine = StartCoroutine(LeftTimeRoutine());
    }

    public void SetLeftCount(int currentCount, int maxCount)
    {
        // For example, 2 and 3 show "2/3".
        _leftCountText.text = string.Format("{0}/{1}", currentCount, maxCount);
    }

    /// <summary>
    /// Shows the time left until _targetTime, once a second, until the coroutine is stopped.
    /// </summary>
    private IEnumerator LeftTimeRoutine()
    {
        while (true)
        {
            TimeSpan left = _targetTime - DateTime.Now;
            // Negative time shows as 00:00:00 rather than a minus value.
            _leftTimeText.text = (left > TimeSpan.Zero ? left : TimeSpan.Zero).ToString(@"hh\:mm\:ss");
            // Realtime waits keep ticking when Time.timeScale is 0 or slowed.
            yield return new WaitForSecondsRealtime(1f);
        }
    }
}
