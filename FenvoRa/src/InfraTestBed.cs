/*
 * Drives backend calls from UI buttons and keys and reports each outcome on screen. The login,
 * connect, save, load and invoice handlers set the shared mProgress flag before calling
 * APIConnecter and clear it in the callback, where they write a success or fail label to
 * txtLastAction. Update refreshes the account identifier and server seconds every frame. On the E
 * or R key it runs a level extension check that posts the extension either directly or after a
 * watched ad, and shows a limit popup when the check fails.
 */
using static LC;
using static LCSDK;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class InfraTestBed : MonoBehaviour
{
    public Text txtStatus;
    public Text txtLastAction;

    public Text txtServerTime;

    /// <summary>
    /// Reused buffer for the status texts; setting Length to zero before each write avoids building
    /// a new string builder every frame.
    /// </summary>
    private System.Text.StringBuilder mSb;

    /// <summary>
    /// Platform from the most recent LoginProcess call. OnClickConnect passes it on, so before any
    /// login it holds the enum's default value.
    /// </summary>
    private LoginPlatform mPlatform;

    /// <summary>
    /// Set while a request chain is in flight; handlers that check it ignore a click or key until
    /// the matching callback clears it.
    /// </summary>
    private bool mProgress;

  
    private void Awake()
    {
        mSb = new System.Text.StringBuilder(1024);
    }

    public void OnClickLoginGuest()
    {
        Debug.Log("-- LoginGuest");
        LoginProcess(LoginPlatform.Guest, null);
    }

    public void OnClickLoginGoogle()
    {
        Debug.Log("-- LoginGoogle");
        LoginProcess(LoginPlatform.Google, "YOUR_GOOGLE_ID_TOKEN");
    }

    public void OnClickLoginFacebook()
    {
        Debug.Log("-- LoginFacebook");
        LoginProcess(LoginPlatform.Facebook, "YOUR_FACEBOOK_ACCESS_TOKEN");
    }

    public void OnClickLoginGameCenter()
    {
        Debug.Log("-- LoginGameCenter");
        LoginProcess(LoginPlatform.GameCenter, "YOUR_GAMECENTER_TOKEN");
    }

    private void LoginProcess(LoginPlatform platform, string token)
    {
        // A second login while one is pending is dropped rather than queued.
        if (mProgress)
            return;

        // Recorded before the request, so a failed login still changes the platform that Connect
        // will use.
        mPlatform = platform;
        mProgress = true;
        APIConnecter.Instance.Login(platform, token, (result) =>
        {
            mProgress = false;
            if (result.code == ServerAnswer.Success)
            {
                txtLastAction.text = "Login Success";
            }
            else
            {
                txtLastAction.text = "Login Fail";
            }
        });
    }

    public void OnClickConnect()
    {
        if (mProgress)
            return;

        Debug.Log("-- Connect");
        mProgress = true;
        APIConnecter.Instance.Connect(mPlatform, null, ConnectType.Normal, (result, data) =>
        {
            mProgress = false;
            txtLastAction.text = result == ServerState.Success ? "Connect Success" : "Connect Fail";
        });
    }

    public void OnClickSave()
    {
        Debug.Log("-- Save State");
        mProgress = true;
        APIConnecter.Instance.SaveState(1, (result) => {

            mProgress = false;
            if(result)
            {
                txtLastAction.text = "Save Success";
            }
            else
            {
                txtLastAction.text = "Save Fail";
            }
        });
    }

    public void OnClickLoad()
    {
        Debug.Log("-- Load State");
        mProgress = true;
        APIConnecter.Instance.LoadState((result) => { 

            mProgress = false;
            // Only ServerState.EMPTY is treated as failure here; any other returned state is shown
            // as success.
            if(result == ServerState.EMPTY)
            {
                txtLastAction.text = "Load Fail";
            }
            else
            {
                txtLastAction.text = "Load Success";
            }
        });
    }

    public void OnClickInvoice()
    {
        if (mProgress)
            return;

        Debug.Log("-- Invoice");
        mProgress = true;
        APIConnecter.Instance.Invoice(new UnityEngine.Purchasing.Product(), "TEST_ORDER_ID", "TEST_RECEIPT", (result) =>
        {
            mProgress = false;
            txtLastAction.text = result == ServerState.Success ? "Invoice Success" : "Invoice Fail";
        });
    }

    private void UpdateStatus()
    {
        // Rebuilds the buffer if it is missing, so the status write never works on a null builder.
        if (mSb == null)
            mSb = new System.Text.StringBuilder(1024);

        mSb.Length = 0;
        mSb.AppendFormat("<b>{0}</b>", Service.Instance.Account.UserIdentifier);
        txtStatus.text = mSb.ToString();

        mSb.Length = 0;
        mSb.Append(TimeManager.GetCurSeconds());
        txtServerTime.text = mSb.ToString();
    }

    private void Update()
    {
        UpdateStatus();
        // E key path: checks whether the level can be extended and, on Success, posts the
        // extension at once. Otherwise it logs the limit and shows the PopExtendLimit2 popup with
        // the remaining and total counts from the preview.
        if (!mProgress && Input.GetKeyDown(KeyCode.E))
        {
            mProgress = true;
            APIConnecter.Instance.CheckExtendAbility(
                AbilityExtend.Level, 
                (limit, preview) => 
                {
                    if (limit == ExtendLimit.Success)
                    {
                        APIConnecter.Instance.PostExtendAbility(
                            AbilityExtend.Level, 
                            (result2) =>
                            {
                                mProgress = false;
                                Debug.LogError(result2);
                                Debug.LogError(Service.Instance.User.Level);
                            });
                    }
                    else
                    {
                        // Cleared before the popup prefab loads, so another key press can start a
                        // new check while the popup is still appearing.
                        mProgress = false;
                        Debug.LogError(limit);

                        ResourceManager.Instance.LoadOrLog("Assets/Prefabs/PopExtendLimit2.prefab",(go)=> 
                        {
                            GameObject obj = GameObject.Instantiate(go);
                            PopExtendLimit2 pop = obj.GetComponent<PopExtendLimit2>();
                            pop.Init(preview.Remain, preview.Total);
                        });
                    }
                });
        }
        else if (!mProgress && Input.GetKeyDown(KeyCode.R))
        {
            // R key path: runs the same check, but on Success it first fetches the ad place from
            // GetAdInfo and plays that ad. The extension is posted only if the ad was watched to
            // completion, and the flag is cleared on each exit of this chain.
            mProgress = true;
            APIConnecter.Instance.CheckExtendAbility(
                AbilityExtend.Level,
                (limit, preview) =>
                {
                    if (limit == ExtendLimit.Success)
                    {
                        APIConnecter.Instance.GetAdInfo(
                            AbilityExtend.Level,
                            (result2) =>
                            {
                                LabelSdk.ShowPlaceAd(result2.place, (result3) =>
                                {
                                    if(result3.WatchCompleted)
                                    {
                                        APIConnecter.Instance.PostExtendAbility(
                                            AbilityExtend.Level,
                                            (result4) =>
                                            {
                                                mProgress = false;
                                                Debug.LogError(result2);
                                                Debug.LogError(Service.Instance.User.Level);
                                            });
                                    }
                                    else
                                    {
                                        mProgress = false;
                                        Debug.LogError(result3);
                                    }
                                });
                            });
                    }
                    else
                    {
                        mProgress = false;
                        Debug.LogError(limit);

                        ResourceManager.Instance.LoadOrLog("Assets/Prefabs/PopExtendLimit.prefab", (go) =>
                        {
                            GameObject obj = GameObject.Instantiate(go);
                            PopExtendLimit pop = obj.GetComponent<PopExtendLimit>();
                            pop.Init(preview.Remain, preview.Total);
                        });
                    }
                });
        }

    }
}
