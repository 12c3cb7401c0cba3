using UnityEngine;

/// <summary>
/// Debug shortcuts that open the dream and Nyantopia stages directly.
/// </summary>
public class HomeDebugPanel : MonoBehaviour
{
	private void Awake()
	{
	}

	public void OnClickOpenDreamStage()
	{
	}

	public void OnClickOpenNyantopiaStage()
	{
	}
}
