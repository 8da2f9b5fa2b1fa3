// Stand-in for the SMS gateway (form POST {base}sms.do, JSON answer) on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;

namespace SmsGateway
{
    /// <summary>One message the gateway took, to one number.</summary>
    public class SmsRecord
    {
        public string Login { get; set; }
        public string To { get; set; }
        public string Sender { get; set; }
        public string Text { get; set; }
        public string Partner { get; set; }
        public int Parts { get; set; }
        public decimal Points { get; set; }
    }

    /// <summary>
    /// Takes messages for the one account given at start: the login must match and the password
    /// field must be the MD5 hash (hex) of its password, else error 101. A message with no number
    /// or no text is refused (errors 13 and 11). Each number costs the message's parts times the
    /// points per part: 160 characters in one part or 153 a part in a longer message when every
    /// character is in the GSM 7-bit alphabet (those of its extension count twice), else 70 and
    /// 67.
    /// </summary>
    public class SmsGatewayServer : IDisposable
    {
        public const decimal DefaultPointsPerPart = 0.16m;

        private const string Gsm7 = "@£$¥èéùìòÇ\nØø\rÅåΔ_ΦΓΛΩΠΨΣΘΞÆæßÉ !\"#¤%&'()*+,-./0123456789:;<=>?¡ABCDEFGHIJKLMNOPQRSTUVWXYZÄÖÑÜ§¿abcdefghijklmnopqrstuvwxyzäöñüà";
        private const string Gsm7Extension = "\f^{}\\[~]|€";

        private readonly HttpListener listener = new HttpListener();
        private readonly string login;
        private readonly string passwordHash;
        private readonly decimal pointsPerPart;
        private readonly List<SmsRecord> messages = new List<SmsRecord>();
        private readonly Thread thread;
        private int nextId = 1;

        /// <summary>The address to give the client library as the gateway's address.</summary>
        public string BaseAddress { get; }

        /// <summary>Every message taken so far, in order.</summary>
        public IList<SmsRecord> Messages
        {
            get { lock (messages) return messages.ToList(); }
        }

        public SmsGatewayServer(int port, string login, string password, decimal pointsPerPart = DefaultPointsPerPart)
        {
            this.login = login;
            this.pointsPerPart = pointsPerPart;
            using (var md5 = MD5.Create())
            {
                passwordHash = string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(password)).Select(b => b.ToString("x2")));
            }

            BaseAddress = $"http://127.0.0.1:{port}/";
            listener.Prefixes.Add(BaseAddress);
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        /// <summary>How many parts the text is sent in.</summary>
        public static int CountParts(string text)
        {
            bool gsm = text.All(c => Gsm7.IndexOf(c) >= 0 || Gsm7Extension.IndexOf(c) >= 0);
            int length = gsm ? text.Length + text.Count(c => Gsm7Extension.IndexOf(c) >= 0) : text.Length;
            int single = gsm ? 160 : 70;
            int part = gsm ? 153 : 67;
            return length <= single ? 1 : (length + part - 1) / part;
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
                catch (Exception ex)
                {
                    Reply(context.Response, 500, ErrorJson(8, ex.Message));
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            if (context.Request.HttpMethod != "POST" || !context.Request.Url.AbsolutePath.EndsWith("/sms.do"))
            {
                Reply(context.Response, 404, ErrorJson(404, "Unknown resource"));
                return;
            }

            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }

            NameValueCollection form = HttpUtility.ParseQueryString(body, Encoding.UTF8);
            if (form["username"] != login || !string.Equals(form["password"], passwordHash, StringComparison.OrdinalIgnoreCase))
            {
                Reply(context.Response, 200, ErrorJson(101, "Authorization failed"));
                return;
            }

            string text = form["message"];
            string[] numbers = (form["to"] ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(n => n.Trim()).Where(n => n.Length > 0).ToArray();
            if (numbers.Length == 0)
            {
                Reply(context.Response, 200, ErrorJson(13, "No correct phone numbers"));
                return;
            }

            if (string.IsNullOrEmpty(text))
            {
                Reply(context.Response, 200, ErrorJson(11, "Message empty"));
                return;
            }

            int parts = CountParts(text);
            decimal points = parts * pointsPerPart;
            var entries = new List<string>();
            foreach (string number in numbers)
            {
                var record = new SmsRecord { Login = login, To = number, Sender = form["from"], Text = text, Partner = form["partner_id"], Parts = parts, Points = points };
                int id;
                lock (messages)
                {
                    messages.Add(record);
                    id = nextId++;
                }

                Console.WriteLine($"{DateTime.Now:s} #{id} to {number} from {record.Sender}: {parts} part(s), {points.ToString(CultureInfo.InvariantCulture)} points: {text}");
                entries.Add("{" +
                    $"\"id\":\"{id}\",\"points\":{points.ToString(CultureInfo.InvariantCulture)},\"number\":\"{Escape(number)}\"," +
                    $"\"date_sent\":{(long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds},\"status\":\"QUEUE\"" +
                    "}");
            }

            Reply(context.Response, 200, $"{{\"count\":{entries.Count},\"list\":[{string.Join(",", entries)}]}}");
        }

        private static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        private static string ErrorJson(int error, string message)
        {
            return $"{{\"error\":{error},\"message\":\"{Escape(message)}\"}}";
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
