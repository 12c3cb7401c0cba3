using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The title's steps that reach outside it: starting the SDKs, signing in, entering the game, asking
/// the player before quitting.
/// </summary>
public static class LocalEvents
{
    private const string NOTIFICATION_ASKED_KEY = "RemoteNotificationPermissionAsked";

    /// <summary>
    /// A coroutine with an action to run when it ends, however it ends.
    /// </summary>
    public class Question
    {
        private readonly IEnumerator _routine;
        private Action _onFinally;

        public Question(IEnumerator routine)
        {
            _routine = routine;
        }

        public Question Finally(Action onFinally)
        {
            _onFinally = onFinally;
            return this;
        }

        public IEnumerator StartCoroutine()
        {
            try
            {
                while (_routine.MoveNext())
                    yield return _routine.Current;
            }
            finally
            {
                _onFinally?.Invoke();
            }
        }
    }

    /// <summary>
    /// The game has started: its start settings run (SDKs, analytics, caches, ads).
    /// </summary>
    public static void GameInitialized()
    {
        Global.GameStartSetting();
    }

    /// <summary>
    /// Signs in with the platform chosen at start (a guest signs in with the device's account), then
    /// with the game server; the user id is known once it answers.
    /// </summary>
    public static void BeginLoading()
    {
        LoginPlatform platform = Global.loginPlatform == LoginPlatform.None ? LoginPlatform.Guest : Global.loginPlatform;
        LoginManager.Instance.Login(platform, delegate (bool isLogin, string authData)
        {
            Debug.Log("[login] " + platform + (isLogin ? " signed in " + LoginManager.Instance.uid : " failed " + authData));
            if (!isLogin)
                return;
            if (LoginManager.Instance.IsDormant)
                DataManager.Instance.PlayerData.DormantUser = true;
            APIConnecter.Instance.LoginAccountPlatform(delegate (ServerState result)
            {
                Debug.Log("[login] " + result + " uid " + APIConnecter.uid);
            });
        });
    }

    /// <summary>
    /// Takes the server's answer for the signed-in user as the connection state.
    /// </summary>
    public static void ResetUserData(ServerState serverState)
    {
        APIConnecter.Instance.isConnect = serverState == ServerState.Success;
    }

    /// <summary>
    /// The terms changed: the player is shown the notice and agrees again.
    /// </summary>
    public static void ShowUpdatePolicyPopup()
    {
        CommonMessagePopupData param = new CommonMessagePopupData();
        param.Message = DataManager.Instance.GameLocalization.FindText("data/Policy_Update_Message");
        param.Button1String = DataManager.Instance.GameLocalization.FindText("data/Policy_Update_Agree");
        param.ConfirmAction = () => { GdprChecker.SetGdprAsAgreed(); };
        Popup.Instance.ShowCommonMessagePopup(param);
    }

    public static void AskRemoteNotificationPermission()
    {
        if (PlayerPrefs.GetInt(NOTIFICATION_ASKED_KEY, 0) == 1)
            return;
        PlayerPrefs.SetInt(NOTIFICATION_ASKED_KEY, 1);
        Debug.Log("[notification] asked for permission");
    }

    /// <summary>
    /// Leaves the title for the home screen, with the scene fade or at once.
    /// </summary>
    public static void EnterGame(bool withFade)
    {
        SceneChanger.instance.SceneChange("Home", withFade ? 0.35f : 0f);
    }

    /// <summary>
    /// The player has answered to quit: a frame later (the popup has closed) the game quits, saving first.
    /// </summary>
    public static Question AskUserQuestionCoroutine()
    {
        return new Question(CoQuit());
    }

    private static IEnumerator CoQuit()
    {
        yield return null;
        Global.QuitApplication();
    }
}
