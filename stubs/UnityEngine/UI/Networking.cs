// Stand-in for UnityEngine.Networking (no Unity here): web requests that reach only this machine (localhost, 127.0.0.1, ::1) over System.Net.Http, sent at once on SendWebRequest; any other host fails as a connection error.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";
        public const string kHttpVerbPUT = "PUT";

        private readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>();

        public UnityWebRequest() : this(null, kHttpVerbGET) { }
        public UnityWebRequest(string url) : this(url, kHttpVerbGET) { }
        public UnityWebRequest(string url, string method) : this(url, method, null, null) { }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url;
            this.method = method;
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public int timeout { get; set; }
        public Result result { get; private set; } = Result.InProgress;
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public bool isDone { get; private set; }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        }

        public static UnityWebRequest Post(string uri, string postData)
        {
            UploadHandlerRaw up = new UploadHandlerRaw(Encoding.UTF8.GetBytes(postData ?? "")) { contentType = "application/x-www-form-urlencoded" };
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), up);
        }

        public static UnityWebRequest Put(string uri, string bodyData)
        {
            return Put(uri, Encoding.UTF8.GetBytes(bodyData ?? ""));
        }

        public static UnityWebRequest Put(string uri, byte[] bodyData)
        {
            return new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData));
        }

        public void SetRequestHeader(string name, string value) { m_Headers[name] = value; }

        // Sends the request now (it finishes before the caller yields on the returned operation).
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // A second call only returns another operation here, while Unity throws when a request
            // is sent twice.
            if (!isDone) Send();
            return new UnityWebRequestAsyncOperation(this);
        }

        private void Send()
        {
            Uri uri;
            if (!Uri.TryCreate(url ?? "", UriKind.Absolute, out uri) || !IsLocal(uri))
            {
                Finish(Result.ConnectionError, "Cannot connect to destination host");
                return;
            }
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    if (timeout > 0) client.Timeout = TimeSpan.FromSeconds(timeout);
                    HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(method ?? kHttpVerbGET), uri);
                    if (uploadHandler != null && uploadHandler.data != null)
                    {
                        request.Content = new ByteArrayContent(uploadHandler.data);
                        if (!string.IsNullOrEmpty(uploadHandler.contentType))
                            request.Content.Headers.TryAddWithoutValidation("Content-Type", uploadHandler.contentType);
                    }
                    foreach (KeyValuePair<string, string> h in m_Headers)
                    {
                        if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
                        {
                            request.Content.Headers.Remove(h.Key);
                            request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                    }
                    using (HttpResponseMessage response = client.Send(request))
                    {
                        responseCode = (long)response.StatusCode;
                        byte[] body = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                        if (downloadHandler != null) downloadHandler.Receive(body);
                        if (responseCode >= 400)
                            Finish(Result.ProtocolError, "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase);
                        else if (downloadHandler != null && downloadHandler.failure != null)
                            Finish(Result.DataProcessingError, downloadHandler.failure);
                        else
                            Finish(Result.Success, null);
                    }
                }
            }
            catch (TaskCanceledException)
            {
                Finish(Result.ConnectionError, "Request timeout");
            }
            catch (HttpRequestException)
            {
                Finish(Result.ConnectionError, "Cannot connect to destination host");
            }
        }

        private static bool IsLocal(Uri uri)
        {
            string host = uri.Host.Trim('[', ']');
            return host == "localhost" || host == "127.0.0.1" || host == "::1";
        }

        private void Finish(Result r, string err)
        {
            result = r;
            error = err;
            isDone = true;
        }

        public void Dispose()
        {
            // Handlers are only dropped here; Unity's Dispose also disposes them by default.
            downloadHandler = null;
            uploadHandler = null;
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request)
        {
            webRequest = request;
            if (request.isDone) Complete();
        }

        public UnityWebRequest webRequest { get; }
    }

    public abstract class DownloadHandler : IDisposable
    {
        private byte[] m_Data;

        public byte[] data => m_Data;
        public string text => m_Data != null ? Encoding.UTF8.GetString(m_Data) : null;
        public bool isDone { get; private set; }
        // Set when received bytes cannot be read as what the handler expects.
        internal string failure;

        internal void Receive(byte[] body)
        {
            m_Data = body;
            isDone = true;
            ReceiveData(body);
        }

        protected virtual void ReceiveData(byte[] body) { }

        public void Dispose() { }
    }

    public class DownloadHandlerBuffer : DownloadHandler { }

    // Makes a texture of the image's size from a PNG's header; pixels are not decoded (nothing is drawn here).
    public class DownloadHandlerTexture : DownloadHandler
    {
        public Texture2D texture { get; private set; }

        protected override void ReceiveData(byte[] body)
        {
            // Only PNG is accepted here; Unity's texture handler also decodes JPEG.
            bool png = body != null && body.Length >= 24 && body[0] == 0x89 && body[1] == (byte)'P' && body[2] == (byte)'N' && body[3] == (byte)'G';
            if (!png)
            {
                failure = "Failed to decode texture";
                return;
            }
            int w = (body[16] << 24) | (body[17] << 16) | (body[18] << 8) | body[19];
            int h = (body[20] << 24) | (body[21] << 16) | (body[22] << 8) | body[23];
            texture = new Texture2D(w, h);
        }
    }

    public abstract class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
        public void Dispose() { }
    }

    public class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri)
        {
            return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerTexture(), null);
        }
    }
}
