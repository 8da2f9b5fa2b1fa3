using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Temu.Config;

namespace Temu.REST
{
    /// <summary>
    /// Wysyła żądania do adresu API sklepu (Context.shop_url): podpisane wywołania routera jako JSON
    /// oraz zwykłe wywołania API (np. wgranie zdjęcia do galerii jako multipart). Zwraca treść
    /// odpowiedzi bez zmian.
    /// </summary>
    public class RestClient
    {
        private readonly string _baseUrl;

        public RestClient(Context context)
        {
            _baseUrl = (context.shop_url ?? string.Empty).TrimEnd('/');
        }

        public string PostOpenApiCommand(Dictionary<string, object> requestData)
        {
            var body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(requestData));
            return Post(_baseUrl + TemuConstants.Endpoint.OpenApi, TemuConstants.ContentType.ApplicationJson, body);
        }

        public string PostApiCommand(string endpoint, Dictionary<string, object> data, bool multipartData = false)
        {
            var url = _baseUrl + TemuConstants.Endpoint.Api + endpoint;

            if (!multipartData)
            {
                return Post(url, TemuConstants.ContentType.ApplicationJson, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(data)));
            }

            // Tablice bajtów idą jako części plikowe, pozostałe wartości jako pola tekstowe
            var boundary = "----" + Guid.NewGuid().ToString("N");
            using (var body = new MemoryStream())
            {
                foreach (var item in data)
                {
                    var file = item.Value as byte[];
                    var header = $"--{boundary}\r\nContent-Disposition: form-data; name=\"{item.Key}\""
                        + (file != null ? $"; filename=\"{item.Key}\"\r\nContent-Type: application/octet-stream" : "") + "\r\n\r\n";
                    Write(body, header);
                    if (file != null)
                    {
                        body.Write(file, 0, file.Length);
                    }
                    else
                    {
                        Write(body, Convert.ToString(item.Value, System.Globalization.CultureInfo.InvariantCulture));
                    }
                    Write(body, "\r\n");
                }
                Write(body, $"--{boundary}--\r\n");

                return Post(url, $"{TemuConstants.ContentType.MltiPartFormData}; boundary={boundary}", body.ToArray());
            }
        }

        private static void Write(Stream stream, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        private static string Post(string url, string contentType, byte[] body)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = contentType;
            request.Accept = TemuConstants.ContentType.ApplicationJson;
            request.ContentLength = body.Length;

            using (var requestStream = request.GetRequestStream())
            {
                requestStream.Write(body, 0, body.Length);
            }

            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (WebException e) when (e.Response != null)
            {
                string error;
                using (var reader = new StreamReader(e.Response.GetResponseStream(), Encoding.UTF8))
                {
                    error = reader.ReadToEnd();
                }

                if (string.IsNullOrEmpty(error))
                {
                    throw;
                }

                throw new Exception(e.Message + ": " + error, e);
            }
        }
    }
}
