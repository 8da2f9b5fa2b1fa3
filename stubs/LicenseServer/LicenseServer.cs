// Stand-in for the licence server (GET {base}?nip={number}) on 127.0.0.1: it holds no licence and refuses every number.
using System;
using System.Net;
using System.Text;
using System.Threading;

namespace LicenseServer
{
    /// <summary>
    /// Answers each licence request with 404 and the error NO_LICENSE: there is no licence for any
    /// tax number, or for none given. Another method than GET gets 405.
    /// </summary>
    public class LicenseServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;

        /// <summary>The address to give the client as its licence server address.</summary>
        public string BaseAddress { get; }

        public LicenseServer(int port)
        {
            BaseAddress = $"http://127.0.0.1:{port}/license";
            listener.Prefixes.Add(BaseAddress + "/");
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }

                try
                {
                    Answer(context);
                }
                catch (ObjectDisposedException)
                {
                    // The listener has answered already (411 for a body without a length).
                }
                catch (Exception ex)
                {
                    Reply(context.Response, 500, ErrorJson("SERVER_ERROR", ex.Message));
                }
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            if (context.Request.HttpMethod != "GET")
            {
                Reply(context.Response, 405, ErrorJson("METHOD_NOT_ALLOWED", "Only GET is served"));
                return;
            }

            string nip = context.Request.QueryString["nip"];
            Console.WriteLine($"{DateTime.Now:s} licence for NIP {nip ?? "(none)"}: refused");
            Reply(context.Response, 404, ErrorJson("NO_LICENSE", string.IsNullOrEmpty(nip) ? "No licence" : "No licence for NIP " + nip));
        }

        private static string ErrorJson(string error, string message)
        {
            return "{\"error\":\"" + error + "\",\"message\":\"" + message.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"}";
        }

        private static void Reply(HttpListenerResponse response, int status, string json)
        {
            byte[] body = Encoding.UTF8.GetBytes(json);
            response.StatusCode = status;
            response.ContentType = "application/json";
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }

        public void Dispose()
        {
            listener.Stop();
            listener.Close();
        }
    }
}
