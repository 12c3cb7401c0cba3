/*
 * Declares a debug helper class holding a stack frame field and a string Log method.
 */
using System.Diagnostics;
using UnityEngine;

namespace FenvoRa.SDK
{
    public class DebugExtention
    {
        private System.Diagnostics.StackFrame callstack;
        public void Log(string s) { }
    }
}
