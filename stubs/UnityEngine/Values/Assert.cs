// Stand-in for UnityEngine.Assertions.Assert (no Unity here): throws AssertionException when a check fails.
using System;

namespace UnityEngine.Assertions
{
    public class AssertionException : Exception
    {
        public AssertionException(string message, string userMessage) : base(userMessage == null ? message : message + "\n" + userMessage) { }
    }

    public static class Assert
    {
        public static void IsTrue(bool condition) { IsTrue(condition, null); }
        public static void IsTrue(bool condition, string message)
        {
            if (!condition) throw new AssertionException("Assertion failure. Value was False\nExpected: True", message);
        }
    }
}
