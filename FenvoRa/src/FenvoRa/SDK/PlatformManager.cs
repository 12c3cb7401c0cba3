using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace FenvoRa.SDK
{
	public class PlatformManager
	{
		protected static string serviceUrl;

		protected static string applicationId;

		protected static bool debugMode;

		protected static string testUrl;

		protected static bool testMode;

		protected static string packageName;

		protected static string version;

		protected static string environment;

		protected static string locale;

		protected static string deviceUniqueIdentifier;

		protected static string operatingSystem;

		protected static string deviceName;

		protected static string deviceModel;

		protected static string ip;

		private static List<string> plugins;

		/// <summary>
		/// These PlayerPrefs keys are stored on the device, so changing a key makes values saved
		/// under the old one unreadable.
		/// </summary>
		private const string PLAYERPREFS_POLICY_TIME_KEY = "__policy_time";

		private const string PLAYERPREFS_PRIVACY_KEY = "__privacy";

		private const string PLAYERPREFS_RESTRICT_KEY = "__restrict";

		/// <summary>
		/// 172800 seconds is 48 hours (2 × 24 × 3600).
		/// </summary>
		private const int expireSeconds = 172800;

		/// <summary>
		/// Holds an auth type paired with a string state value.
		/// </summary>
		private static Tuple<AuthType, string> CursorAuthTuple;

		public static void SetTestUrl(string url)
		{
			testUrl = url;
			testMode = !string.IsNullOrEmpty(url);
		}

		public static string GetServerUrl()
		{
			return testMode ? testUrl : serviceUrl;
		}

		/// <summary>
		/// T must have a public parameterless constructor.
		/// </summary>
		public static bool IsPlugin<T>() where T : new()
		{
			return plugins != null && plugins.Contains(typeof(T).Name);
		}

		private static string ReadApplicationId()
		{
			return Application.identifier;
		}

		public static string GetApplicationId()
		{
			if (string.IsNullOrEmpty(applicationId))
			{
				applicationId = ReadApplicationId();
			}
			return applicationId;
		}

		public static void Init(GameObject gameObject)
		{
			packageName = Application.identifier;
			version = Application.version;
			locale = Application.systemLanguage.ToString();
			deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
			operatingSystem = SystemInfo.operatingSystem;
			deviceName = SystemInfo.deviceName;
			deviceModel = SystemInfo.deviceModel;
			GetApplicationId();

			plugins = new List<string>();
			AddPlugin<Guest>(gameObject, null);
#if UNITY_ANDROID
			AddPlugin<GPGS>(gameObject, () => GPGS.Instance.Init());
			AddPlugin<Facebook>(gameObject, () => Facebook.Instance.Init());
			AddPlugin<Auth>(gameObject, () => Auth.Instance.Init());
#endif
		}

		/// <summary>
		/// The init callback is passed alongside the GameObject the plugin is added to.
		/// </summary>
		private static void AddPlugin<T>(GameObject gameObject, Action init)
		{
			plugins.Add(typeof(T).Name);
			init?.Invoke();
		}

		public static bool PolicyUpdateCheck()
		{
			return PlayerPrefs.GetInt("IsPolicyUpdate", 0) == 1;
		}

		/// <summary>
		/// Keeps the user's policy answer; a policy time other than the one kept before marks the policy as updated.
		/// </summary>
		public static void SetPolicyUpdate(JObject userPolicyResult)
		{
			string policyTime = (string)userPolicyResult["policy_time"];
			if (PlayerPrefs.HasKey(PLAYERPREFS_POLICY_TIME_KEY) && PlayerPrefs.GetString(PLAYERPREFS_POLICY_TIME_KEY) != policyTime)
			{
				PlayerPrefs.SetInt("IsPolicyUpdate", 1);
			}
			PlayerPrefs.SetString(PLAYERPREFS_POLICY_TIME_KEY, policyTime);
			PlayerPrefs.SetInt(PLAYERPREFS_PRIVACY_KEY, (int?)userPolicyResult["privacy"] ?? 0);
			PlayerPrefs.SetInt(PLAYERPREFS_RESTRICT_KEY, (int?)userPolicyResult["restrict"] ?? 0);
		}

		public static string GetServerState(AuthType authType)
		{
			return CursorAuthTuple != null && CursorAuthTuple.Item1 == authType ? CursorAuthTuple.Item2 : null;
		}

		public static void SetAuthState(string state)
		{
			if (CursorAuthTuple != null)
			{
				CursorAuthTuple = new Tuple<AuthType, string>(CursorAuthTuple.Item1, state);
			}
		}

		public static string NewAuthState(AuthType authType)
		{
			string state = Guid.NewGuid().ToString("N");
			CursorAuthTuple = new Tuple<AuthType, string>(authType, state);
			return state;
		}

		/// <summary>
		/// The result pairs an auth type with a bool.
		/// </summary>
		public static Tuple<AuthType, bool> CheckAuthState(string checkAuthState)
		{
			if (CursorAuthTuple == null)
			{
				return null;
			}
			return new Tuple<AuthType, bool>(CursorAuthTuple.Item1, CursorAuthTuple.Item2 == checkAuthState);
		}
	}
}
