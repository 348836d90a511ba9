// Stand-in for Unity's WWW: file:// and jar:file://A!/B (read as the file A/B) are read at once;
// an http(s) request (a POST when a form is given) is waited for when isDone is first asked, so
// its answer comes within the frame, whatever pace the headless frame loop runs at; a failed one
// fills error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>Form fields, posted url-encoded as Unity does for a form without binary data.</summary>
    public sealed class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }

        internal HttpContent content
        {
            get { return new FormUrlEncodedContent(fields); }
        }
    }

    public sealed class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
        readonly Task<HttpResponseMessage> request;
        byte[] body;
        string failure;

        public WWW(string url) : this(url, null)
        {
        }

        public WWW(string url, WWWForm form)
        {
            string path = null;
            if (url.StartsWith("jar:file://"))
                path = url.Substring("jar:file://".Length).Replace("!/", "/");
            else if (url.StartsWith("file://"))
                path = url.Substring("file://".Length);
            if (path != null)
            {
                if (File.Exists(path))
                    body = File.ReadAllBytes(path);
                else
                    failure = "Couldn't open file " + path;
                return;
            }
            try
            {
                request = form == null ? client.GetAsync(url) : client.PostAsync(url, form.content);
            }
            catch (Exception e)
            {
                failure = e.Message;
            }
        }

        public bool isDone
        {
            get
            {
                Finish();
                return true;
            }
        }

        void Finish()
        {
            if (request == null || body != null || failure != null)
                return;
            Task.WhenAny(request).Wait();
            if (request.IsCanceled)
                failure = "Request timeout";
            else if (request.IsFaulted)
                failure = request.Exception.GetBaseException().Message;
            else if (!request.Result.IsSuccessStatusCode)
                failure = (int)request.Result.StatusCode + " " + request.Result.ReasonPhrase;
            else
                body = request.Result.Content.ReadAsByteArrayAsync().Result;
        }

        public byte[] bytes
        {
            get { Finish(); return body; }
        }

        public string text
        {
            get { Finish(); return body == null ? "" : System.Text.Encoding.UTF8.GetString(body); }
        }

        public string error
        {
            get { Finish(); return failure; }
        }

        public void Dispose()
        {
        }
    }
}
