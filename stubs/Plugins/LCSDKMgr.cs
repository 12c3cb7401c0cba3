// Stand-in for the LC SDK's facade (no service here): events and boss achievements are logged; the user id is the LC sign-in stand-in's account.
using UnityEngine;

public class LCSDKMgr
{
    public static LCSDKMgr Instance { get; } = new LCSDKMgr();

    public string getUserID()
    {
        return LC.GetData().user_id;
    }

    public void eventPost(string name, string uid)
    {
        Debug.Log("LCSDK event: " + name + " (" + uid + ")");
    }

    public void unlockAchievement_Boss(bool[] achievements)
    {
        Debug.Log("LCSDK boss achievement: " + System.Array.IndexOf(achievements, true));
    }
}
