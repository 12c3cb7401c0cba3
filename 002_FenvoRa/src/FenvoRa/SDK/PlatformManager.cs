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
		}

		public static string GetServerUrl()
		{
			return null;
		}

		/// <summary>
		/// T must have a public parameterless constructor.
		/// </summary>
		public static bool IsPlugin<T>() where T : new()
		{
			return default(bool);
		}

		private static string ReadApplicationId()
		{
			return null;
		}

		public static string GetApplicationId()
		{
			return null;
		}

		public static void Init(GameObject gameObject)
		{
		}

		/// <summary>
		/// The init callback is passed alongside the GameObject the plugin is added to.
		/// </summary>
		private static void AddPlugin<T>(GameObject gameObject, Action init)
		{
		}

		public static bool PolicyUpdateCheck()
		{
			return default(bool);
		}

		public static void SetPolicyUpdate(JObject userPolicyResult)
		{
		}

		public static string GetServerState(AuthType authType)
		{
			return null;
		}

		public static void SetAuthState(string state)
		{
		}

		public static string NewAuthState(AuthType authType)
		{
			return null;
		}

		/// <summary>
		/// The result pairs an auth type with a bool.
		/// </summary>
		public static Tuple<AuthType, bool> CheckAuthState(string checkAuthState)
		{
			return null;
		}
	}
}
