// Stands in for BestHTTP: an HTTPRequest sent through System.Net.Http, answered on the main thread.
using System;
using System.Net.Http;

namespace BestHTTP
{
    public delegate void OnRequestFinishedDelegate(HTTPRequest request, HTTPResponse response);

    public class HTTPResponse
    {
        public string DataAsText { get; internal set; }
    }

    public class HTTPRequest
    {
        static readonly HttpClient _client = new HttpClient();
        readonly Uri _uri;
        readonly OnRequestFinishedDelegate _callback;

        public Exception Exception { get; private set; }

        public HTTPRequest(Uri uri, OnRequestFinishedDelegate callback)
        {
            _uri = uri;
            _callback = callback;
        }

        public HTTPRequest Send()
        {
            PluginsUpdater.Ensure();
            // Any non-success status makes GetStringAsync throw, so the callback gets a null
            // response here, while BestHTTP would pass the response along with its status code.
            _client.GetStringAsync(_uri).ContinueWith(task =>
            {
                HTTPResponse response = null;
                try
                {
                    response = new HTTPResponse { DataAsText = task.Result };
                }
                catch (Exception e)
                {
                    Exception = e.GetBaseException();
                }
                PluginsUpdater.QueueOnMainThread(() => _callback(this, response));
            });
            return this;
        }
    }
}
