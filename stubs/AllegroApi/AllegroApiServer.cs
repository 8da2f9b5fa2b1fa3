// Stand-in for the Allegro REST API: HttpListener on 127.0.0.1 issuing its own OAuth tokens (device flow, refresh) and passing API calls to AllegroStore.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace AllegroApi
{
    public class AllegroApiServer : IDisposable
    {
        public const string ApiType = "application/vnd.allegro.public.v1+json";
        public const int TokenSeconds = 12 * 3600, DeviceCodeSeconds = 3600, PollInterval = 5;
        public const string DeviceGrant = "urn:ietf:params:oauth:grant-type:device_code";

        private readonly AllegroStore _store;
        private readonly string _login;
        private readonly byte[] _secret = new byte[32];
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, Device> _devices = new Dictionary<string, Device>();
        private readonly Dictionary<string, DateTime> _accessTokens = new Dictionary<string, DateTime>();
        private readonly HashSet<string> _refreshTokens = new HashSet<string>();
        private Thread _thread;

        private class Device
        {
            public string UserCode, ClientId;
            public DateTime Expires;
            public bool Approved, Denied;
        }

        public string BaseUrl { get; private set; }

        public AllegroApiServer(AllegroStore store, string login)
        {
            _store = store;
            _login = login;
            using (var random = RandomNumberGenerator.Create()) random.GetBytes(_secret);
        }

        public void Start(int port)
        {
            BaseUrl = $"http://127.0.0.1:{port}/";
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
                catch (ApiError e) { Reply(context, e.Status, e.ToJson(), ApiType); }
                catch (OAuthError e) { Reply(context, e.Status, new JObject { ["error"] = e.Code, ["error_description"] = e.Message }, "application/json"); }
                catch (Exception e) { Reply(context, 500, new JObject { ["error"] = "internal_error", ["error_description"] = e.Message }, "application/json"); }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath.TrimEnd('/');
            byte[] body;
            using (var ms = new MemoryStream())
            {
                request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }

            if (path == "/auth/oauth/device" && request.HttpMethod == "POST")
            {
                Reply(context, 200, DeviceAuthorization(ClientId(request)), "application/json");
            }
            else if (path == "/auth/oauth/token" && request.HttpMethod == "POST")
            {
                Reply(context, 200, Token(ClientId(request), Form(body)), "application/json");
            }
            else if (path == "/device-consent" && request.HttpMethod == "GET")
            {
                Reply(context, 200, Consent(request.QueryString["user_code"], request.QueryString["deny"] == "true"), "text/plain");
            }
            else if (path.StartsWith("/images/") && request.HttpMethod == "GET")
            {
                Reply(context, new ApiReply(200, null) { Data = _store.Image(path.Substring("/images/".Length)), ContentType = "image/jpeg" });
            }
            else
            {
                CheckBearer(request.Headers["Authorization"]);
                if (path == "/me" && request.HttpMethod == "GET")
                    Reply(context, 200, new JObject { ["id"] = "1", ["login"] = _login }, ApiType);
                else
                    Reply(context, _store.Handle(request.HttpMethod, path, request.QueryString, body, BaseUrl));
            }
        }

        // The user's side of the device flow: opening verification_uri_complete grants (or with deny=true refuses) access.
        private string Consent(string userCode, bool deny)
        {
            var device = _devices.Values.FirstOrDefault(d => d.UserCode == userCode && d.Expires > DateTime.UtcNow);
            if (device == null) throw new OAuthError(404, "invalid_request", "Unknown or expired user code");
            device.Approved = !deny;
            device.Denied = deny;
            return deny ? "Access refused" : "Access granted to " + device.ClientId;
        }

        private JObject DeviceAuthorization(string clientId)
        {
            var deviceCode = Guid.NewGuid().ToString("N");
            var userCode = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            _devices[deviceCode] = new Device { UserCode = userCode, ClientId = clientId, Expires = DateTime.UtcNow.AddSeconds(DeviceCodeSeconds) };
            return new JObject
            {
                ["device_code"] = deviceCode,
                ["user_code"] = userCode,
                ["verification_uri"] = BaseUrl + "device-consent",
                ["verification_uri_complete"] = BaseUrl + "device-consent?user_code=" + userCode,
                ["expires_in"] = DeviceCodeSeconds,
                ["interval"] = PollInterval,
            };
        }

        private JObject Token(string clientId, NameValueCollection form)
        {
            switch (form["grant_type"])
            {
                case DeviceGrant:
                    var code = form["device_code"] ?? "";
                    if (!_devices.TryGetValue(code, out var device) || device.ClientId != clientId) throw new OAuthError(400, "invalid_grant", "Unknown device code");
                    if (device.Expires <= DateTime.UtcNow) throw new OAuthError(400, "expired_token", "Device code expired");
                    if (device.Denied) throw new OAuthError(400, "access_denied", "The user refused access");
                    if (!device.Approved) throw new OAuthError(400, "authorization_pending", "The user has not granted access yet");
                    _devices.Remove(code);
                    return Issue(clientId);
                case "refresh_token":
                    if (!_refreshTokens.Remove(form["refresh_token"] ?? "")) throw new OAuthError(400, "invalid_grant", "Invalid refresh token");
                    return Issue(clientId);
                default:
                    throw new OAuthError(400, "unsupported_grant_type", "Unsupported grant type");
            }
        }

        private JObject Issue(string clientId)
        {
            var expires = DateTime.UtcNow.AddSeconds(TokenSeconds);
            var jti = Guid.NewGuid().ToString();
            var access = Jwt(new JObject
            {
                ["user_name"] = _login,
                ["client_id"] = clientId,
                ["exp"] = (long)(expires - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds,
                ["jti"] = jti,
            });
            var refresh = Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N");
            _accessTokens[access] = expires;
            _refreshTokens.Add(refresh);
            return new JObject
            {
                ["access_token"] = access,
                ["token_type"] = "bearer",
                ["refresh_token"] = refresh,
                ["expires_in"] = TokenSeconds,
                ["jti"] = jti,
            };
        }

        // HS256 with this server's own random key: header.payload.signature, each base64url.
        private string Jwt(JObject payload)
        {
            var unsigned = Base64Url(Encoding.UTF8.GetBytes("{\"alg\":\"HS256\",\"typ\":\"JWT\"}")) + "." +
                           Base64Url(Encoding.UTF8.GetBytes(payload.ToString(Formatting.None)));
            using (var hmac = new HMACSHA256(_secret))
            {
                return unsigned + "." + Base64Url(hmac.ComputeHash(Encoding.ASCII.GetBytes(unsigned)));
            }
        }

        private static string Base64Url(byte[] data) => Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');

        private void CheckBearer(string authorization)
        {
            const string prefix = "Bearer ";
            if (authorization == null || !authorization.StartsWith(prefix) ||
                !_accessTokens.TryGetValue(authorization.Substring(prefix.Length), out var expires) || expires <= DateTime.UtcNow)
            {
                throw new OAuthError(401, "invalid_token", "Invalid access token");
            }
        }

        // The application's credentials come as HTTP Basic "client_id:client_secret".
        private static string ClientId(HttpListenerRequest request)
        {
            var authorization = request.Headers["Authorization"];
            string[] pair = null;
            if (authorization != null && authorization.StartsWith("Basic "))
            {
                try { pair = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6))).Split(new[] { ':' }, 2); }
                catch (FormatException) { }
            }
            if (pair == null || pair.Length != 2 || pair[0].Length == 0) throw new OAuthError(401, "invalid_client", "Client credentials expected");
            return pair[0];
        }

        private static NameValueCollection Form(byte[] body)
        {
            var form = new NameValueCollection();
            foreach (var pair in Encoding.UTF8.GetString(body).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var at = pair.IndexOf('=');
                form.Add(WebUtility.UrlDecode(at < 0 ? pair : pair.Substring(0, at)), at < 0 ? "" : WebUtility.UrlDecode(pair.Substring(at + 1)));
            }
            return form;
        }

        private static void Reply(HttpListenerContext context, int status, object body, string contentType)
        {
            Reply(context, new ApiReply(status, null) { Data = Encoding.UTF8.GetBytes(body is JToken json ? json.ToString(Formatting.None) : (string)body), ContentType = contentType + "; charset=utf-8" });
        }

        private static void Reply(HttpListenerContext context, ApiReply reply)
        {
            var response = context.Response;
            response.StatusCode = reply.Status;
            foreach (var header in reply.Headers)
            {
                if (header.Key == "Location") response.RedirectLocation = header.Value;
                else response.AddHeader(header.Key, header.Value);
            }
            var data = reply.Data ?? (reply.Body == null ? new byte[0] : Encoding.UTF8.GetBytes(reply.Body.ToString(Formatting.None)));
            if (data.Length > 0) response.ContentType = reply.ContentType ?? ApiType + "; charset=utf-8";
            response.ContentLength64 = data.Length;
            response.OutputStream.Write(data, 0, data.Length);
            response.Close();
        }

        public void Dispose()
        {
            if (_listener.IsListening) _listener.Stop();
            _listener.Close();
        }
    }

    public class OAuthError : Exception
    {
        public int Status { get; }
        public string Code { get; }

        public OAuthError(int status, string code, string message) : base(message)
        {
            Status = status;
            Code = code;
        }
    }
}
