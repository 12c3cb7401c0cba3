/*
 * Carries a line-height flag that defaults to true; Start has no statements.
 */
using UnityEngine;
using UnityEngine.UI;

public class FontSetter : MonoBehaviour
{
	private void Start()
	{
	}

	[SerializeField]
	private bool setLineHeight = true;
}
