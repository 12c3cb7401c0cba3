/*
 * Groups optional outcome delegates: callers assign the fields they need, and reporting code calls
 * the matching On method, which invokes the delegate or does nothing when it is null.
 */
using System;

namespace FenvoRa.SDK
{
    public class EventCallback
    {
        /// <summary>
        /// error, success and failure receive a string value; cancel, complete and process take no
        /// arguments.
        /// </summary>
        public Action<string> error;
        public Action<string> success;
        public Action<string> failure;
        public Action cancel;
        public Action complete;
        public Action process;

        /// <summary>
        /// Each handler runs its matching delegate field when one is assigned.
        /// </summary>
        public void OnSuccess(string value) { success?.Invoke(value); }
        public void OnFailure(string value) { failure?.Invoke(value); }
        public void OnError(string value) { error?.Invoke(value); }
        public void OnCancel() { cancel?.Invoke(); }
        public void OnComplete() { complete?.Invoke(); }
        public void OnProcess() { process?.Invoke(); }
    }
}
