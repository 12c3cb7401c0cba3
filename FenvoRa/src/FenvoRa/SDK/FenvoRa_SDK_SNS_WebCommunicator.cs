/*
 * Queues HTTP GET and POST requests and sends them one at a time from a coroutine. Get and Post
 * create a RequestData, enqueue it and return it, so the caller chains header, body and callback
 * setters onto it before RequestProcess reaches it. SetTimeout and SetRetry return the same
 * communicator for chaining and apply to every request it later sends. RequestProcess builds a
 * fresh UnityWebRequest for each attempt from the queued data and reports the outcome through that
 * request's Success or Error callback.
 */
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
            timeout = sec;
            return this;
        }

        public WebCommunicator SetRetry(int count) {
            retry = count;
            return this;
        }

        /// <summary>
        /// The returned IEnumerator only does work as it is iterated, for example when passed to
        /// StartCoroutine.
        /// </summary>
        public IEnumerator RequestProcess() {
            while (requestQueue.Count > 0) {
                RequestData data = requestQueue.Dequeue();
                // Runs retry + 1 attempts: with retry 1, a failed first send is tried once more,
                // and Error fires only if the second also fails. A negative retry skips the loop,
                // so the request is dropped with no callback.
                for (int attempt = 0; attempt <= retry; attempt++) {
                    // A new request is built for each attempt and disposed when that attempt ends,
                    // since a UnityWebRequest is sent only once.
                    using (UnityWebRequest request = NewWebRequest(data)) {
                        // Suspends the coroutine until this request completes or fails.
                        yield return request.SendWebRequest();
                        if (request.result == UnityWebRequest.Result.Success) {
                            data.Success?.Invoke(request.downloadHandler.text);
                            break;
                        }
                        // Earlier failures are retried silently; only the last attempt's error
                        // reaches the caller.
                        if (attempt == retry)
                            data.Error?.Invoke(request.error);
                    }
                }
            }
        }

        private UnityWebRequest NewWebRequest(RequestData data) {
            UnityWebRequest request = new UnityWebRequest(data.Url, data.Method);
            request.downloadHandler = new DownloadHandlerBuffer();
            if (data.Body != null)
                request.uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(data.Body));
            if (data.Headers != null)
                foreach (KeyValuePair<string, string> header in data.Headers)
                    request.SetRequestHeader(header.Key, header.Value);
            // The timeout is read when the request is built, so a SetTimeout call after enqueueing
            // still applies to requests not yet sent.
            request.timeout = timeout;
            return request;
        }

        /// <summary>
        /// The request's fields are read only when it is dequeued, so setters chained on the
        /// returned object take effect if they run before RequestProcess reaches it.
        /// </summary>
        public RequestData Post(string url) {
            RequestData data = new RequestData(UnityWebRequest.kHttpVerbPOST, url);
            requestQueue.Enqueue(data);
            return data;
        }

        public RequestData Get(string url) {
            RequestData data = new RequestData(UnityWebRequest.kHttpVerbGET, url);
            requestQueue.Enqueue(data);
            return data;
        }

        public WebCommunicator() {
            requestQueue = new Queue<RequestData>();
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
            Headers = value;
            return this;
        }

        public RequestData SetBody(string value) {
            Body = value;
            return this;
        }

        public RequestData SetOnSuccess(Action<string> value) {
            Success = value;
            return this;
        }

        public RequestData SetOnError(Action<string> value) {
            Error = value;
            return this;
        }

        public RequestData(string method, string url) {
            Method = method;
            Url = url;
            Success = _defaultAction;
            Error = _defaultAction;
        }
    }
}
