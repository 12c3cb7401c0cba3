/*
 * Base for home popups: Show sets ShownNow, and SetToCompletelyHide clears it and deactivates the
 * object.
 */
using DG.Tweening;
using UnityEngine;

public abstract class HomePopup : MonoBehaviour
{
	public bool ShownNow { get; private set; }

	public virtual void Show()
	{
		ShownNow = true;
	}

	protected void SetToCompletelyHide()
	{
		ShownNow = false;
		gameObject.SetActive(false);
	}
}
