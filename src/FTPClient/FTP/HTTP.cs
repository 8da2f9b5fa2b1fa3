/*
 * Sends form-encoded requests to one fixed HTTP endpoint and returns the response body as text,
 * and offers static Base64 and JSON helpers. PostCommand and PutCommand both delegate to
 * PutPostCommand. It packs the API method name, the access token and the JSON-serialized
 * parameters into a form body, unless a raw body replaces it. SetAccessToken has to be called
 * before any request, because the token getter throws when no token is set. Every request and its
 * response, including error responses, is passed to Broker.HttpDebugger.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace FTPClient.FTP
{
    class HTTP
    {
        /// <summary>
        /// Used for both Accept and Content-Type, so the body is sent as form fields.
        /// </summary>
        private const string content_type = "application/x-www-form-urlencoded";

        private const string endpoint = "https://api.orders.example/connector.php";

        private enum Method
        {
            PUT, POST
        }

        private string _token;

        /// <summary>
        /// Throws on null or empty, and PutPostCommand reads it while building the payload, before
        /// any bytes are written to the request stream.
        /// </summary>
        private string token
        {
            get
            {
                if (string.IsNullOrEmpty(_token)) throw new Exception("Access token not set");
                return _token;
            }
            set { _token = value; }
        }

        // convert dictionary of strings (which should be query string) to query string
        private static string DictionaryToQueryString(Dictionary<string, string> data)
        {
            // Null input gives an empty string. Each key and value is URL-encoded and joined with
            // &. For example, a="x y", b="1" gives a=x+y&b=1&, and the trailing & is then trimmed.
            if (data == null) return string.Empty;
            string output = string.Empty;
            foreach (KeyValuePair<string, string> kvp in data)
            {
                output += string.Format("{0}={1}&", WebUtility.UrlEncode(kvp.Key), WebUtility.UrlEncode(kvp.Value));
            }
            output = output.TrimEnd('&');
            return output;
        }

        /// <summary>
        /// Zapisanie danych
        /// </summary>
        public string PostCommand(string method, Dictionary<string, object> parameters, string body = null)
        {
            // Only this entry point checks for null. In both commands the string is sent as the
            // method form field, not used as the request URL.
            if (method == null)
                throw new ArgumentNullException("method");

            return PutPostCommand(Method.POST, method, parameters, body);
        }

        /// <summary>
        /// Pobieranie danych
        /// </summary>
        public string PutCommand(string url, Dictionary<string, object> parameters, string body = null)
        {
            return PutPostCommand(Method.PUT, url, parameters, body);
        }

        private string PutPostCommand(Method method, string api_method, Dictionary<string, object> parameters, string body = null)
        {
            string json = null;

            var payload = new Dictionary<string, string>();
            HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(endpoint);
            // The "F" format gives the enum member name, so the HTTP verb is exactly PUT or POST.
            myRequest.Method = method.ToString("F");
            myRequest.Accept = content_type;
            myRequest.ContentType = content_type;
            myRequest.KeepAlive = false;
            // 60000 ms limits each stream read or write to 60 seconds; the connection timeout
            // keeps its default.
            myRequest.ReadWriteTimeout = 60000;

            // Create POST data and convert it to a byte array.
            payload.Add("method", api_method);
            payload.Add("token", token);
            // The parameters travel as one JSON string field, and a null dictionary serializes to
            // "null".
            payload.Add("parameters", JsonConvert.SerializeObject(parameters));
            string postData = DictionaryToQueryString(payload);
            // A non-null body replaces the whole form, so method, token and parameters are not
            // sent, yet the token was already read above and must still be set.
            if (body != null) postData = body;
            byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(postData);

            // ContentLength is the UTF-8 byte count, which differs from the character count for
            // non-ASCII text.
            myRequest.ContentLength = byteArray.Length;

            using (Stream newStream = myRequest.GetRequestStream())
            {
                newStream.Write(byteArray, 0, byteArray.Length);
            }

            long request_debug_id = 0;

            try
            {
                // The debugger gets the request and its body as text before the response is read.
                // The id it returns ties the later response entry to this request.
                request_debug_id = Broker.HttpDebugger.HttpDebugger.DebugRequest(this, myRequest, System.Text.Encoding.UTF8.GetString(byteArray));
                using (HttpWebResponse response = (HttpWebResponse)myRequest.GetResponse())
                {
                    using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                    {
                        json = sr.ReadToEnd();
                    }
                    Broker.HttpDebugger.HttpDebugger.DebugResponse(this, request_debug_id, response, json);

                    response.Close();
                }
            }
            catch(WebException ex)
            {
                // Tries to read the error response body. When ex.Response is null, as with a
                // failure that produced no response, the read throws and is swallowed, leaving
                // info empty.
                string info = "";
                try
                {
                    using (Stream data = ex.Response.GetResponseStream())
                    using (StreamReader reader = new StreamReader(data))
                    {
                        info += reader.ReadToEnd();
                    }
                }
                catch { }
                Broker.HttpDebugger.HttpDebugger.DebugResponse(this, request_debug_id, (HttpWebResponse)ex.Response, info);
                // A non-empty error body is appended to the message of a new exception that wraps
                // the original; otherwise the WebException itself is rethrown.
                if(info.Length > 0) throw new Exception(ex.Message + ": " + info, ex);
                else throw ex;
            }

            return json;
        }

        /// <summary>
        /// Encodes the text as UTF-8 bytes before converting to Base64, and Base64Decode reverses
        /// both steps. Decoding input that is not valid Base64 throws FormatException.
        /// </summary>
        public static string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }

        public static string Base64Decode(string base64EncodedData)
        {
            var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

        /// <summary>
        /// Any exception from JsonConvert is rethrown as a plain Exception whose message carries a
        /// fixed prefix and whose inner exception is the original.
        /// </summary>
        public static T Unserialize<T>(string json)
        {
            T obj = default(T);

            try
            {
                obj = JsonConvert.DeserializeObject<T>(json);
            }
            catch (InvalidOperationException ex)
            {
                throw new Exception("Błąd deserializacji danych: " + ex.Message, ex);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd deserializacji danych: " + ex.Message, ex);
            }

            return obj;
        }

        public static string Serialize(object o)
        {
            return JsonConvert.SerializeObject(o);
        }

        /// <summary>
        /// The stored token is sent with every later request, and setting null or empty makes the
        /// next request throw.
        /// </summary>
        public void SetAccessToken(string token)
        {
            this.token = token;
        }
    }
}
