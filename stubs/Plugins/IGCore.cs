// Stand-in for the LC SDK's IGCore library: its log helper (written to the engine's log) and its input namespace, which the SDK files import.
using UnityEngine;

namespace IGCore.Utilities
{
    public static class Log
    {
        public static void Info(string message)
        {
            Debug.Log(message);
        }

        public static void Error(string message, params object[] args)
        {
            Debug.LogError(args.Length == 0 ? message : string.Format(message, args));
        }
    }
}

namespace IGCore.IGInput
{
    internal static class NamespaceAnchor { }
}
