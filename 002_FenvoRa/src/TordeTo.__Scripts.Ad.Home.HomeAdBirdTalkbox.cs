using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HomeAdBirdTalkbox : MonoBehaviour
{
	private void OnEnable()
	{
	}

	private IEnumerator TalkboxShowAlternativeRoutine()
	{
		IEnumerator result;
		result = null;
		return result;
	}

	[SerializeField]
	private List<CanvasGroup> _talkboxGroups;

	private Coroutine _showRoutine;
}
