/// <summary>
/// The kept (largest) catch of a fish: its size and weight.
/// </summary>
public class KeepFishData
{
	public float keepCm;
	public float weight;

	public KeepFishData(float keepCm, float weight)
	{
		this.keepCm = keepCm;
		this.weight = weight;
	}
}
