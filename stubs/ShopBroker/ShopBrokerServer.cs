// Stand-in for the shop-side broker's endpoint: HttpListener on 127.0.0.1 taking form POSTs (method, token, parameters), checking the token, then letting Shop answer; and for the site the broker's versions are downloaded from: GET /broker-versions/... serves the files of the broker-versions folder beside it.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace ShopBroker
{
    public class ShopBrokerServer : IDisposable
    {
        private readonly Shop _shop;
        private readonly string _token;
        private readonly HttpListener _listener = new HttpListener();
        private Thread _thread;

        public string BaseUrl { get; private set; }

        public ShopBrokerServer(Shop shop, string token)
        {
            _shop = shop;
            _token = token;
        }

        public void Start(int port)
        {
            BaseUrl = $"http://127.0.0.1:{port}/";
            _shop.BaseUrl = BaseUrl;
            _listener.Prefixes.Add(BaseUrl);
            _listener.Start();
            _thread = new Thread(Listen) { IsBackground = true };
            _thread.Start();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }

                try { Answer(context); }
                catch (Exception e) { Reply(context, 500, Error(e.Message)); }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            if (context.Request.HttpMethod == "GET")
            {
                string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "broker-versions") + Path.DirectorySeparatorChar;
                string path = context.Request.Url.AbsolutePath.StartsWith("/broker-versions/") ? Path.GetFullPath(Path.Combine(root, WebUtility.UrlDecode(context.Request.Url.AbsolutePath.Substring("/broker-versions/".Length)))) : "";
                if (!path.StartsWith(root) || !File.Exists(path))
                {
                    Reply(context, 404, Error("Nie ma pliku " + context.Request.Url.AbsolutePath));
                    return;
                }
                var bytes = File.ReadAllBytes(path);
                context.Response.ContentType = path.EndsWith(".json") ? "application/json; charset=utf-8" : "application/octet-stream";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
                return;
            }
            if (context.Request.HttpMethod != "POST")
            {
                Reply(context, 405, Error("POST only"));
                return;
            }
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            var form = new Dictionary<string, string>();
            foreach (var pair in body.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                form[WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq))] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
            }

            form.TryGetValue("token", out var token);
            form.TryGetValue("method", out var method);
            form.TryGetValue("parameters", out var parameters);
            if (token != _token)
            {
                Reply(context, 401, Error("Nieprawidłowy klucz brokera"));
                return;
            }
            if (string.IsNullOrEmpty(method))
            {
                Reply(context, 400, Error("Brak pola method"));
                return;
            }

            JObject p = string.IsNullOrEmpty(parameters) || parameters == "null" ? new JObject() : JObject.Parse(parameters);
            JToken result;
            try
            {
                if (!_shop.TryRun(method, p, out result))
                {
                    Reply(context, 501, Error("Broker nie obsługuje polecenia " + method));
                    return;
                }
            }
            catch (Exception e)
            {
                Reply(context, 400, Error(e.Message));
                return;
            }
            Reply(context, 200, result ?? JValue.CreateNull());
        }

        private static JObject Error(string message) => new JObject { ["error"] = message };

        private static void Reply(HttpListenerContext context, int code, JToken json)
        {
            var bytes = Encoding.UTF8.GetBytes(json.ToString(Formatting.None));
            context.Response.StatusCode = code;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            try { _listener.Stop(); _listener.Close(); } catch (Exception) { }
        }
    }
}
