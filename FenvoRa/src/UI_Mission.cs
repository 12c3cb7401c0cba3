/*
 * Rescales a mission slot's parts for the current screen mode and fades the slot and its child
 * slots in and out. Init reads a mode from MyUtill.OnScaleUp and multiplies the sizeDelta of each
 * assigned part by fixed ratios. While the component is enabled, each Scale event from
 * EventManager enlarges the button again. Show and Hide share one coroutine handle, so the call
 * made last stops the other. Show fades this group in and then the child slots one by one; Hide
 * fades the children out in reverse order and then this group. Refresh restarts a coroutine that
 * only waits one frame.
 */
using DG.Tweening;
using SRF;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// 해상도 강건성으로 인한 UI 요소의 크기 변화를 조절하는 클래스
public class UI_Mission : MonoBehaviour
{
    public Image backgroundImage;
    public GameObject checkIcon;
    public Text missionText;
    public Text countText;
    public CanvasGroup canvasGroup;
    public ContentSizeFitter csf;
    [SerializeField] RectTransform _buttonObjectRectTransform = null;

    Coroutine _refresh = null;
    Coroutine _showUI = null;

    private void Awake()
    {
    }

    private void OnEnable()
    {
        EventManager<eDataType>.StartListening(eDataType.Scale, OnScale);
    }

    private void OnScale()
    {
        // Each Scale event multiplies the current size, so the growth compounds: two events make
        // the button (150/144)^2, about 1.085 times its size.
        _buttonObjectRectTransform.sizeDelta = Vector2.Scale(_buttonObjectRectTransform.sizeDelta, Vector2.one * 150.0f / 144.0f);
    }

    private void OnDisable()
    {
        // Removes the same handler method that was registered in OnEnable.
        EventManager<eDataType>.StopListening(eDataType.Scale, OnScale);
    }

    public void Init()
    {
        // Any value other than 2 uses the case-1 ratios, because default shares that block.
        int number = MyUtill.OnScaleUp();

        switch (number)
        {
            default:
            case 1:
                {
                    if (backgroundImage != null)
                    {
                        // The ratios multiply the current sizes, so each call to Init applies them
                        // again: a background 200 wide becomes 220 after one call and 242 after
                        // two.
                        backgroundImage.GetComponent<RectTransform>().sizeDelta *= 110 / 100.0f;
                    }

                    if (checkIcon != null)
                    {
                        checkIcon.GetComponent<RectTransform>().sizeDelta *= 80.0f / 100.0f;
                        // This moves the icon in world space by 0.2 units along x, not in canvas
                        // pixels.
                        checkIcon.transform.position += (Vector3)(Vector2.left * 20 / 100.0f);
                    }

                    if (missionText != null)
                    {
                        missionText.GetComponent<RectTransform>().sizeDelta *= 150.0f / 144.0f;
                    }

                    if (countText != null)
                    {
                        countText.GetComponent<RectTransform>().sizeDelta *= 130.0f / 100.0f;
                    }

                    if (_buttonObjectRectTransform != null)
                    {
                        // In mode 1 the button grows to 1.5 times its size in both axes.
                        _buttonObjectRectTransform.sizeDelta = Vector2.Scale(_buttonObjectRectTransform.sizeDelta, Vector2.one * (150.0f / 100.0f));
                    }
                    break;
                }
            case 2:
                {
                    if (backgroundImage != null)
                    {
                        backgroundImage.GetComponent<RectTransform>().sizeDelta *= 90 / 100.0f;
                    }

                    if (checkIcon != null)
                    {
                        checkIcon.GetComponent<RectTransform>().sizeDelta *= (120.0f / 100.0f);
                        checkIcon.transform.position += (Vector3)(Vector2.right * 20 / 100.0f);
                    }

                    if (missionText != null)
                    {
                        missionText.GetComponent<RectTransform>().sizeDelta *= (100.0f / 144.0f);
                    }

                    if (countText != null)
                    {
                        countText.GetComponent<RectTransform>().sizeDelta *= (70 / 100.0f);
                    }

                    if (_buttonObjectRectTransform != null)
                    {
                        // In mode 2 the ratio is 1, so the button keeps its size.
                        _buttonObjectRectTransform.sizeDelta = Vector2.Scale(_buttonObjectRectTransform.sizeDelta, Vector2.one * (100.0f / 100.0f));
                    }
                    break;
                }
        }
    }

    public void Refresh()
    {
        // Unity's overloaded equality makes this true for a component that has already been
        // destroyed but is reached through a stale reference.
        if (this == null)
        {
            Debug.LogFormat("{0}:: Null...{1}", MyUtill.GetTime(), name);
            return;
        }
        // Any running refresh is stopped before a new one starts, so at most one runs at a time.
        if (_refresh != null)
        {
            StopCoroutine(_refresh);
            _refresh = null;
            _refresh = StartCoroutine(CoRefresh());
        }
        else
        {
            _refresh = StartCoroutine(CoRefresh());
        }

    }

    IEnumerator CoRefresh()
    {
        yield return null;
    }

    public void Show()
    {
        // Stopping the coroutine does not stop DOTween fades it has already started, so those keep
        // running while the new sequence begins.
        if (_showUI != null)
        {
            StopCoroutine(_showUI);
            _showUI = null;
            _showUI = StartCoroutine(CoShowUI());
        }
        else
        {
            _showUI = StartCoroutine(CoShowUI());
        }
    }

    public void Hide()
    {
        if (_showUI != null)
        {
            StopCoroutine(_showUI);
            _showUI = null;
            _showUI = StartCoroutine(CoHideUI());
        }
        else
        {
            _showUI = StartCoroutine(CoHideUI());
        }
    }

    IEnumerator CoShowUI()
    {
        // The fade is skipped if the group is already fully visible. The 0.5-second wait matches
        // the fade's duration.
        if (canvasGroup.alpha < 1f)
        {
            canvasGroup.DOFade(1f, 0.5f);
        }

        yield return new WaitForSeconds(0.5f);

        List<GameObject> list = new List<GameObject>();
        foreach (Transform trans in transform)
        {
            if (trans == this.transform)
            {
                continue;
            }
            else
            {
                // A child with this name is moved to the front, so it fades in first and out last.
                if (trans.name == "UI_MissionSlot_Det03")
                {
                    list.Insert(0, trans.gameObject);
                }
                else
                {
                    list.Add(trans.gameObject);
                }

            }
        }
        if (list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                // Each direct child is expected to carry a UI_Mission with an assigned
                // canvasGroup.
                if (list[i].GetComponent<UI_Mission>().canvasGroup.alpha < 1f)
                {
                    list[i].GetComponent<UI_Mission>().canvasGroup.DOFade(1f, 0.5f);
                }
                // Children start 0.2 seconds apart; with 3 children the coroutine lasts 0.5 + 0.6
                // + 0.3 = 1.4 seconds.
                yield return new WaitForSeconds(0.2f);
            }
        }
        yield return new WaitForSeconds(0.3f);
    }

    IEnumerator CoHideUI()
    {
        List<GameObject> list = new List<GameObject>();
        foreach (Transform trans in transform)
        {
            if (trans == this.transform)
            {
                continue;
            }
            else
            {
                if (trans.name == "UI_MissionSlot_Det03")
                {
                    list.Insert(0, trans.gameObject);
                }
                else
                {
                    list.Add(trans.gameObject);
                }

            }
        }
        if (list.Count > 0)
        {
            // Hiding walks the list backwards, starting a 0.4-second fade every 0.1 seconds.
            for (int i = list.Count - 1; i >= 0; --i)
            {
                if (list[i].GetComponent<UI_Mission>().canvasGroup.alpha != 0f)
                {
                    list[i].GetComponent<UI_Mission>().canvasGroup.DOFade(0f, 0.4f);
                }
                yield return new WaitForSeconds(0.1f);
            }
        }

        if (canvasGroup.alpha != 0f)
        {
            // This group fades last. The coroutine ends 0.3 seconds into this 0.5-second fade, so
            // the fade finishes on its own.
            canvasGroup.DOFade(0f, 0.5f);
        }

        yield return new WaitForSeconds(0.3f);
    }
}
