using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IapInfoPanel : MonoBehaviour
{
	/// <summary>
	/// While the info shows, the objects it covers are hidden, and the reset text tells when the
	/// limited offers come back (the next day, at midnight).
	/// </summary>
	private void OnEnable()
	{
		_onEnableOffObjects.ForEach(x => x.SetActive(false));
		_resetText.text = MyUtill.ConvertTimeFormat((System.DateTime.Today.AddDays(1) - System.DateTime.Now).TotalSeconds);
	}

	private void OnDisable()
	{
		_onEnableOffObjects.ForEach(x => x.SetActive(true));
	}

	[SerializeField]
	private List<GameObject> _onEnableOffObjects;

	[SerializeField]
	private Text _resetText;
}
