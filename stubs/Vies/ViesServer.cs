// Stand-in for the EU VIES VAT-number check (REST: GET {base}/ms/{country}/vat/{number}) on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Vies
{
    /// <summary>
    /// Answers each check from the list of registered VAT numbers (country prefix and number, e.g.
    /// PL5260250274) given at start: isValid true for a listed one, false otherwise. A country code
    /// that is not two letters, or a number with characters other than letters, digits, '+' and '*',
    /// gets the error reply INVALID_INPUT with status 400.
    /// </summary>
    public class ViesServer : IDisposable
    {
        private static readonly Regex CheckPath = new Regex("/ms/([^/]*)/vat/([^/]*)$");
        private static readonly Regex Country = new Regex("^[A-Z]{2}$");
        private static readonly Regex Number = new Regex("^[0-9A-Za-z+*]{2,12}$");

        private readonly HttpListener listener = new HttpListener();
        private readonly HashSet<string> registered;
        private readonly Thread thread;

        /// <summary>The address to give the client as its VIES base address.</summary>
        public string BaseAddress { get; }

        public ViesServer(int port, IEnumerable<string> registeredNumbers)
        {
            registered = new HashSet<string>(registeredNumbers.Select(n => n.Trim().ToUpperInvariant()));
            BaseAddress = $"http://127.0.0.1:{port}/vies";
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
                catch (Exception ex)
                {
                    Reply(context.Response, 500, ErrorJson("SERVICE_UNAVAILABLE", ex.Message));
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            Match match = CheckPath.Match(context.Request.Url.AbsolutePath);
            if (context.Request.HttpMethod != "GET" || !match.Success)
            {
                Reply(context.Response, 404, ErrorJson("NOT_FOUND", "Unknown resource"));
                return;
            }

            string country = Uri.UnescapeDataString(match.Groups[1].Value);
            string number = Uri.UnescapeDataString(match.Groups[2].Value);
            if (!Country.IsMatch(country) || !Number.IsMatch(number))
            {
                Reply(context.Response, 400, ErrorJson("INVALID_INPUT", "The provided CountryCode or VAT number is invalid"));
                return;
            }

            bool valid = registered.Contains(country + number.ToUpperInvariant());
            Console.WriteLine($"{DateTime.Now:s} {country}{number}: {(valid ? "VALID" : "INVALID")}");
            string json = "{" +
                $"\"isValid\":{(valid ? "true" : "false")}," +
                $"\"requestDate\":\"{DateTime.UtcNow:yyyy-MM-ddTHH:mm:ss.fffZ}\"," +
                $"\"userError\":\"{(valid ? "VALID" : "INVALID")}\"," +
                "\"name\":\"---\",\"address\":\"---\",\"requestIdentifier\":\"\"," +
                $"\"originalVatNumber\":\"{number}\",\"vatNumber\":\"{number}\"" +
                "}";
            Reply(context.Response, 200, json);
        }

        private static string ErrorJson(string error, string message)
        {
            return "{\"actionSucceed\":false,\"errorWrappers\":[{\"error\":\"" + error + "\",\"message\":\"" + message.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"}]}";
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
