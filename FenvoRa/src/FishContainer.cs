/*
 * Holds a container's transform and sprite renderer; it always reports zero fish.
 */
using UnityEngine;

public class FishContainer : MonoBehaviour
{
	public Transform myTransform;

	public SpriteRenderer containerSpriteRenderer;

	public int ContainFishCount => 0;

	public void SetSprite()
	{
	}
}
