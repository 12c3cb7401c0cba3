using UnityEngine;

public class OceanManager : MonoBehaviour
{
	private static OceanManager _instance;
	/// <summary>
	/// Always creates its own object on first access; the scene is never searched.
	/// </summary>
	public static OceanManager instance => _instance ?? (_instance = new GameObject(nameof(OceanManager)).AddComponent<OceanManager>());

	public StageData UpdateStageData(int stageId)
	{
		return StageManager.GetStageData(stageId);
	}
}
