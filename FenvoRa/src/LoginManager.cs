using System;
using System.Collections;
using System.Collections.Generic;
using FenvoRa.SDK;
using FenvoRa.SDK.Models;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Keeps the signed-in player, the current login platform and the pending login and link callbacks.
/// The pid, token, uid, sid and userName getters dereference the cached player without a null
/// check, so read them only while HasPlayer is true.
/// </summary>
public class LoginManager : Singleton<LoginManager> {
	
	// 로그인 콜백
	private Action<bool, string> mLoginCallback;

	// 연결 콜백
	private Action<LcpResult, string> mConnectCallback;

	// 캐싱한 플레이어 정보
	private Player cachedPlayerData;

	// 로그인 ID
	private string lid;

	// 로그인 성공, 실패 이벤트 콜백
	private EventCallback loginCallback;

	// 로그인 데이터 콜백
	private EventCallback authDataCallback;
	
	// Login Platform List
	private readonly List<AuthType> loginPlatformList = new List<AuthType>() {
		AuthType.LC_IL_DEVICE_ID,
		AuthType.LC_IL_FB, 
		AuthType.LC_IL_GL, 
		AuthType.LC_IL_APPLE_ID
	};

	private void Awake() {
		loginCallback = new EventCallback {
			success = (authData) => { LoginSuccess(authData); mLoginCallback?.Invoke(true, authData); ReleaseLoginCallback(); },
			failure = (code) => { LoginFailed(code); mLoginCallback?.Invoke(false, code); ReleaseLoginCallback(); },
			error = (error) => { LoginError(error); mLoginCallback?.Invoke(false, error); ReleaseLoginCallback(); },
			cancel = () => { LoginCancel(); mLoginCallback?.Invoke(false, null); ReleaseLoginCallback(); }
		};
		authDataCallback = new EventCallback {
			success = (authData) => { AuthDataSuccess(authData); mConnectCallback?.Invoke(LcpResult.Success, authData); },
			failure = (code) => { AuthDataFailed(code); mConnectCallback?.Invoke(LcpResult.Fail, code); },
			error = (code) => { AuthDataError(code); mConnectCallback?.Invoke(LcpResult.Fail, code); },
			cancel = () => { AuthDataCancel(); mConnectCallback?.Invoke(LcpResult.Cancel, null); }
		};
	}

	#region Login Timeout
	
	// 로그인 타임 아웃
	private Coroutine _loginTimeout;

	#endregion
	
	public bool HasPlayer {
		get {
			return cachedPlayerData != null;
		}
	} 

	public string pid {
		get {
			return cachedPlayerData.authorizer.pid;
		}
	}

	public string token {
		get{
			return cachedPlayerData.authorizer.token;
		}
	}

	public string uid {
		get {
			return cachedPlayerData.authorizer.uid;
		}
	}

	// 플레이어의 session id
	private string sid {
		get {
			return cachedPlayerData.authorizer.sid;
		}
	}

	// 플레이어의 닉네임
	public string userName {
		get {
			return cachedPlayerData.userInfo.name;
		}
	}

	// 휴면 계정
	public bool IsDormant {
		get {
			return HasPlayer && cachedPlayerData.is_dormant == true;
		}
	}

	/// <summary>
	/// 자동 로그인 되었는지
	/// </summary>
	public bool IsLogin() {
		return LC.IsLogin();
	}
	
	public void Logout() {
		LC.Logout();
	}
	
	#region Login Function
	public AuthType curLoginPlatform { get; private set; }

	private AuthType GetAuthType(LoginPlatform loginType) {
		// A plain enum cast, so LoginPlatform values must match AuthType values one for one or the
		// wrong platform is used.
		return (AuthType)loginType;
	}

	/// <summary>
	/// loginType - 로그인 할 플랫폼
	/// </summary>
	public void Login(LoginPlatform loginType, Action<bool, string> callback) {
		var authType = GetAuthType(loginType);

		Login(authType, callback);
	}


	/// <summary>
	/// loginType - 로그인 할 플랫폼
	/// </summary>
	public void Login(AuthType loginType, Action<bool, string> callback) {
		curLoginPlatform = loginType;

		// Registering restarts the 30 second realtime timeout, so a second Login call drops the
		// previous callback and timer instead of running two at once.
		RegistLoginCallback(callback);

		// The SDK gets the loginCallback event field, not mLoginCallback, so the callback passed
		// in is only stored here.
		LC.Login(loginType, loginCallback);
	}
	#endregion

	#region Connect Function
	public bool IsLogin(LoginPlatform loginType) {
		AuthType type = GetAuthType(loginType);

		return IsLogin(type);
	}
	
	public bool IsLogin(AuthType authType) {
		// Any non-null auth entry for the type counts as signed in with it.
		if(LC.Auth(authType) != null) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// 로그인이 된 상태에서 다른 authority 의 처리를 할 수 있도록 합니다
	/// </summary>
	public void Connect(LoginPlatform type, Action<LcpResult,string> callback) {
		AuthType authType = GetAuthType(type);

		Connect(authType, callback);
	}

	
	/// <summary>
	/// 로그인이 된 상태에서 다른 authorizer 의 처리를 할 수 있도록 합니다
	/// </summary>
	public void Connect(AuthType type, Action<LcpResult,string> callback) {
		RegistAuthDataCallback(callback);

		LC.Connect(type, authDataCallback);
	}
	#endregion
	
	#region Get Auth Data
	public string GetAuthData(AuthType type) {
		return LC.GetPlatformToken(type);
	}
	#endregion

	#region Login/AuthData Callbacks
	/// <summary>
	/// 로그인의 타임 아웃 코루틴
	/// </summary>
	private IEnumerator CoLoginTimeout(float time) {
		yield return new WaitForSecondsRealtime(time);
		_loginTimeout = null;
		loginCallback.error("timeout");
	}
	
	/// <summary>
	/// 로그인의 결과를 받는 콜백
	/// </summary>
	/// <param name="callback"></param>
	private void RegistLoginCallback(Action<bool, string> callback) {
		mLoginCallback = callback;
	   
		if(_loginTimeout != null) {
			StopCoroutine(_loginTimeout);
			_loginTimeout = null;
		}
	   
		// WaitForSecondsRealtime ignores timeScale, so a paused game still counts down.
		_loginTimeout = StartCoroutine(CoLoginTimeout(30));
	}
	

	/// <summary>
	/// 등록한 로그인 콜백을 해제합니다.
	/// </summary>
	public void ReleaseLoginCallback() {
		mLoginCallback = null;
	   
		if(_loginTimeout != null) {
			StopCoroutine(_loginTimeout);
			_loginTimeout = null;
		}
	}
	
	/// <summary>
	/// auth data 결과를 받는 콜백
	/// </summary>
	/// <param name="callback"></param>
	private void RegistAuthDataCallback(Action<LcpResult, string> callback) {
		mConnectCallback = callback;
	}

	/// <summary>
	/// 등록한 auth data 콜백을 해제합니다.
	/// </summary>
	public void ReleaseAuthDataCallback() {
		mConnectCallback = null;
	}
	
	/// <summary>
	/// 로그인이 성공했을 경우 실행되는 콜백
	/// </summary>
	public void LoginSuccess(string authData) {
		// DateTime.Now.Millisecond is the 0–999 part of the current second, not a timestamp;
		// 12:00:03.250 logs "250".
		var dict_patternB = new Dictionary<string, string>() { 
			{"login_platform", LoginPlatformUtil.Convert(curLoginPlatform) },
			{"millis(Login_Success)" , DateTime.Now.Millisecond.ToString() }
		};

		FirebaseManager.LogEvent("Login_Success", dict_patternB);

		PlatformManager.SetPolicyUpdate(JObject.Parse(authData));
	   
		// Cached before the case call because uid, pid and sid below read from cachedPlayerData.
		cachedPlayerData = LC.GetData();
		
		CaseManager.Call(LcpCase.GET_PLAYERDATA, new string[] { uid, pid, sid });
	}

	/// <summary>
	/// 로그인이 실패했을 경우 실행되는 콜백
	/// </summary>
	public void LoginFailed(string code) {
		cachedPlayerData = null;
	   
		// A network error during Apple sign-in switches the platform to Google and returns before
		// logging, so no Login_Error event is sent for it.
		if(curLoginPlatform == AuthType.LC_IL_APPLE_ID &&
		   code == "ERROR_NETWORK") {
			curLoginPlatform = AuthType.LC_IL_GL;
			return;
		}

		var dict_patternC = new Dictionary<string, string>() { {"login_platform", LoginPlatformUtil.Convert(curLoginPlatform) }, { "millis(Error)" , DateTime.Now.Millisecond.ToString() } };

		FirebaseManager.LogEvent("Login_Error", dict_patternC);
	}

	/// <summary>
	/// 로그인이 에러가 발생했을 경우 실행되는 콜백
	/// </summary>
	/// <param name="error"></param>
	public void LoginError(string error) {
		cachedPlayerData = null;
	   
		var dict_patternC = new Dictionary<string, string>() { {"login_platform", LoginPlatformUtil.Convert(curLoginPlatform) }, { "millis(Error)" , DateTime.Now.Millisecond.ToString() }, { "message" ,error} };

		FirebaseManager.LogEvent("Login_Error", dict_patternC);
	}

	public void LoginCancel() {
		cachedPlayerData = null;
	   
		// Cancelling Apple sign-in also falls back to Google; cancels on other platforms only
		// clear the player.
		if(curLoginPlatform == AuthType.LC_IL_APPLE_ID) {
			curLoginPlatform = AuthType.LC_IL_GL;
			return;
		}
	}

	/// <summary>
	/// auth data 결과가 성공했을 경우 실행되는 콜백
	/// </summary>
	public void AuthDataSuccess(string authData) {
		var dict_patternB = new Dictionary<string, string>() { 
			{"loginPlatform", LoginPlatformUtil.Convert(curLoginPlatform) },
			{"millis(AuthData_Success)" , DateTime.Now.Millisecond.ToString() }
		};

		FirebaseManager.LogEvent("AuthData_Success", dict_patternB);

		// Stored as the AuthType's integer value, so reordering the enum changes what a saved
		// value means.
		LCUser.SetInt("lastLoginPlatform" , (int)curLoginPlatform);

		// Shows loading only while cases are still queued; with a count of zero nothing is shown.
		if(CaseManager.Instance.count > 0) {
			UIManager.Instance.ShowLoading();
		}
	}

	/// <summary>
	/// auth data 결과가 실패했을 경우 실행되는 콜백
	/// </summary>
	/// <param name="code"></param>
	public void AuthDataFailed(string code) {
		UIManager.Instance.ShowRetryPopup(
			() => {
				// Logout and the return to intro are skipped while the store is busy, so retrying
				// then leaves the player signed in on this screen.
				if(!StoreManager.Instance.isBusy) {
					Logout();

					LoginScene.Instance.OnMoveToIntro();
				}
			}, LocalizationManager.GetText("login_fail_failed_login"));

		// This path logs two events: AuthData_Failed and also Login_Error.
		var dict_log = new Dictionary<string, string>() { {"login_platform", LoginPlatformUtil.Convert(curLoginPlatform) }, { "millis(AuthData_Failed)" , DateTime.Now.Millisecond.ToString() } };
		FirebaseManager.LogEvent("AuthData_Failed", dict_log);

		var dict_patternC = new Dictionary<string, string>() { {"login_platform", LoginPlatformUtil.Convert(curLoginPlatform) }, { "millis(Error)" , DateTime.Now.Millisecond.ToString() } };
	   
		FirebaseManager.LogEvent("Login_Error", dict_patternC);
	}

	/// <summary>
	/// auth data 결과가 취소되었을 경우 실행되는 콜백
	/// </summary>
	public void AuthDataCancel() {
		UIManager.Instance.ShowRetryPopup(() => {
			LoginScene.Instance.OnMoveToIntro();
		});
	}

	/// <summary>
	/// auth data 결과가 에러되었을 경우 실행되는 콜백
	/// </summary>
	/// <param name="code"></param>
	public void AuthDataError(string code) {
		UIManager.Instance.ShowRetryPopup(() => {
			LoginScene.Instance.OnMoveToIntro();
		});

		// Built with the AuthData_Failed key but sent under the Login_Error event name.
		var dict_log = new Dictionary<string, string>() { {"login_platform", LoginPlatformUtil.Convert(curLoginPlatform) }, { "millis(AuthData_Failed)" , DateTime.Now.Millisecond.ToString() } };
		FirebaseManager.LogEvent("Login_Error", dict_log);
	}	
	#endregion

	/// <summary>
	/// The signed-in player's uid; empty before a sign-in.
	/// </summary>
	public string GetCachedUid() {
		return HasPlayer ? uid : string.Empty;
	}
}
