using UnityEngine;

public class Storage
{
	private static Storage _instance;
	public static Storage instance => _instance ?? (_instance = new Storage());

	public void SaveActivity(int at, int value)
	{
		// One key per slot, e.g. slot 3 is "Activity_3"; Save writes it to disk at once.
		PlayerPrefs.SetInt("Activity_" + at, value);
		PlayerPrefs.Save();
	}
}
