public enum StageIndex
{
	ClearCountMax,
}
