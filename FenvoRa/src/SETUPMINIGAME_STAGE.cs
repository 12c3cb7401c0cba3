public class SETUPMINIGAME_STAGE
{
	/// <summary>
	/// Null until assigned; nothing else is held.
	/// </summary>
	public KeepFishData keep;
}
