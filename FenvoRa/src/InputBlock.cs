public static class InputBlock
{
	/// <summary>
	/// One flag for the whole program, true until something clears it.
	/// </summary>
	public static bool touchable = true;
}
