// Stand-in for the LC SDK's case dispatcher: runs a platform call (a case) with its arguments; here a call is answered at once on this machine, so none stays queued.
using UnityEngine;

public class CaseManager
{
    private static CaseManager _instance;

    public static CaseManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new CaseManager();
            return _instance;
        }
    }

    // The cases still waiting for their answer (none here: each is answered when it is called).
    public int count;

    public static void Call(LcpCase lcpCase, string[] args)
    {
        Debug.Log("[lcp] " + lcpCase + " " + string.Join(" ", args));
    }
}
