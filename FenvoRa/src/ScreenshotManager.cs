using System.Collections;
using System.Linq;
using UnityEngine;

public class ScreenshotManager : MonoBehaviour
{
	private static ScreenshotManager _instance;
	public static ScreenshotManager instance => _instance ?? (_instance = new GameObject(nameof(ScreenshotManager)).AddComponent<ScreenshotManager>());

	public IEnumerator CaptureForCollection(Fish.Info fish, StageLevel level, bool kingSize)
	{
		// Waiting for the end of the frame lets rendering finish first; a fish with no text entry
		// shares null.
		yield return new WaitForEndOfFrame();
		ShareManager.Share(DataManager.instance.fishTextData.FirstOrDefault(x => x.id == fish.name)?.text);
	}
}
