public enum StageIndex
{
	/// <summary>
	/// ClearCountMax is the only member, with value 0.
	/// </summary>
	ClearCountMax,
}
