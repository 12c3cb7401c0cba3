/*
 * Stores spacing, padding and cell height for a layout on its RectTransform; Awake, Test (run from
 * the Inspector context menu) and UpdateLayout have no statements.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlowLayoutGroup : MonoBehaviour
{
	private void Awake()
	{
	}

	[ContextMenu("Test")]
	public void Test()
	{
	}

	public void UpdateLayout()
	{
	}

	[SerializeField]
	private float _xSpacing;

	[SerializeField]
	private float _ySpacing;

	[SerializeField]
	private float _xPadding;

	[SerializeField]
	private float _yPadding;

	[SerializeField]
	private float _cellHeight;

	private RectTransform _rectTransform;
}
