public enum StageLevel
{
	/// <summary>
	/// NONE takes 0, so S1 to S5 are 1 to 5.
	/// </summary>
	NONE,
	S1,
	S2,
	S3,
	S4,
	S5,
}
