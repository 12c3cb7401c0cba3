/// <summary>
/// AppsFlyer event names the game sends (AppsFlyer's own in-app event types).
/// </summary>
public static class AppEventCodes
{
	public const string TutoComplete = "af_tutorial_completion";
}
