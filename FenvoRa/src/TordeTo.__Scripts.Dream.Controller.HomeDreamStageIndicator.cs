/*
 * Keeps a root RectTransform and two x-position constants; Start, Init and SetAnchoredPosition
 * have no statements.
 */
using UnityEngine;

public class HomeDreamStageIndicator : MonoBehaviour
{
	private void Start()
	{
	}

	public void Init()
	{
	}

	private void SetAnchoredPosition()
	{
	}

	[SerializeField]
	private RectTransform _rootRectTransform;

	private const float DEFAULT_X_POS = 0f;

	private const float IPHONE_X_X_POS = -89.59f;
}
