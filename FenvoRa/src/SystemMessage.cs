/*
 * Shows a short-lived text message. A show fades the background and text in, waits, then fades
 * them out and deactivates the object. The single coroutine handle lets a new show or an explicit
 * hide stop the running one first. The instance property searches the scene for the component on
 * every access.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SystemMessage : MonoBehaviour {
	public Image			smBackground;
	public Text				smText;
    public ContentSizeFitter csf;

    private Coroutine		_systemMessage;

    public void ShowSystemMessage(string content, float duration = 0.4f, float time = -1f) {
		if (_systemMessage != null) {
            StopCoroutine(_systemMessage);
        }

        gameObject.SetActive(true);
        _systemMessage = StartCoroutine(CoShowSystemMessage(content, duration, time));
	}

	public void HideSystemMessage() {
		if (_systemMessage != null) {
            StopCoroutine(_systemMessage);
        }

        _systemMessage = StartCoroutine(CoHideSystemMessage());
	}

	IEnumerator CoShowSystemMessage(string content, float duration = 0.4f, float time = -1f) {
		smText.text = content;

        csf.enabled = true;
        // Setting vertical fit to Unconstrained before PreferredSize forces a value change. The
        // change makes the fitter mark the layout dirty and resize to the new text.
        csf.verticalFit = ContentSizeFitter.FitMode.Unconstrained;
        csf.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
        csf.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
        smBackground.rectTransform.position = new Vector2(smText.rectTransform.position.x, smText.rectTransform.position.y + 20f);

        smBackground.color = new Color(smBackground.color.r, smBackground.color.g, smBackground.color.b, 0f);
		smText.color =new Color(smText.color.r, smText.color.g, smText.color.b, 0f);

		gameObject.SetActive(true);

		const float _DURATION = 0.25f;

		// i grows by frame time divided by 0.25, so the fade takes about 0.25 seconds. At 60 fps
		// that is roughly 15 frames, and the background ends at 0.7 alpha.
		for (float i = 0f; i < 1f; i += Time.deltaTime / _DURATION) {
			smBackground.color = new Color(smBackground.color.r, smBackground.color.g, smBackground.color.b, 0.7f * i);
			smText.color = new Color(smText.color.r, smText.color.g, smText.color.b, i); 
            
            yield return null;
		}

		// The loop exits just short of 1, so the final alphas are set exactly here.
		smBackground.color = new Color(smBackground.color.r, smBackground.color.g, smBackground.color.b, 0.7f);
		smText.color = new Color(smText.color.r, smText.color.g, smText.color.b, 1f);

		// A negative time means the default: 5 seconds divided by the speed setting. A speed of 2
		// gives 2.5 seconds.
		if (time < 0) time = 5f / SettingManager.instance.Speed;

		yield return StartCoroutine(MyUtill.CoTimeUpdate(time));

		yield return CoHideSystemMessage();
	}

	IEnumerator CoHideSystemMessage() {
		const float _DURATION = 0.5f;

		for (float i = 0f; i < 1f; i += Time.deltaTime / _DURATION) {
			smBackground.color = new Color(smBackground.color.r, smBackground.color.g, smBackground.color.b, 0.7f * (1f - i));
			smText.color = new Color(smText.color.r, smText.color.g, smText.color.b, 1f - i);
			
            yield return null;
		}

		smBackground.color = new Color(smBackground.color.r, smBackground.color.g, smBackground.color.b, 0f);
		smText.color = new Color(smText.color.r, smText.color.g, smText.color.b, 0f);

		gameObject.SetActive(false);

		// Clearing the handle marks that nothing is running, so the next show or hide skips
		// StopCoroutine.
		_systemMessage = null;
	}

	public static SystemMessage instance => FindObjectOfType<SystemMessage>();

	public void Banner(string textKey) {
		ShowSystemMessage(Global.GetText(textKey));
	}
}
