// Stand-in for the Kakao sign-in SDK's manager (no Kakao here): its sign-in try at start finds no Kakao account; SignIn signs in the
// device's local account; no cloud save file exists.
using UnityEngine;

public class KakaoSignInManager
{
    private static KakaoSignInManager _instance;
    public static KakaoSignInManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new KakaoSignInManager();
            return _instance;
        }
    }

    public bool isSignedIn;

    // The SDK tries to sign in once when the game starts.
    public bool isSignInFirstTry = true;

    public bool isCloudSaveFileExsit;

    public void SignIn()
    {
        isSignedIn = true;
        Debug.Log("[kakao] signed in " + SystemInfo.deviceUniqueIdentifier);
    }
}
