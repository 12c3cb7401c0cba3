/// <summary>
/// Where an activity happens. SCENE_AT is its only value, 0.
/// </summary>
public enum ActivityAt
{
	SCENE_AT,
}
