/// <summary>
/// A stage's king-size fish and the size kept of it.
/// </summary>
public class KingSizeInfo
{
	public SETUPMINIGAME_STAGE stage;
	public CollectionManager.CollectionInfo fish;

	public KingSizeInfo(SETUPMINIGAME_STAGE stage, CollectionManager.CollectionInfo fish)
	{
		this.stage = stage;
		this.fish = fish;
	}
}
