using UnityEngine;

/// <summary>
/// SceneTable puts this on the Collection scene's uiOption object.
/// </summary>
public class UIManagerLobby : MonoBehaviour
{
	public void TutorialCheckTwo(int step)
	{
	}
}
