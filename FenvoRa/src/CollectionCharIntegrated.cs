using UnityEngine;

public class CollectionCharIntegrated : MonoBehaviour
{
	/// <summary>
	/// Activating the object runs its components' OnEnable, provided its parents are active.
	/// </summary>
	public void StartUp(StageLevel level)
	{
		gameObject.SetActive(true);
	}
}
