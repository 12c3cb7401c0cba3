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
		AreaOpenManager.SetDreamStageOpen(true);
	}

	// Nyantlantis opens after enough Nyantopia plays; the count is kept in the server save.
	public void OnClickOpenNyantopiaStage()
	{
		while (!AreaOpenManager.StageOpened(StageManager.NYANTLANTIS_ID))
			Global.nyantopiaPlayCount++;
		Global.SaveServerData();
	}
}
