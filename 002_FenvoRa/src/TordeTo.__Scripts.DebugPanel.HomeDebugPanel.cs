using UnityEngine;

/// <summary>
/// Debug shortcuts that open the dream and Nyantopia stages directly.
/// </summary>
public class HomeDebugPanel : MonoBehaviour
{
	private void Awake()
	{
	}

	// Opening a stage raises the saved progress to it (stages before it stay open) and saves it.
	public void OnClickOpenDreamStage()
	{
		Global.currentStageId = Mathf.Max(Global.currentStageId, StageManager.DREAM_ID);
		PlayerPrefs.SetInt("advancedStage", Global.currentStageId);
		Global.SaveServerData();
	}

	public void OnClickOpenNyantopiaStage()
	{
		Global.currentStageId = Mathf.Max(Global.currentStageId, StageManager.NYANTOPIA_ID);
		PlayerPrefs.SetInt("advancedStage", Global.currentStageId);
		Global.SaveServerData();
	}
}
