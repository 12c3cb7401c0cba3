/*
 * Holds the pot's RectTransform, the grass transforms and a plant transform; Sway does nothing.
 */
using UnityEngine;

public class FlowerPot : MonoBehaviour
{
	public void Sway(float power)
	{
	}

	private void OnValidate()
	{
	}

	public RectTransform myRectTransform;

	public RectTransform[] grassRectTransform;

	public RectTransform plantRecttransfom;
}
