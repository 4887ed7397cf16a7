// Stand-in of the Unity engine: UnityWebRequest, upload/download handlers and WWW over HttpClient or local files. Plain replacement written from the program's callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] bytes;

        public string text
        {
            get { return bytes == null ? "" : Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); }
        }
    }

    public class DownloadHandlerBuffer : DownloadHandler
    {
    }

    public class UploadHandler
    {
        internal byte[] bytes;
    }

    public class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data)
        {
            bytes = data;
        }
    }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
        AsyncOperation operation;

        public string url { get; set; }
        public string method { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerBuffer() };
        }

        public bool isDone
        {
            get { return operation != null && operation.isDone; }
        }

        public void SetRequestHeader(string name, string value)
        {
            headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public AsyncOperation Send()
        {
            return SendWebRequest();
        }

        public AsyncOperation SendWebRequest()
        {
            // A second send returns the first operation, while Unity throws because a request can
            // be sent only once.
            if (operation == null)
            {
                operation = new AsyncOperation();
                byte[] body = uploadHandler?.bytes;
                Task.Run(() => Run(body));
            }
            return operation;
        }

        async Task Run(byte[] body)
        {
            long code = 0;
            byte[] answer = null;
            string err = null;
            try
            {
                if (url.StartsWith("http://") || url.StartsWith("https://"))
                {
                    var msg = new HttpRequestMessage(new HttpMethod(method), url);
                    if (body != null)
                    {
                        msg.Content = new ByteArrayContent(body);
                    }
                    foreach (var h in headers)
                    {
                        if (!msg.Headers.TryAddWithoutValidation(h.Key, h.Value))
                        {
                            msg.Content = msg.Content ?? new ByteArrayContent(new byte[0]);
                            msg.Content.Headers.Remove(h.Key);
                            msg.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                    }
                    using (HttpResponseMessage resp = await client.SendAsync(msg))
                    {
                        code = (long)resp.StatusCode;
                        answer = await resp.Content.ReadAsByteArrayAsync();
                        if (!resp.IsSuccessStatusCode)
                        {
                            err = "HTTP/1.1 " + code + " " + resp.ReasonPhrase;
                        }
                    }
                }
                else
                {
                    answer = File.ReadAllBytes(url.StartsWith("file://") ? new Uri(url).LocalPath : url);
                    code = 200;
                }
            }
            catch (Exception e)
            {
                err = e.Message;
            }
            PlayerHost.Post(() =>
            {
                responseCode = code;
                error = err;
                isNetworkError = err != null && code == 0;
                isHttpError = err != null && code != 0;
                if (downloadHandler != null)
                {
                    downloadHandler.bytes = answer;
                }
                operation.isDone = true;
            });
        }

        /// <summary>
        /// The body is empty here, while Unity's Dispose frees the request and, by default, its
        /// upload and download handlers.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        readonly Networking.UnityWebRequest request;

        public WWW(string url)
        {
            request = Networking.UnityWebRequest.Get(url);
            request.SendWebRequest();
        }

        public override bool keepWaiting
        {
            get { return !isDone; }
        }

        public bool isDone
        {
            get { return request.isDone; }
        }

        public string error
        {
            get { return request.error; }
        }

        public string text
        {
            get { return request.downloadHandler.text; }
        }
    }
}
