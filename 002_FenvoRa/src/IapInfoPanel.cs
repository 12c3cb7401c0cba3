using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IapInfoPanel : MonoBehaviour
{
	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	[SerializeField]
	private List<GameObject> _onEnableOffObjects;

	[SerializeField]
	private Text _resetText;
}
