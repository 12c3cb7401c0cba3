/*
 * Cycles the talk boxes so only one is visible at a time, restarting from the first each time the
 * object is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HomeAdBirdTalkbox : MonoBehaviour
{
	private void OnEnable()
	{
		// Stopping any old routine keeps two loops from setting alphas at once.
		if (_showRoutine != null)
			StopCoroutine(_showRoutine);
		_showRoutine = StartCoroutine(TalkboxShowAlternativeRoutine());
	}

	/// <summary>
	/// The bird's talk boxes take turns, two seconds each.
	/// </summary>
	private IEnumerator TalkboxShowAlternativeRoutine()
	{
		// With three groups the index runs 0, 1, 2, 0; an empty list ends the routine at once.
		for (int index = 0; _talkboxGroups.Count > 0; index = (index + 1) % _talkboxGroups.Count)
		{
			for (int i = 0; i < _talkboxGroups.Count; i++)
				_talkboxGroups[i].alpha = i == index ? 1f : 0f;
			yield return new WaitForSeconds(2f);
		}
	}

	[SerializeField]
	private List<CanvasGroup> _talkboxGroups;

	private Coroutine _showRoutine;
}
