using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;

namespace Broker.HttpDebugger
{
    /// <summary>
    /// Lets a debug window watch the HTTP traffic of the shop and marketplace clients. The clients
    /// report each request and its response; while Enabled is off, nothing is reported and no
    /// ids are handed out.
    /// </summary>
    public static class HttpDebugger
    {
        private static long lastRequestId;

        public static bool Enabled { get; set; }

        public static event EventHandler<HttpDebuggerRequestEventArgs> OnRequest;
        public static event EventHandler<HttpDebuggerResponseEventArgs> OnResponse;

        /// <summary>
        /// Reports a request about to be sent, with its body, and returns the id to report its
        /// response under; 0 while disabled.
        /// </summary>
        public static long DebugRequest(object sender, HttpWebRequest request, string body = null)
        {
            if (!Enabled || request == null)
                return 0;

            long id = Interlocked.Increment(ref lastRequestId);
            OnRequest?.Invoke(sender, new HttpDebuggerRequestEventArgs
            {
                request = new HttpDebuggerRequest
                {
                    Id = id,
                    Method = request.Method,
                    Url = request.RequestUri,
                    Headers = HeaderLines(request.Headers),
                    Data = body,
                    TimeStamp = DateTime.Now
                }
            });
            return id;
        }

        /// <summary>
        /// Reports the response to the request with the given id. A missing response (no answer
        /// at all) is reported with code 0 and no headers. Nothing is reported for id 0, the id of
        /// a request sent while disabled.
        /// </summary>
        public static void DebugResponse(object sender, long requestId, HttpWebResponse response, string data)
        {
            if (!Enabled || requestId == 0)
                return;

            OnResponse?.Invoke(sender, new HttpDebuggerResponseEventArgs
            {
                response = new HttpDebuggerResponse
                {
                    RequestId = requestId,
                    HttpCode = response == null ? 0 : (int)response.StatusCode,
                    Headers = response == null ? new List<string>() : HeaderLines(response.Headers),
                    Data = data,
                    TimeStamp = DateTime.Now
                }
            });
        }

        private static List<string> HeaderLines(WebHeaderCollection headers)
        {
            return headers == null ? new List<string>() : headers.AllKeys.Select(key => key + ": " + headers[key]).ToList();
        }
    }

    public class HttpDebuggerRequest
    {
        public long Id { get; set; }
        public string Method { get; set; }
        public Uri Url { get; set; }
        public IEnumerable<string> Headers { get; set; }
        public string Data { get; set; }
        public DateTime TimeStamp { get; set; }
    }

    public class HttpDebuggerResponse
    {
        public long RequestId { get; set; }
        public int HttpCode { get; set; }
        public IEnumerable<string> Headers { get; set; }
        public string Data { get; set; }
        public DateTime TimeStamp { get; set; }
    }

    public class HttpDebuggerRequestEventArgs : EventArgs
    {
        public HttpDebuggerRequest request { get; set; }
    }

    public class HttpDebuggerResponseEventArgs : EventArgs
    {
        public HttpDebuggerResponse response { get; set; }
    }
}
