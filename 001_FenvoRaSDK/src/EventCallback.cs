using System;

namespace FenvoRa.SDK
{
    public class EventCallback
    {
        /// <summary>
        /// Each delegate field is public and starts as null until a caller assigns it.
        /// </summary>
        public Action<string> error;
        public Action<string> success;
        public Action<string> failure;
        public Action cancel;
        public Action complete;
        public Action process;

        /// <summary>
        /// These handlers have empty bodies and do not invoke the matching delegate fields, so
        /// assigned actions never run through them.
        /// </summary>
        public void OnSuccess(string value) { }
        public void OnFailure(string value) { }
        public void OnError(string value) { }
        public void OnCancel() { }
        public void OnComplete() { }
        public void OnProcess() { }
    }
}
