using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Networking;

namespace FenvoRa.SDK {
    public class WebCommunicator {
        /// <summary>
        /// Readonly fixes only the queue reference; its items are still added and removed, oldest
        /// first.
        /// </summary>
        private readonly Queue<RequestData> requestQueue;

        private int timeout;

        private int retry;

        public WebCommunicator SetTimeout(int sec) {
            return default;
        }

        public WebCommunicator SetRetry(int count) {
            return default;
        }

        /// <summary>
        /// The returned IEnumerator only does work as it is iterated, for example when passed to
        /// StartCoroutine.
        /// </summary>
        public IEnumerator RequestProcess() {
            return default;
        }

        private UnityWebRequest NewWebRequest(RequestData data) {
            return default;
        }

        public RequestData Post(string url) {
           return default;
        }

        public RequestData Get(string url) {
          return default;
        }
    }

    /// <summary>
    /// Method is readonly, so a request cannot switch between GET and POST after construction.
    /// </summary>
    public class RequestData {
        public readonly string Method;

        /// <summary>
        /// Static, so one default callback is shared by all requests.
        /// </summary>
        private static readonly Action<string> _defaultAction;

        public string Url { get; }

        public IDictionary<string, string> Headers { get; private set; }

        public string Body { get; private set; }

        public Action<string> Success { get; private set; }

        public Action<string> Error { get; private set; }

        public RequestData SetHeaders(IDictionary<string, string> value) {
            return default;
        }

        public RequestData SetBody(string value) {
            return default;
        }

        public RequestData SetOnSuccess(Action<string> value) {
            return default;
        }

        public RequestData SetOnError(Action<string> value) {
            return default;
        }
    }
}
