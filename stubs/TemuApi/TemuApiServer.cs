// Stand-in for the Temu Open API: HttpListener on 127.0.0.1 that checks app key, access token and sign, then lets TemuShop answer.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace TemuApi
{
    public class TemuApiServer : IDisposable
    {
        public const int Success = 1000000, InvalidAppKey = 7000002, InvalidAccessToken = 7000003, InvalidSign = 7000015;

        private readonly TemuShop _shop;
        private readonly string _appKey, _appSecret, _accessToken;
        private readonly HttpListener _listener = new HttpListener();
        private Thread _thread;

        public string BaseUrl { get; private set; }

        public TemuApiServer(TemuShop shop, string appKey, string appSecret, string accessToken)
        {
            _shop = shop;
            _appKey = appKey;
            _appSecret = appSecret;
            _accessToken = accessToken;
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
                catch (Exception e) { Reply(context, 500, e.Message, "text/plain"); }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            byte[] body;
            using (var ms = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }

            if (context.Request.HttpMethod != "POST")
            {
                Reply(context, 405, "POST only", "text/plain");
            }
            else if (path == "/openapi/router")
            {
                Reply(context, 200, Router(Encoding.UTF8.GetString(body)).ToString(Formatting.None), "application/json");
            }
            else if (path == "/api/galerie/v3/store_image")
            {
                JObject answer;
                try
                {
                    var parts = Multipart(context.Request.ContentType, body);
                    answer = _shop.StoreGalleryImage(parts.TryGetValue("upload_sign", out var s) ? Encoding.UTF8.GetString(s) : null,
                                                     parts.TryGetValue("image", out var image) ? image : null);
                    answer["success"] = true;
                }
                catch (ApiError e)
                {
                    answer = new JObject { ["success"] = false, ["error_code"] = e.Code, ["error_msg"] = e.Message };
                }
                Reply(context, 200, answer.ToString(Formatting.None), "application/json");
            }
            else
            {
                Reply(context, 404, "Not found: " + path, "text/plain");
            }
        }

        private JObject Router(string text)
        {
            var response = new JObject { ["success"] = false, ["requestId"] = Guid.NewGuid().ToString("N") };
            try
            {
                JObject request;
                using (var reader = new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None, FloatParseHandling = FloatParseHandling.Decimal })
                {
                    request = JObject.Load(reader);
                }

                if ((string)request["app_key"] != _appKey) throw new ApiError(InvalidAppKey, "app_key is invalid");
                if ((string)request["access_token"] != _accessToken) throw new ApiError(InvalidAccessToken, "access_token is invalid");
                if ((string)request["sign"] != Sign(request, _appSecret)) throw new ApiError(InvalidSign, "sign is invalid");

                response["result"] = _shop.Handle((string)request["type"], request);
                response["success"] = true;
                response["errorCode"] = Success;
                response["errorMsg"] = "";
            }
            catch (ApiError e)
            {
                response["errorCode"] = e.Code;
                response["errorMsg"] = e.Message;
            }
            catch (JsonException e)
            {
                response["errorCode"] = ApiError.BadRequest;
                response["errorMsg"] = "request is not valid JSON: " + e.Message;
            }
            return response;
        }

        /// <summary>
        /// All parameters but sign, ordered by name: name then value (text as is, anything else as compact JSON), wrapped in the secret; MD5, upper-case hex.
        /// </summary>
        private static string Sign(JObject request, string secret)
        {
            var text = new StringBuilder(secret);
            foreach (var p in request.Properties().Where(p => p.Name != "sign").OrderBy(p => p.Name, StringComparer.Ordinal))
            {
                text.Append(p.Name).Append(p.Value.Type == JTokenType.String ? (string)p.Value : p.Value.ToString(Formatting.None));
            }
            text.Append(secret);
            using (var md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text.ToString())).Select(b => b.ToString("X2")));
            }
        }

        private static Dictionary<string, byte[]> Multipart(string contentType, byte[] body)
        {
            var marker = "boundary=";
            var at = contentType?.IndexOf(marker, StringComparison.OrdinalIgnoreCase) ?? -1;
            if (at < 0) throw new ApiError(ApiError.BadRequest, "multipart/form-data with a boundary expected");

            // Latin-1 keeps every byte as one char, so file parts survive the split unchanged
            var latin1 = Encoding.GetEncoding(28591);
            var parts = new Dictionary<string, byte[]>();
            foreach (var part in latin1.GetString(body).Split(new[] { "--" + contentType.Substring(at + marker.Length).Trim('"') }, StringSplitOptions.None))
            {
                var split = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (split < 0) continue;
                var headers = part.Substring(0, split);
                var nameAt = headers.IndexOf("name=\"", StringComparison.Ordinal);
                if (nameAt < 0) continue;
                var name = headers.Substring(nameAt + 6, headers.IndexOf('"', nameAt + 6) - nameAt - 6);
                var content = part.Substring(split + 4);
                parts[name] = latin1.GetBytes(content.EndsWith("\r\n") ? content.Substring(0, content.Length - 2) : content);
            }
            return parts;
        }

        private static void Reply(HttpListenerContext context, int status, string text, string contentType)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType + "; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            if (_listener.IsListening) _listener.Stop();
            _listener.Close();
        }
    }

    public class ApiError : Exception
    {
        public const int BadRequest = 3000000, NotFound = 3000001, UnknownType = 7000020;

        public int Code { get; }

        public ApiError(int code, string message) : base(message)
        {
            Code = code;
        }
    }
}
