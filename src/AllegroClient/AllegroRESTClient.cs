/*
 * Wraps the marketplace REST API for one seller account. It covers device-flow login and token
 * refresh, orders and invoices, creating and updating offers, and paged offer listing. Public
 * methods build an endpoint path or a request object and pass it to GetCommand (GET), HttpCommand
 * (a JSON body sent with PUT, POST or PATCH) or UploadData (raw bytes). Those three add the bearer
 * token, space calls through DelayIfNeeded, log through HttpDebugger and turn error bodies into
 * exception messages. Tokens live in the shared Context, which can re-read them from a token file
 * and save them back. An offer update answered with 202 is followed up by passing its
 * OfferUpdateResult to GetProductOfferOperation.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using Newtonsoft.Json;
using AllegroClient.REST_Types;
using JWT;
using JWT.Algorithms;
using JWT.Builder;
using JWT.Exceptions;
using JWT.Serializers;
using Microsoft.CSharp.RuntimeBinder;
using System.Linq;
using Broker.BrokerTypes;
using SOLVONIX;
using System.Dynamic;
using Broker.HttpDebugger;
using System.Collections.Specialized;
using System.Text;
using Broker;
using System.Web;

namespace AllegroClient
{
    /// <summary>
    /// Holds one account's Context, the selected Service addresses and the request-spacing state.
    /// Dispose does nothing, so a using block around the client releases no resources.
    /// </summary>
    public class AllegroRESTClient : IDisposable
    {
        /// <summary>
        /// Built in the constructor as a copy of the production or sandbox record, with any base
        /// address set in the Context taking precedence.
        /// </summary>
        private Service service;

        /// <summary>
        /// Kontekst aplikacji
        /// </summary>
        private Context context;

        /// <summary>
        /// A key that HttpCommand and GetCommand add to their response-header dictionary, holding
        /// the numeric HTTP status as text, for example "202" or "303". Callers read this key to
        /// tell a finished operation from a pending one.
        /// </summary>
        internal const string HttpCodeHeader = "__HttpCode";

        /// <summary>
        /// Minimalny czas pauzy pomiędzy requestami
        /// </summary>
        private int request_milliseconds;

        /// <summary>
        /// Czas ostatniego requesta do Allegro
        /// </summary>
        private DateTime last_request;

        /// <summary>
        /// Access token z pliku
        /// </summary>
        public string token
        {
            // When useTokenFile is set, the getter calls ReadTokensFromTokenFile on every read, so
            // each request uses whatever the context holds at that moment rather than a value
            // cached by this class.
            get
            {
                if (context.useTokenFile)
                {
                    context.ReadTokensFromTokenFile();
                }
                return context.access_token;
            }
        }

        /// <summary>
        /// Re-reads the token file under the same rule as token. RefreshToken reads this property
        /// to build its grant request.
        /// </summary>
        public string refresh_token
        {
            get
            {
                if (context.useTokenFile)
                {
                    context.ReadTokensFromTokenFile();
                }
                return context.refresh_token;
            }
        }

        #region Symbols
        /// <summary>
        /// The maximum thread count handed to SimpleThreadPool when GetSaleOffers fetches its
        /// remaining pages in parallel.
        /// </summary>
        private readonly int maxThreads = 50;
        /// <summary>
        /// Requests per second. The constructor turns it into the minimum gap between requests:
        /// 1000 / 25 = 40 ms.
        /// </summary>
        private int request_rate = 25;

        /// <summary>
        /// The public media type, used for both Accept and Content-Type on JSON calls unless a beta
        /// ContentType is chosen.
        /// </summary>
        private static string header_contentType = "application/vnd.allegro.public.v1+json";
        private static string header_contentType_beta = "application/vnd.allegro.beta.v1+json";
        private static string header_contentType_beta_v2 = "application/vnd.allegro.beta.v2+json";
        private static string accept_language = "pl-PL,pl;q=0.9,en-US;q=0.8,en;q=0.7";

        /// <summary>
        /// Fixed credentials and addresses for the production environment. GetTokenExpirationDate
        /// also reads the clientSecret here directly, because it is static and has no instance
        /// Service.
        /// </summary>
        private static Service service_production = new Service
        {
            clientId = "YOUR_PRODUCTION_CLIENT_ID",
            clientSecret = "YOUR_PRODUCTION_CLIENT_SECRET",
            serverUrl = "https://api.allegro.pl/",
            frontUrl = "https://allegro.pl/",
            deviceAuthUrl = "https://allegro.pl/auth/oauth/device",
            deviceTokenUrl = "https://allegro.pl/auth/oauth/token",
            imageUploadUrl = "https://upload.allegro.pl/sale/images",
        };

        private static Service service_sandbox = new Service
        {
            clientId = "YOUR_SANDBOX_CLIENT_ID",
            clientSecret = "YOUR_SANDBOX_CLIENT_SECRET",
            serverUrl = "https://api.allegro.pl.allegrosandbox.pl/",
            frontUrl = "https://allegro.pl.allegrosandbox.pl/",
            deviceAuthUrl = "https://allegro.pl.allegrosandbox.pl/auth/oauth/device",
            deviceTokenUrl = "https://allegro.pl.allegrosandbox.pl/auth/oauth/token",
            imageUploadUrl = "https://upload.allegro.pl.allegrosandbox.pl/sale/images"
        };
        #endregion

        /// <summary>
        /// A list of carrier codes held by the client.
        /// </summary>
        private string[] known_carriers = {
            "UPS",
            "INPOST",
            "DHL",
            "GLS",
            "RUCH",
            "POCZTA_POLSKA",
            "DPD",
            "FEDEX",
            "TNT_EXPRESS",
            "DB_SCHENKER",
            "RABEN",
            "GEIS",
            "DTS",
            "PEKAES",
            "PATRON",
            "X_PRESS_COURIERS",
            "RHENUS_LOGISTICS",
        };

        /// <summary>
        /// Selects the environment from context.serviceType and then applies any address overrides
        /// from the context. Anything other than Production gets the sandbox record.
        /// </summary>
        public AllegroRESTClient(Context context)
        {
            // ServicePointManager is process-wide, so this forces TLS 1.2 for every later
            // HttpWebRequest and WebClient in the process, not only for this client.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            this.context = context;
            // A new Service is created here rather than the static record being changed, so the
            // overrides of one client never leak into the shared production or sandbox defaults.
            if (context.serviceType == Context.ServiceType.Production)
            {
                service = service_production;
            } else
            {
                service = service_sandbox;
            }
            // The base addresses set in the context replace the service's own.
            service = new Service { clientId = service.clientId, clientSecret = service.clientSecret,
                serverUrl = context.serverUrl ?? service.serverUrl, frontUrl = context.frontUrl ?? service.frontUrl,
                deviceAuthUrl = context.deviceAuthUrl ?? service.deviceAuthUrl, deviceTokenUrl = context.deviceTokenUrl ?? service.deviceTokenUrl,
                imageUploadUrl = context.imageUploadUrl ?? service.imageUploadUrl };
            // Integer division: with request_rate 25 this gives 40 ms. A rate above 1000 would
            // give 0, which turns the spacing off.
            request_milliseconds = 1000 / request_rate;
            // Placing the previous request 10 seconds in the past means the first call made
            // through DelayIfNeeded never waits.
            last_request = DateTime.Now.AddSeconds(-10);
        }      

        /// <summary>
        /// Odświeżenie access tokena
        /// </summary>
        public void RefreshToken()
        {
            // Exchanges the stored refresh token for a new access/refresh pair at deviceTokenUrl
            // using HTTP Basic client authentication, then stores both in the context.
            using (var client = new WebClient())
            {
                try
                {
                    client.Headers.Add("Accept", AllegroRESTClient.header_contentType);
                    client.Headers.Add("ContentType", AllegroRESTClient.header_contentType);
                    // Basic credentials are "clientId:clientSecret" encoded as UTF-8 and then
                    // Base64 by Base64Encode.
                    client.Headers.Add("Authorization", string.Format("Basic {0}", AllegroRESTClient.Base64Encode(service.clientId + ":" + service.clientSecret)));
                    client.Headers.Add("Accept-Language", AllegroRESTClient.accept_language);

                    var reqparm = new System.Collections.Specialized.NameValueCollection();
                    // Form-encoded body for the refresh_token grant. The refresh_token property
                    // re-reads the token file first when one is used.
                    reqparm.Add("grant_type", "refresh_token");
                    reqparm.Add("refresh_token", refresh_token);


                    var res = System.Text.Encoding.UTF8.GetString(
                            client.UploadValues(service.deviceTokenUrl, "POST", reqparm));

                    // Both tokens are replaced together. The response's refresh token overwrites
                    // the previous one, so later refreshes use the new value.
                    var response = JsonConvert.DeserializeObject<RefreshTokenResult>(res);
                    
                    context.access_token = response.access_token;
                    context.refresh_token = response.refresh_token;

                    // Tokens are written back only when a token file is in use. Otherwise they
                    // exist only in the Context for this process.
                    if (context.useTokenFile)
                    {
                        context.SaveTokensToTokenFile();
                    }
                }
                catch (WebException e)
                {
                    // The error body is read on a best-effort basis. If e.Response is null or
                    // unreadable, the empty catch leaves error as "" and only e.Message is used.
                    string error = "";
                    try
                    {
                        using (var stream = e.Response.GetResponseStream())
                            using (var reader = new StreamReader(stream))
                                error += reader.ReadToEnd();
                    }
                    catch { }

                    // An exception thrown from this catch block is not caught by the sibling catch
                    // (Exception) below, so HTTP errors keep their own message without the
                    // deserialization prefix.
                    if (error.Length > 0)
                    {
                        throw new Exception(e.Message + ": " + error, e);
                    }
                    else
                    {
                        throw new Exception(e.Message, e);
                    }
                } catch (Exception e)
                {
                    // Catches every non-WebException failure, such as malformed JSON, and rethrows
                    // it with a Polish "data deserialization error" prefix, keeping the original
                    // as the inner exception.
                    throw new Exception("Błąd deserializacji danych: " + e.Message, e);
                }
            }
        }

        /// <summary>
        /// Builds the checkout-forms query with one fulfillment.status pair for each filter. For
        /// example, NEW and SENT with limit 100 and offset 200 give
        /// "...status=READY_FOR_PROCESSING&amp;limit=100&amp;offset=200&amp;fulfillment.status=NEW&amp;fulfillment.status=SENT".
        /// An empty filter leaves a trailing "&amp;".
        /// </summary>
        internal static string OrdersListEndpoint(string status, IEnumerable<string> fulfillment_status, int _limit, int offset)
        {
            return $"/order/checkout-forms?status={status}&limit={_limit}&offset={offset}&" +
                            string.Join("&", from fs in fulfillment_status select "fulfillment.status=" + fs);
        }

        /// <summary>
        /// Reads every READY_FOR_PROCESSING order matching the fulfillment statuses, page by page,
        /// and returns them newest first. A limit of 0 or less means no cap.
        /// </summary>
        public IEnumerable<GetOrdersListResult.Checkoutform> GetOrdersList(IEnumerable<string> order_statuses, int limit)
        {
            // The page size used for the real reads. It is separate from the caller's limit, which
            // only caps the result.
            int _limit = 100;
            List<GetOrdersListResult.Checkoutform> orders = new List<GetOrdersListResult.Checkoutform>();
            List<GetOrdersListResult.Checkoutform> orders_chunk = new List<GetOrdersListResult.Checkoutform>();
            int count = 0;

            // A probe request with limit 1 is made only to learn totalCount. A null status filter
            // is replaced by an empty array so OrdersListEndpoint can join it.
            var res = GetCommand(OrdersListEndpoint("READY_FOR_PROCESSING", order_statuses ?? new string[] { }, 1, 0));
            var response = JsonConvert.DeserializeObject<GetOrdersListResult>(res);
            // Page count comes from totalCount: 250 orders give ceil(250 / 100) = 3 pages at
            // offsets 0, 100 and 200. A total of 0 gives 0 pages and an empty result.
            count = (int)Math.Ceiling((decimal)response.totalCount / _limit);

            if (count > 0)
            {
                // The probe's single order is not kept. All returned orders come from these full
                // pages.
                for (int page = 0; page < count; page++)
                {
                    int offset = page * _limit;
                    res = GetCommand(OrdersListEndpoint("READY_FOR_PROCESSING", order_statuses ?? new string[] { }, _limit, offset));
                    response = JsonConvert.DeserializeObject<GetOrdersListResult>(res);

                    orders_chunk.AddRange(response.checkoutForms);

                    // Stops fetching once enough orders are collected. For example, with limit 150
                    // the loop stops after the second page (200 orders), and the extra 50 are cut
                    // by Take below.
                    if (limit > 0 && orders_chunk.Count >= limit) break;
                }
            }

            orders.AddRange(orders_chunk);
            // Sorting by lastOrderDate happens before Distinct and Take, so a capped result keeps
            // the most recent orders from the pages that were fetched.
            orders = orders.OrderByDescending(item => item.lastOrderDate).ToList();
            if (limit > 0)
            {
                // Distinct uses the default equality of Checkoutform.
                return orders.Distinct().Take(limit);
            }
            else
            {
                return orders.Distinct();
            }
        }


        /// <summary>
        /// Tłumaczenie kodów statusów zamówień
        /// </summary>
        /// <returns></returns>
        public Dictionary<string,string> GetOrderStatuses()
        {
            // Maps fulfillment status codes to Polish display labels. A new dictionary is built on
            // each call, so callers may change it freely.
            return new Dictionary<string, string>() {
                { "NEW", "nowe" },
                { "PROCESSING", "w realizacji" },
                { "SUSPENDED", "wstrzymane" },
                { "READY_FOR_SHIPMENT", "do wysłania" },
                { "READY_FOR_PICKUP", "do odbioru" },
                { "SENT", "wysłane" },
                { "PICKED_UP", "odebrane" },
                { "CANCELLED", "anulowane" },
            };
        }

        /// <summary>
        /// Fetches one checkout form by id. The id is appended to the path without encoding.
        /// </summary>
        public GetOrderDetailsResult GetOrder(string order_id)
        {
            GetOrderDetailsResult result = null;
            var endpoint = "/order/checkout-forms/" + order_id;

            var res = GetCommand(endpoint);
            result = JsonConvert.DeserializeObject<GetOrderDetailsResult>(res);
            return result;

        }

        /// <summary>
        /// Lists the invoices already attached to an order. The JSON is deserialized as-is, with no
        /// error check.
        /// </summary>
        public GetOrderInvoicesResult GetOrderInvoices(string order_id)
        {
            GetOrderInvoicesResult result = null;
            var endpoint = "/order/checkout-forms/" + order_id + "/invoices";

            var res = GetCommand(endpoint);
            result = JsonConvert.DeserializeObject<GetOrderInvoicesResult>(res);
            return result;
        }

        /// <summary>
        /// Creates the invoice metadata record and returns its id. Passing that id to UploadInvoice
        /// then attaches the PDF file, so this call must come first.
        /// </summary>
        public string CreateInvoice(string order_id, string file_name, string invoice_number)
        {
            var endpoint = "order/checkout-forms/" + order_id + "/invoices";

            var request = new CreateInvoiceRequest()
            {
                file = new CreateInvoiceRequest.File
                {
                    name = file_name,
                },
                invoiceNumber = invoice_number,
            };

            // HttpCommand serializes the request object to JSON. The leading slash is not needed,
            // because HttpCommand joins the base URL and endpoint with exactly one "/".
            var result_json = HttpCommand(endpoint, request, CommandMethod.POST);
            var result = JsonConvert.DeserializeObject<CreateInvoiceResult>(result_json);
            return result.id;
        }

        /// <summary>
        /// Sends the PDF bytes for an invoice created by CreateInvoice. UploadData receives an
        /// absolute URL, because it does no base-URL joining of its own.
        /// </summary>
        public void UploadInvoice(string order_id, string invoice_id, byte[] invoice)
        {
            // TrimEnd avoids a double slash when serverUrl ends with "/", as both built-in
            // addresses do.
            var url = service.serverUrl.TrimEnd('/') + "/order/checkout-forms/" + order_id + "/invoices/" + invoice_id + "/file";
            UploadData(url, "PUT", invoice, "application/pdf");
        }

        /// <summary>
        /// Sets an order's fulfillment status with a PUT of {"status": ...} and throws if the
        /// response lists errors.
        /// </summary>
        public void SetOrderFulfillmentStatus(string order_id, string status)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            data["status"] = status;

            var endpoint = "order/checkout-forms/" + order_id + "/fulfillment";
            // The Dictionary serializes to a one-field JSON object, for example {"status":"SENT"}.
            var result_json = HttpCommand(endpoint, data, CommandMethod.PUT);
            var result = JsonConvert.DeserializeObject<SetOrderFulfillmentResult>(result_json);

            // An empty response body deserializes to null with Json.NET, and that counts as
            // success here. Listed errors are joined with CRLF using their userMessage.
            if (result != null)
            {
                if (result.errors != null && result.errors.Any())
                {
                    throw new Exception(string.Join("\r\n", result.errors.Select(e => e.userMessage)));
                }
            }
        }

        /// <summary>
        /// A shortcut for callers that do not need the response headers.
        /// </summary>
        private string HttpCommand(string endpoint, object data, CommandMethod commandMethod, ContentType contentType = ContentType.Public)
        {
            return HttpCommand(endpoint, data, commandMethod, out Dictionary<string, string> headers, contentType);
        }

        /// <summary>
        /// Sends a JSON request and returns the response body. Response headers come back through
        /// headers, keyed without regard to case and including HttpCodeHeader.
        /// </summary>
        private string HttpCommand(string endpoint, object data, CommandMethod commandMethod, out Dictionary<string, string> headers, ContentType contentType = ContentType.Public)
        {
            string response = null;
            // The case-insensitive comparer lets callers read keys such as "location" and
            // "retry-after" whatever case the server used.
            headers = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);

            var url = service.serverUrl.TrimEnd('/') + "/" + endpoint.TrimStart('/');

            var request = (HttpWebRequest)WebRequest.Create(url);
            // The enum name is the HTTP verb, so CommandMethod members must be spelled exactly as
            // HTTP methods.
            request.Method = commandMethod.ToString();
            if (contentType == ContentType.Beta_v1)
            {
                request.Accept = AllegroRESTClient.header_contentType_beta;
                request.ContentType = AllegroRESTClient.header_contentType_beta;
            }
            else if (contentType == ContentType.Beta_v2)
            {
                request.Accept = AllegroRESTClient.header_contentType_beta_v2;
                request.ContentType = AllegroRESTClient.header_contentType_beta_v2;
            }
            else
            {
                request.Accept = AllegroRESTClient.header_contentType;
                request.ContentType = AllegroRESTClient.header_contentType;
            }
            request.KeepAlive = false;
            request.ReadWriteTimeout = 60000;
            // Reading the token property may reload the token file, so a refresh saved by another
            // process is picked up here.
            request.Headers["Authorization"] = string.Format("Bearer {0}", token);
            request.Headers["Accept-Language"] = AllegroRESTClient.accept_language;

            string json_params = null;
            // The request stream is opened even when data is null, which sends an empty body. The
            // body is written before DelayIfNeeded, so the spacing covers only the wait for the
            // response.
            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                if (data != null)
                {
                    json_params = JsonConvert.SerializeObject(data);
                    streamWriter.Write(json_params);
                }
            }

            var tickStart = 0L;

            try
            {
                // Called just before the request goes out, so the gap is measured between actual
                // sends.
                DelayIfNeeded();
                tickStart = HttpDebugger.DebugRequest(this, request, json_params);

                using (var httpResponse = (HttpWebResponse)request.GetResponse())
                {
                    using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        response = streamReader.ReadToEnd();
                        HttpDebugger.DebugResponse(this, tickStart, httpResponse, response);
                    }

                    // All response headers are copied, and then the numeric status is added under
                    // HttpCodeHeader. For example, a 202 PATCH yields headers["__HttpCode"] ==
                    // "202" alongside "location" and "retry-after".
                    if (httpResponse.Headers != null)
                    {
                        foreach (var key in httpResponse.Headers.AllKeys)
                        {
                            headers[key] = httpResponse.Headers[key];
                        }
                    }
                    // Written after the copied headers, so it replaces any real header with the
                    // same name.
                    headers[AllegroRESTClient.HttpCodeHeader] = ((int)httpResponse.StatusCode).ToString();

                    httpResponse.Close();
                }
            }
            catch (WebException e)
            {
                // HTTP error handling: the body is read if a response exists, handed to
                // HttpDebugger, and then turned into an exception message.
                string error = "";
                try
                {
                    using (var stream = e.Response.GetResponseStream())
                        using (var reader = new StreamReader(stream))
                            error += reader.ReadToEnd();
                }
                catch { }

                HttpDebugger.DebugResponse(this, tickStart, (HttpWebResponse)e.Response, error);

                if (!string.IsNullOrEmpty(error))
                {
                    string message = e.Message + ": " + error;

                    // A body that starts exactly with {"errors": is parsed. Each error contributes
                    // its userMessage, or its message when userMessage is empty, and these are
                    // joined with "; ". Other bodies are appended raw to e.Message.
                    if (error.StartsWith("{\"errors\":"))
                    {
                        var error_list = JsonConvert.DeserializeObject<Errors>(error);
                        if (error_list != null && error_list.errors != null && error_list.errors.Any())
                        {
                            message = string.Join("; ", error_list.errors.Select(ex => string.IsNullOrEmpty(ex.userMessage) ? ex.message : ex.userMessage));
                        }
                    }

                    throw new Exception(message, e);
                }
                else
                {
                    // With no error body, the original WebException propagates.
                    throw e;
                }
            }

            return response;
        }

        /// <summary>
        /// DelayIfNeeded runs here and again inside GetCommand. Right after the first call sets
        /// last_request, the second one waits about another 40 ms at the default rate.
        /// </summary>
        internal GetShippingRatesResult GetShippingRates()
        {
            DelayIfNeeded();

            var endpoint = "sale/shipping-rates";
            var res = GetCommand(endpoint);
            return JsonConvert.DeserializeObject<GetShippingRatesResult>(res);
        }

        internal GetReturnPoliciesResult GetReturnPolicies()
        {
            DelayIfNeeded();

            var endpoint = "after-sales-service-conditions/return-policies";
            var res = GetCommand(endpoint);
            return JsonConvert.DeserializeObject<GetReturnPoliciesResult>(res);
        }

        internal GetImpliedWarrantiesResult GetImpliedWarranties()
        {
            DelayIfNeeded();

            var endpoint = "after-sales-service-conditions/implied-warranties";
            var res = GetCommand(endpoint);
            return JsonConvert.DeserializeObject<GetImpliedWarrantiesResult>(res);
        }

        internal GetWarrantiesResult GetWarranties()
        {
            DelayIfNeeded();

            var endpoint = "after-sales-service-conditions/warranties";
            var res = GetCommand(endpoint);
            return JsonConvert.DeserializeObject<GetWarrantiesResult>(res);
        }

        /// <summary>
        /// First step of device-flow login: posts client_id under Basic client authentication and
        /// returns the device code and verification data. That result is then passed to
        /// GetDeviceFlowAccessTokens.
        /// </summary>
        public DeviceFlowAuthResult GetDeviceFlowVerificationUrl()
        {
            using (var client = new WebClient())
            {
                client.Headers.Add("Authorization", "Basic " + Base64Encode(service.clientId + ":" + service.clientSecret));
                client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");

                System.Collections.Specialized.NameValueCollection reqparm = new System.Collections.Specialized.NameValueCollection();
                reqparm.Add("client_id", service.clientId);

                // WebClient bypasses HttpCommand, so this call gets no DelayIfNeeded spacing and
                // no HttpDebugger logging. An HTTP error surfaces as a raw WebException.
                byte[] responsebytes = client.UploadValues(service.deviceAuthUrl, "POST", reqparm);
                string responsebody = Encoding.Default.GetString(responsebytes);

                return JsonConvert.DeserializeObject<DeviceFlowAuthResult>(responsebody);
            }
        }

        /// <summary>
        /// Blocks the calling thread for the given number of whole seconds, printing a countdown to
        /// the console. For example, 3 prints "3 ...2 ...1 ..." with one-second sleeps. Zero or a
        /// negative value returns at once.
        /// </summary>
        private static void Delay(int seconds)
        {
            Console.WriteLine($"Delay for {seconds} s.");
            if (seconds > 0)
            {
                int count = seconds;

                do
                {
                    Console.Write($"{count} ...");
                    System.Threading.Thread.Sleep(1000);
                    count--;
                } while (count > 0);
            }
        }

        /// <summary>
        /// The number of polling attempts before GetDeviceFlowAccessTokens gives up.
        /// </summary>
        private const int GetDeviceFlowAccessTokensMaxRetries = 5;

        /// <summary>
        /// Polls the token endpoint with the device code until the user has approved access. It
        /// returns the tokens, throws UnauthorizedAccessException when access is denied, or throws
        /// TimeoutException after five failed attempts.
        /// </summary>
        public GetDeviceFlowAccessTokensResult GetDeviceFlowAccessTokens(DeviceFlowAuthResult deviceFlowAuthResult)
        {
            for (int i = 0; i < GetDeviceFlowAccessTokensMaxRetries; i++)
            {
                var interval = deviceFlowAuthResult.interval;
                // The first attempt always waits 25 seconds, whatever interval the server gave.
                // Later attempts wait the server's interval, so with interval 5 the five attempts
                // start after 25, 30, 35, 40 and 45 seconds.
                if (i == 0) interval = 25;

                Delay(interval);

                try {
                    using (var client = new WebClient())
                    {
                        client.Headers.Add("Authorization", "Basic " + Base64Encode(service.clientId + ":" + service.clientSecret));
                        client.Headers.Add("Accept-Language", AllegroRESTClient.accept_language);

                        System.Collections.Specialized.NameValueCollection reqparm = new System.Collections.Specialized.NameValueCollection();
                        reqparm.Add("grant_type", "urn:ietf:params:oauth:grant-type:device_code");
                        reqparm.Add("device_code", deviceFlowAuthResult.device_code);

                        var responsebytes = client.UploadValues(service.deviceTokenUrl, "POST", reqparm);
                        var responsebody = Encoding.Default.GetString(responsebytes);

                        GetDeviceFlowAccessTokensResult result = JsonConvert.DeserializeObject<GetDeviceFlowAccessTokensResult>(responsebody);

                        // Only the context fields are updated here. Unlike RefreshToken, nothing
                        // is saved to the token file.
                        context.access_token = result.access_token;
                        context.refresh_token = result.refresh_token;

                        return result;
                    }
                }
                catch (WebException ex)
                {
                    // An HTTP error with a body is parsed as a token result. Any error that is not
                    // access-denied, and any failure with no response, falls through to the next
                    // attempt.
                    if (ex.Response != null)
                    {
                        string responsebody = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();

                        GetDeviceFlowAccessTokensResult result = JsonConvert.DeserializeObject<GetDeviceFlowAccessTokensResult>(responsebody);
                        if (result.is_access_denied)
                        {
                            throw new UnauthorizedAccessException();
                        }
                    }
                }
            }
            // Reached only after every attempt failed without being denied.
            throw new TimeoutException();
        }

        /// <summary>
        /// Pobranie identyfikatora (login) bieżącego użytkownika na podstawie access tokena
        /// </summary>
        /// <returns></returns>
        public string GetCurrentAccountID()
        {
            // Reads the user_name claim from the current access token. The decoder is built only
            // to read the payload, and verify: false skips the signature and expiry checks, so the
            // secret passed in is not checked against the token.
            IJsonSerializer serializer = new JsonNetSerializer();
            IDateTimeProvider provider = new UtcDateTimeProvider();
            IJwtValidator validator = new JwtValidator(serializer, provider);
            IBase64UrlEncoder urlEncoder = new JwtBase64UrlEncoder();
            IJwtDecoder decoder = new JwtDecoder(serializer, validator, urlEncoder, new HMACSHAAlgorithmFactory());


            // decoder.Decode returns the JWT payload as JSON text, which is then mapped onto
            // REST_Types.JWT.
            var json = decoder.Decode(token, service.clientSecret, verify: false);
            if (json == null)
            {
                throw new ArgumentNullException(nameof(json));
            }
            var jwt = serializer.Deserialize<REST_Types.JWT>(json);

            return jwt.user_name;
        }

        /// <summary>
        /// Pobranie czasu wygaśnięcia (ważności) access tokena
        /// </summary>
        /// <param name="token"></param>
        /// <param name="serviceType"></param>
        /// <returns></returns>
        public static DateTime GetTokenExpirationDate(string token, Context.ServiceType serviceType)
        {
            // Static, so it works without a client instance. It picks the built-in secret for the
            // given environment, and any clientSecret override in a Context does not apply here.
            IJsonSerializer serializer = new JsonNetSerializer();
            IDateTimeProvider provider = new UtcDateTimeProvider();
            IJwtValidator validator = new JwtValidator(serializer, provider);
            IBase64UrlEncoder urlEncoder = new JwtBase64UrlEncoder();
            IJwtDecoder decoder = new JwtDecoder(serializer, validator, urlEncoder, new HMACSHAAlgorithmFactory());

            string secret = null;
            if ( serviceType == Context.ServiceType.Production)
            {
                secret = service_production.clientSecret;
            } else
            {
                secret = service_sandbox.clientSecret;
            }

            var json = decoder.Decode(token, secret, verify: false);
            if (json == null)
            {
                throw new ArgumentNullException(nameof(json));
            }
            var jwt = serializer.Deserialize<REST_Types.JWT>(json);

            // convert UNIX jwt.exp to local DateTime
            DateTime exp = new DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime();
            // The epoch is converted to local time first, and exp is then added in seconds. For
            // example, exp = 86400 gives one day after 1970-01-01 00:00 UTC, shown in local time.
            return exp.AddSeconds(jwt.exp);
        }

        /// <summary>
        /// Zwraca login bieżącego użytkownika
        /// </summary>
        /// <returns></returns>
        public string GetCurrentAccountLogin()
        {
            // Asks the /me endpoint rather than reading the token, so the login comes from the
            // server.
            var result = GetCommand("/me");
            var account = JsonConvert.DeserializeObject<GetMeResult>(result);
            return account.login;
        }

        /// <summary>
        /// Zwraca etykietę bieżącego użytkownika (login)
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public string GetCurrentAccountDisplayName(string token = null)
        {
            // A non-null token argument is used instead of the stored one, so another account's
            // token can be checked without changing the context.
            var result = GetCommand("/me", ContentType.Public, token);
            var account = JsonConvert.DeserializeObject<GetMeResult>(result);
            // The company name is appended in parentheses only when it is non-blank. For example,
            // login "shop1" with company "Firma" gives "shop1 (Firma)", and with no company just
            // "shop1".
            return account.login + ( !string.IsNullOrWhiteSpace(account.company?.name) ? " (" + account.company.name + ")" : "");
        }

        
        /// <summary>
        /// A shortcut for callers that do not need the response headers.
        /// </summary>
        private string GetCommand(string endpoint, ContentType contentType = ContentType.Public, string token = null)
        {
            return GetCommand(endpoint, out Dictionary<string, string> headers, contentType, token);
        }

        /// <summary>
        /// Execute API command
        /// </summary>
        /// <param name="endpoint">api method</param>
        /// <param name="headers">response headers</param>
        /// <returns></returns>
        private string GetCommand(string endpoint, out Dictionary<string, string> headers, ContentType contentType = ContentType.Public, string token = null)
        {
            // Sends a GET and returns the body. It takes either a path relative to serverUrl or an
            // absolute http(s) URL, as returned in "location" headers.
            string response = null;
            headers = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
            // Absolute URLs are used unchanged. This lets GetProductOfferOperation follow an
            // operation URL from a location header.
            var url = (endpoint.StartsWith("http://") || endpoint.StartsWith("https://")) ? endpoint : service.serverUrl.TrimEnd('/') + "/" + endpoint.TrimStart('/');

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            // Redirects are not followed, so a 303 from an operation-status URL returns here as a
            // normal response whose status and location header the caller can read.
            request.AllowAutoRedirect = false;
            if (contentType == ContentType.Beta_v1)
            {
                request.Accept = AllegroRESTClient.header_contentType_beta;
                request.ContentType = AllegroRESTClient.header_contentType_beta;
            }
            else
            {
                request.Accept = AllegroRESTClient.header_contentType;
                request.ContentType = AllegroRESTClient.header_contentType;
            }
            // An explicit token argument takes precedence over this.token, which may reload the
            // token file.
            request.Headers["Authorization"] = string.Format("Bearer {0}", token ?? this.token);
            request.Headers["Accept-Language"] = AllegroRESTClient.accept_language;
            request.KeepAlive = false;
            request.ReadWriteTimeout = 60000;
            request.AllowWriteStreamBuffering = false;

            var tickStart = 0L;

            try
            {
                DelayIfNeeded();
                tickStart = HttpDebugger.DebugRequest(this, request);

                using (HttpWebResponse httpResponse = (HttpWebResponse)request.GetResponse())
                {
                    using (var responseStream = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        response = responseStream.ReadToEnd();
                    }
                    if (httpResponse.Headers != null)
                    {
                        foreach (var key in httpResponse.Headers.AllKeys)
                        {
                            headers[key] = httpResponse.Headers[key];
                        }
                    }
                    // Recorded so callers can tell apart 200, 202 and 303 responses.
                    headers[AllegroRESTClient.HttpCodeHeader] = ((int)httpResponse.StatusCode).ToString();
                    HttpDebugger.DebugResponse(this, tickStart, httpResponse, response);
                    httpResponse.Close();
                }
            }
            catch (WebException e)
            {
                // Unlike HttpCommand, the error body is never parsed. With no body, the
                // WebException is wrapped rather than rethrown.
                string error = "";
                try
                {
                    using (var stream = e.Response.GetResponseStream())
                    using (var reader = new StreamReader(stream))
                        error += reader.ReadToEnd();
                }
                catch { }
                HttpDebugger.DebugResponse(this, tickStart, (HttpWebResponse)e.Response, error);
                if (error.Length > 0)
                {
                    throw new Exception(e.Message + ": " + error, e);
                } else
                {
                    throw new Exception(e.Message, e);
                }
            }

            return response;
        }

        /// <summary>
        /// Pobranie statusu oferty-zleceniu (aktualizacji wybranej oferty)
        /// </summary>
        /// <param name="offer_update_result"></param>
        /// <returns></returns>
        public GetProductOffersOperationsResult GetProductOfferOperation(OfferUpdateResult offer_update_result)
        {
            // Polls the status of an asynchronous offer update, using the operation URL from
            // UpdateOffer or from an earlier poll, and updates the OfferUpdateResult in place for
            // the next poll.
            var response = GetCommand(offer_update_result.operation_url, out Dictionary<string, string> response_headers);

            var result = JsonConvert.DeserializeObject<GetProductOffersOperationsResult>(response);

            // A 303 means the operation has finished. accepted becomes true, retry_after is
            // cleared and location points to the result. Any other status means it is still
            // running.
            if (response_headers[HttpCodeHeader] == "303")
            {
                offer_update_result.accepted = true;
                offer_update_result.retry_after = DateTime.MinValue;
                offer_update_result.operation_url = response_headers["location"];
            }
            else
            {
                offer_update_result.accepted = false;
                // retry-after is read as whole seconds from now. For example, "5" gives a retry
                // time five seconds ahead.
                offer_update_result.retry_after = DateTime.Now.AddSeconds(Convert.ToInt32(response_headers["retry-after"]));
                offer_update_result.operation_url = response_headers["location"];
            }
            return result;
        }

        /// <summary>
        /// Changes a buy-now price through a price-change command. A fresh GUID serves as both the
        /// command id in the body and the last path segment.
        /// </summary>
        public void UpdatePrice(long item_id, decimal price_gross)
        {
            UpdatePriceRequest request = new UpdatePriceRequest();

            var command_id = Guid.NewGuid().ToString();

            request.id = command_id;
            // Normalize drops trailing zeros from the scale, so 12.50 is sent as 12.5.
            request.input.buyNowPrice.amount = Normalize(price_gross);

            var endpoint = $"/offers/{item_id}/change-price-commands/{command_id}";

            var result = HttpCommand(endpoint, request, CommandMethod.PUT);
            var result_deserialized = JsonConvert.DeserializeObject<UpdatePriceResult>(result);

            // An error list inside the command output is reported as one exception whose
            // userMessage parts are joined with "; ".
            if (result_deserialized.output.errors != null && result_deserialized.output.errors.Any())
            {
                throw new Exception(string.Join("; ", result_deserialized.output.errors.Select(e => e.userMessage)));
            }
        }

        /// <summary>
        /// Optionally rounds to round decimal places, then divides by a 1 with 28 decimal places.
        /// This keeps the value but reduces the scale to the fewest digits, so 12.500 becomes 12.5
        /// and 20.00 becomes 20.
        /// </summary>
        private static decimal Normalize(decimal value, int? round = null)
        {
            if (round != null)
            {
                value = Math.Round(value, (int)round);
            }
            return value / 1.0000000000000000000000000000m;
        }

        /// <summary>
        /// Tworzenie oferty (w trybie Products/Offers, na podstawie ustawień w Broker.ini)
        /// </summary>
        public long CreateOffer(Broker.BrokerTypes.Product product)
        {
            // Chooses between building a full offer (Offers mode) and linking an offer to a
            // catalogue product by EAN (any other mode).
            if (context.products_mode == Context.ProductsMode.Offers)
            {
                return CreateOffer_Offers(product);
            }
            else
            {
                return CreateOffer_Products_Offers(product);
            }
        }

        /// <summary>
        /// Tworzenie oferty ze standardowego katalogu Allegro (w trybie Offers)
        /// </summary>
        public long CreateOffer_Offers(Broker.BrokerTypes.Product product)
        {
            // Names over 75 characters are rejected before anything is sent or uploaded.
            if (product.name.Length > 75)
            {
                throw new Exception("Nazwa produktu jest za długa (max. 75 znaków)");
            }
            
            var offer = new GetSaleOffersResult.Offer();
            offer.name = product.name;
            offer.external = new GetSaleOffersResult.External();
            offer.external.id = product.symbol;
            offer.description = new GetSaleOffersResult.Description();
            var sections = new List<GetSaleOffersResult.Sections>();

            string product_description = product.description;
            // A blank description is replaced by the product name wrapped in a paragraph tag, so
            // the text section is never empty.
            if (string.IsNullOrWhiteSpace(product.description))
            {
                product_description = "<p>" + product.name + "</p>";
            }

            sections.Add(new GetSaleOffersResult.Sections
            {
                items = new GetSaleOffersResult.Item[] {
                    new GetSaleOffersResult.Item
                    {
                        type = "TEXT",
                        content = product_description
                    }
                }
            });

            offer.sellingMode = new GetSaleOffersResult.Sellingmode();
            offer.sellingMode.format = "BUY_NOW";
            offer.sellingMode.price = new GetSaleOffersResult.Price() { amount = product.Price.price_gross, currency = "PLN" };
            offer.tax = new GetSaleOffersResult.Tax();
            // The rate is rounded to a whole number and then given two decimal places. For
            // example, 23.4 becomes 23.00, and 22.5 becomes 22.00 because Math.Round uses banker's
            // rounding.
            offer.tax.percentage = Math.Round(product.Price.vat_rate) * 1.00m;

            offer.payments = new GetSaleOffersResult.Payments();
            offer.payments.invoice = context.default_offer_invoice_type;

            // Each image is uploaded first, and the returned location becomes an IMAGE section
            // after the text section. Every upload is its own request, so one failure stops offer
            // creation before the offer is posted.
            if (product.images != null && product.images.Any())
            {
                foreach (var image in product.images)
                {
                    var result_json = UploadData(service.imageUploadUrl, "POST", image, "image/jpeg");
                    var result = JsonConvert.DeserializeObject<UploadImageResult>(result_json);
                    var uploaded_image_url = result.location;

                    sections.Add(new GetSaleOffersResult.Sections
                    {
                        items = new GetSaleOffersResult.Item[] {
                    new GetSaleOffersResult.Item()
                    {
                        type = "IMAGE",
                        url = uploaded_image_url,
                    }}
                    });
                }

                // Only sections whose first item has a url become offer images. The TEXT section
                // has none and is skipped, so images keep their upload order.
                offer.images = sections
                        .Where(ds => { return !string.IsNullOrEmpty(ds.items.First().url); })
                        .Select(ds => { return new GetSaleOffersResult.Image { url = ds.items.First().url }; }).ToArray();
            }

            offer.description.sections = sections.ToArray();

            // Stock is sent only for a positive quantity and is capped by limit_quantity when that
            // is above zero. For example, 120 units with a limit of 50 send 50, and a limit of 0
            // sends all 120.
            if (product.quantity > 0)
            {
                offer.stock = new GetSaleOffersResult.Stock();
                offer.stock.available = (int)product.quantity;

                if (context.limit_quantity > 0)
                {
                    if (offer.stock.available > context.limit_quantity)
                    {
                        offer.stock.available = context.limit_quantity;
                    }
                }
            }

            offer.language = context.default_offer_language;

            var endpoint = "/sale/offers";
            var result_json_offer = HttpCommand(endpoint, offer, CommandMethod.POST);

            // The same response is parsed twice: first for an errors list, which throws with
            // "message: userMessage" lines, and then for the new offer id.
            var errors = JsonConvert.DeserializeObject<Errors>(result_json_offer);
            if (errors != null && errors.errors != null && errors.errors.Any())
            {
                throw new Exception(string.Join("\r\n", errors.errors.Select(e => e.message + ": " + e.userMessage)));
            }

            var offer_result = JsonConvert.DeserializeObject<UpdateOfferResult>(result_json_offer);
            return offer_result.id;
        }

        /// <summary>
        /// Tworzenie oferty w ramach produktu ze standardowego katalogu Allegro (w trybie Products/Offers)
        /// </summary>
        public long CreateOffer_Products_Offers(Broker.BrokerTypes.Product product)
        {
            // Catalogue mode needs an EAN, which is sent as a GTIN product reference with a
            // product-set quantity of 1.
            if (string.IsNullOrEmpty(product.ean))
            {
                throw new Exception("Pusty kod EAN");
            }
            if (product.name?.Length > 75)
            {
                throw new Exception("Nazwa produktu jest za długa (max. 75 znaków)");
            }

            var offer = new CreateProductOffers();
            offer.productSet = new CreateProductOffers.Productset[] { new CreateProductOffers.Productset {
                product = new CreateProductOffers.Product()
                {
                    id = product.ean,
                    idType = "GTIN"
                },
                quantity = new CreateProductOffers.Quantity()
                {
                    value = 1
                }
            } };

            // The name is optional here. When it is missing, the offer's name field is left unset.
            if (!string.IsNullOrEmpty(product.name))
            {
                offer.name = product.name;
            }

            offer.external = new CreateProductOffers.External();
            offer.external.id = product.symbol;

            offer.sellingMode = new CreateProductOffers.Sellingmode();
            offer.sellingMode.format = "BUY_NOW";
            // Unlike CreateOffer_Offers, the price passes through Normalize, so trailing zeros are
            // dropped.
            offer.sellingMode.price = new CreateProductOffers.Price() { amount = Normalize(product.Price.price_gross), currency = "PLN" };
            offer.tax = new CreateProductOffers.Tax();
            offer.tax.percentage = Math.Round(product.Price.vat_rate) * 1.00m;

            offer.payments = new CreateProductOffers.Payments();
            offer.payments.invoice = context.default_offer_invoice_type;

            // Each non-blank OfferDefaults value replaces or fills the matching offer field. A
            // blank value leaves the field out, or for the invoice type keeps
            // default_offer_invoice_type.
            if (!string.IsNullOrWhiteSpace(context.OfferDefaults_FakturaVat))
            {
                offer.payments.invoice = context.OfferDefaults_FakturaVat;
            }
            if (!string.IsNullOrWhiteSpace(context.OfferDefaults_PrzedmiotOferty))
            {
                offer.tax.subject = context.OfferDefaults_PrzedmiotOferty;
            }

            // The condition parameter is set by a fixed parameter id, with the configured value id
            // as its only value.
            if (!string.IsNullOrWhiteSpace(context.OfferDefaults_Stan))
            {
                offer.parameters = new CreateProductOffers.Parameter[]
                {
                    new CreateProductOffers.Parameter()
                    {
                        id = "11323",
                        valuesIds = new[] { context.OfferDefaults_Stan },
                        name = "Stan"
                    }
                };
            }

            offer.delivery = new CreateProductOffers.Delivery();

            if (!string.IsNullOrWhiteSpace(context.OfferDefaults_CennikDostawy))
            {
                offer.delivery.shippingRates = new GetShippingRatesResult.Shippingrate()
                {
                    id = context.OfferDefaults_CennikDostawy
                };
            }
            if (!string.IsNullOrWhiteSpace(context.OfferDefaults_CzasWysylki))
            {
                offer.delivery.handlingTime = context.OfferDefaults_CzasWysylki;
            }

            offer.afterSalesServices = new CreateProductOffers.Aftersalesservices();
            if (!string.IsNullOrWhiteSpace(context.OfferDefaults_WarunkiZwrotow))
            {
                offer.afterSalesServices.returnPolicy = new CreateProductOffers.Returnpolicy()
                {
                    id = context.OfferDefaults_WarunkiZwrotow,
                };
            }
            if (!string.IsNullOrWhiteSpace(context.OfferDefaults_Reklamacje))
            {
                offer.afterSalesServices.impliedWarranty = new CreateProductOffers.Impliedwarranty()
                {
                    id = context.OfferDefaults_Reklamacje,
                };
            }
            if (!string.IsNullOrWhiteSpace(context.OfferDefaults_Gwarancje))
            {
                offer.afterSalesServices.warranty = new CreateProductOffers.Warranty()
                {
                    id = context.OfferDefaults_Gwarancje,
                };
            }

            // Same capping rule as CreateOffer_Offers, with the stock unit added.
            if (product.quantity > 0)
            {
                offer.stock = new CreateProductOffers.Stock();
                offer.stock.available = (int) product.quantity;

                if (context.limit_quantity > 0)
                {
                    if (offer.stock.available > context.limit_quantity)
                    {
                        offer.stock.available = context.limit_quantity;
                    }
                }

                offer.stock.unit = "UNIT";
            }

            offer.publication = new CreateProductOffers.Publication();
            // New catalogue offers are created unpublished. Publishing goes through UpdateOffer
            // with a positive quantity.
            offer.publication.status = "INACTIVE";

            var endpoint = "/sale/product-offers";
            var result_json_offer = HttpCommand(endpoint, offer, CommandMethod.POST);

            // The created offer id is read from the same JSON body once no error list is present.
            var errors = JsonConvert.DeserializeObject<Errors>(result_json_offer);
            if (errors != null && errors.errors != null && errors.errors.Any())
            {
                throw new Exception(string.Join("\r\n", errors.errors.Select(e => e.message + ": " + e.userMessage)));
            }

            var result = JsonConvert.DeserializeObject<UpdateOfferResult>(result_json_offer);

            return result.id;
        }

        /// <summary>
        /// Pobranie parametrów dla danej kategorii
        /// </summary>
        /// <param name="category_id"></param>
        /// <returns></returns>
        private GetCategoryParametersResult GetCategoryParameters(string category_id)
        {
            // Fetches the parameter definitions of one category.
            try
            {
                var endpoint = "/sale/categories/" + category_id + "/parameters";
                var res = GetCommand(endpoint);

                return JsonConvert.DeserializeObject<GetCategoryParametersResult>(res);
            }
            catch (Exception ex)
            {
                // Every failure, including an HTTP error from GetCommand, is rethrown with the
                // Polish "data deserialization error" prefix.
                throw new Exception("Błąd deserializacji danych: " + ex.Message, ex);
            }
        }


        /// <summary>
        /// Wysyłanie danych do Allegro (stosowane przy aktualizacji ofert i dodawaniu zdjęć)
        /// </summary>
        /// <param name="url"></param>
        /// <param name="method"></param>
        /// <param name="data"></param>
        /// <param name="content_type"></param>
        /// <returns></returns>
        public string UploadData(string url, string method, byte[] data, string content_type)
        {
            // Sends raw bytes to an absolute URL and returns the response body. It is used for
            // image uploads (POST) and invoice PDFs (PUT).
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method; //PUT or POST
            request.Accept = AllegroRESTClient.header_contentType;
            request.ContentType = content_type;
            // Only "pl-PL" is sent here, unlike the longer language list used by the JSON calls.
            request.Headers.Add("Accept-Language", "pl-PL");
            request.KeepAlive = false;
            request.ReadWriteTimeout = 60000;
            request.Headers["Authorization"] = string.Format("Bearer {0}", token);

            // The body is written before DelayIfNeeded, just as in HttpCommand.
            using (BinaryWriter requestWriter = new BinaryWriter(request.GetRequestStream()))
            {
                requestWriter.Write(data, 0, data.Length);
            }

            var tickStart = 0L;

            try
            {
                DelayIfNeeded();

                // The binary payload is handed to the debugger as UTF-8 text.
                tickStart = HttpDebugger.DebugRequest(this, request, Encoding.UTF8.GetString(data));

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (var responseStream = new StreamReader(response.GetResponseStream()))
                    {
                        string result = responseStream.ReadToEnd();

                        HttpDebugger.DebugResponse(this, tickStart, response, result);

                        return result;
                    }
                }
            }
            catch (WebException e)
            {
                string error = "";
                try
                {
                    using (var stream = e.Response.GetResponseStream())
                    using (var reader = new StreamReader(stream))
                        error += reader.ReadToEnd();
                }
                catch { }

                HttpDebugger.DebugResponse(this, tickStart, (HttpWebResponse)e.Response, error);
                // A readable error body is appended to e.Message. Otherwise the original
                // WebException is rethrown.
                if (error.Length > 0)
                {
                    throw new Exception(e.Message + ": " + error, e);
                }
                else
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Aktualizacja oferty (ilość, cena, VAT, nazwa)
        /// </summary>
        /// <param name="item_id"></param>
        /// <param name="quantity"></param>
        /// <param name="price"></param>
        /// <param name="vat_rate"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public OfferUpdateResult UpdateOffer(long item_id, int? quantity, decimal? price, decimal? vat_rate, string name, bool is_draft)
        {
            // Starts as accepted. The result changes only when the PATCH answers 202, in which
            // case the caller polls GetProductOfferOperation.
            OfferUpdateResult result = new OfferUpdateResult
            {
                offer_id = item_id,
                accepted = true
            };

            // An ExpandoObject serializes only the members actually added, so the PATCH body
            // carries just the fields being changed.
            dynamic offer = new System.Dynamic.ExpandoObject();

            if (quantity != null)
            {
                // A positive quantity sets stock and activates the offer. Zero or a negative
                // quantity sends no stock and ends the offer. Drafts never get a publication
                // status, so for a draft with zero quantity nothing is added.
                if (quantity > 0)
                {
                    offer.stock = new ExpandoObject();
                    offer.stock.available = quantity.Value;

                    if (!is_draft)
                    {
                        offer.publication = new ExpandoObject();
                        offer.publication.status = "ACTIVE";
                    }
                }
                else
                {
                    if (!is_draft)
                    {
                        offer.publication = new ExpandoObject();
                        offer.publication.status = "ENDED";
                    }
                }
            }

            if (price != null)
            {
                offer.sellingMode = new ExpandoObject();
                offer.sellingMode.price = new ExpandoObject();
                // Rounded to two places: 19.999 becomes 20.00 and 10.5 stays 10.5. Changing the
                // price also resends the default invoice type.
                offer.sellingMode.price.amount = Math.Round( (decimal)price, 2);
                offer.sellingMode.price.currency = "PLN";
                offer.payments = new ExpandoObject();
                offer.payments.invoice = context.default_offer_invoice_type;
            }

            if (vat_rate != null)
            {
                offer.tax = new ExpandoObject();
                offer.tax.percentage = Math.Round((decimal)vat_rate) * 1.00m;
            }

            if (name != null)
            {
                // Checked before any request. A too-long name throws even when other fields were
                // set, so nothing is sent.
                if (name?.Length > 75)
                {
                    throw new Exception("Nazwa produktu jest za długa (max. 75 znaków)");
                }

                offer.name = name;
            }

            // ExpandoObject implements IDictionary<string, object>, so this detects whether any
            // field was set. With nothing to change, no request is made and the result stays
            // accepted.
            if (((IDictionary<String, Object>)offer).Any())
            {
                string endpoint = string.Format("/sale/product-offers/{0}", item_id);
                // The headers are kept so that a 202 answer can be recognised below.
                string result_json_offer = HttpCommand(endpoint, offer, CommandMethod.PATCH, out Dictionary<string, string> response_headers);
                

                var errors = JsonConvert.DeserializeObject<Errors>(result_json_offer);
                if (errors != null && errors.errors != null && errors.errors.Any())
                {
                    throw new Exception(string.Join("\r\n", errors.errors.Select(e => e.message + ": " + e.userMessage)));
                }

                // 202 means the change is being processed in the background. location and
                // retry-after are copied for GetProductOfferOperation.
                if (response_headers.ContainsKey(AllegroRESTClient.HttpCodeHeader) && response_headers[AllegroRESTClient.HttpCodeHeader] == "202")
                {
                    result.accepted = false;
                    result.operation_url = response_headers["location"];
                    result.retry_after = DateTime.Now.AddSeconds(Convert.ToInt32(response_headers["retry-after"]));
                }
            }

            return result;
        }

        /// <summary>
        /// Ustawienie identyfikatora zewnętrznego oferty
        /// </summary>
        /// <param name="item_id"></param>
        /// <param name="external_id"></param>
        public void SetOfferExternalId(long item_id, string external_id)
        {
            // PATCHes only external.id, built as an ExpandoObject so that no other offer field
            // appears in the body.
            dynamic request = new System.Dynamic.ExpandoObject();
            request.external = new ExpandoObject();
            request.external.id = external_id;

            string endpoint = string.Format("/sale/product-offers/{0}", item_id);
            string result_json_offer = HttpCommand(endpoint, request, CommandMethod.PATCH);

            var errors = JsonConvert.DeserializeObject<Errors>(result_json_offer);
            if (errors != null && errors.errors != null && errors.errors.Any())
            {
                throw new Exception(string.Join("\r\n", errors.errors.Select(e => e.message + ": " + e.userMessage)));
            }
        }

        /// <summary>
        /// Lists all buy-now offers. It fetches the first page to learn totalCount, then fetches
        /// the remaining pages in parallel on a SimpleThreadPool.
        /// </summary>
        public IEnumerable<GetSaleOffersResult.Offer> GetSaleOffers() {
            List<GetSaleOffersResult.Offer> all_offers = new List<GetSaleOffersResult.Offer>();
            Dictionary<string, object> query = new Dictionary<string, object>();

            // In test mode, pages hold 50 offers and only the first page is read.
            int limit = 1000;
            
            if (context.test_mode)
            {
                limit = 50;
            }
            int processed = 0;
            int count = 0;

            query["limit"] = limit;
            query["sellingMode.format"] = "BUY_NOW";
            // processed is 0 here, so the first request uses offset 0.
            query["offset"] = limit * processed;

            var endpoint = "/sale/offers?" + query.ToQueryString();
            var res = GetCommand(endpoint);

            var result = JsonConvert.DeserializeObject<GetSaleOffersResult>(res);

            all_offers.AddRange(result.offers);

            // For example, a total of 2500 with limit 1000 gives ceil(2.5) = 3 pages, and the pool
            // loads offsets 1000 and 2000.
            count = (int)Math.Ceiling((decimal)result.totalCount / limit);

            if (context.test_mode)
            {
                count = 1;
            }

            // With one page or none, the first response is the whole result.
            if (count > 1) // mamy więcej nic 1 "stronę"
            {
                var pool = new SimpleThreadPool(maxThreads);

                for (processed = 1; processed < count; processed++)
                {
                    // Submissions are spaced by 100 ms, and WaitForAviability is called before
                    // each one.
                    System.Threading.Thread.Sleep(100);
                    pool.WaitForAviability();

                    query["offset"] = limit * processed;
                    var call_endpoint = "/sale/offers?" + query.ToQueryString();

                    // The endpoint is passed as the delegate's argument rather than captured from
                    // the outer scope, because query and processed change on every iteration.
                    pool.StartNew(delegate (object param) {
                        var page_endpoint = (string)param;

                        var page_res = GetCommand(page_endpoint);

                        return JsonConvert.DeserializeObject<GetSaleOffersResult>(page_res);
                    }, call_endpoint);
                }

                // Waits for the pool with a 61-second timeout. Pages that are not done by then are
                // missing from allResults.
                pool.Join(61000);

                int pages_loaded = 0;
                // Appended in the order pool.allResults yields them.
                foreach (GetSaleOffersResult all_offers_result in pool.allResults)
                {
                    all_offers.AddRange(all_offers_result.offers);
                    pages_loaded++;
                }

                // Throws when fewer than count - 1 pages came back. The message counts the first
                // page too, for example "(2 of 3)".
                if (pages_loaded < count - 1)
                {
                    throw new Exception($"Nie pobrano wszystkich stron ofert ({pages_loaded + 1} z {count})");
                }
            }

            return all_offers;
        }

        /// <summary>
        /// Lists buy-now offers sequentially, optionally filtered by external ids. No page count is
        /// known in advance; pages are read until one comes back short.
        /// </summary>
        public IEnumerable<GetSaleOffersResult.Offer> GetSaleOffers(string[] external_ids = null)
        {
            List<GetSaleOffersResult.Offer> all_offers = new List<GetSaleOffersResult.Offer>();
            Dictionary<string, object> query = new Dictionary<string, object>();

            int limit = 1000;
            int processed = 0;
            int count = 0;

            query["limit"] = limit;
            query["sellingMode.format"] = "BUY_NOW";

            // The array is handed to ToQueryString as a single value under "external_id".
            if(external_ids != null)
            {
                query["external_id"] = external_ids;
            }

            // A full page triggers another request. For example, 2300 offers give pages of 1000,
            // 1000 and 300, and exactly 2000 gives a third request that returns 0.
            do
            {
                query["offset"] = limit * processed;

                var endpoint = "/sale/offers?" + query.ToQueryString();
                var res = GetCommand(endpoint);

                var result = JsonConvert.DeserializeObject<GetSaleOffersResult>(res);

                all_offers.AddRange(result.offers);

                count = result.offers.Count();

                processed++;
            } while (count >= limit);

            return all_offers;
        }

        /// <summary>
        /// Reads one offer from /sale/offers as a typed object, with no error check.
        /// </summary>
        public GetSaleOffersResult.Offer GetOffer(string item_id) {
            var res = GetCommand("/sale/offers/" + item_id);
            return JsonConvert.DeserializeObject<GetSaleOffersResult.Offer>(res);
        }

        /// <summary>
        /// Reads the catalogue-mode view of an offer from /sale/product-offers.
        /// </summary>
        public GetSaleProductOffersResult GetProductOffer(string item_id)
        {
            var res = GetCommand("/sale/product-offers/" + item_id);
            return JsonConvert.DeserializeObject<GetSaleProductOffersResult>(res);
        }

        public IEnumerable<string> GetProductOfferValidationErrors(string item_id)
        {
            var res = GetCommand("/sale/product-offers/" + item_id);
            var offer = JsonConvert.DeserializeObject<GetProductOffersResult>(res);

            // Returns the validation errors' userMessage values. It returns null rather than an
            // empty sequence when the offer, validation or errors part is absent.
            return offer?.validation?.errors?.Select(e => e.userMessage);
        }

        /// <summary>
        /// frontUrl is concatenated directly, so it must end with "/", as both built-in values do.
        /// </summary>
        public string GetOfferUrl(long offer_id)
        {
            return service.frontUrl + "offer/" + offer_id.ToString();
        }

        /// <summary>
        /// Builds the seller-panel link for an order from frontUrl and the given id.
        /// </summary>
        public string GetOrderUrl(string sub_id)
        {
            return service.frontUrl + @"moje-allegro/sprzedaz/zamowienia/" + sub_id;
        }

        /// <summary>
        /// Returns the untyped Json.NET object for an offer, for reading fields the typed models
        /// lack.
        /// </summary>
        public dynamic GetOffer_Dynamic(string item_id)
        {
            var res = GetCommand("/sale/offers/" + item_id);
            return JsonConvert.DeserializeObject(res);
        }

        /// <summary>
        /// Builds an item link from frontUrl using the show_item.php query form.
        /// </summary>
        public string CreateOfferUrl(long item_id)
        {
            return service.frontUrl + "show_item.php?item=" + item_id.ToString();
        }

        public void Dispose()
        {
        }

        private static string Escape(string value)
        {
            return HttpUtility.UrlEncode(value);
        }

        private string CreateUUID()
        {
            return Guid.NewGuid().ToString();
        }


        /// <summary>
        /// Encodes text as UTF-8 and then as Base64. It is used for the "clientId:clientSecret"
        /// Basic credentials.
        /// </summary>
        public static string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }


        /// <summary>
        /// The reverse of Base64Encode. Bytes that are not valid UTF-8 decode with replacement
        /// characters.
        /// </summary>
        public static string Base64Decode(string base64EncodedData)
        {
            var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

        /// <summary>
        /// Pauzowanie requestów
        /// </summary>
        private void DelayIfNeeded()
        {
            // Makes sure at least request_milliseconds pass between sends. For example, with a 40
            // ms gap and the last send 15 ms ago, it sleeps 25 ms.
            var currentTime = DateTime.Now;
            var timeSpan = currentTime - last_request;
            var milliseconds = timeSpan.TotalMilliseconds;
            // A negative gap, which happens if the clock moved backwards, skips the sleep instead
            // of passing a negative time to Thread.Sleep.
            if (milliseconds >= 0 && milliseconds < request_milliseconds)
            {
                System.Threading.Thread.Sleep(request_milliseconds - (int)milliseconds);
            }
            // The current time is recorded after the sleep, so the next gap is measured from this
            // send.
            last_request = DateTime.Now;
        }

        /// <summary>
        /// The per-environment client credentials and base addresses. The constructor fills each
        /// instance from the static defaults and the Context overrides.
        /// </summary>
        private class Service
        {
            public string url { get; set; }
            public string clientId { get; set; }
            public string clientSecret { get; set; }
            public string serverUrl { get; set; }
            public string frontUrl { get; set; }
            public string imageUploadUrl { get; set; }
            public string deviceAuthUrl { get; set; }
            public string deviceTokenUrl { get; set; }
        }

        /// <summary>
        /// Member names are used as the HTTP verb through ToString in HttpCommand.
        /// </summary>
        enum CommandMethod { PUT, POST, PATCH }
        /// <summary>
        /// Chooses the public or a beta media type for Accept and Content-Type. GetCommand handles
        /// only Public and Beta_v1 specially, and any other value gets the public type.
        /// </summary>
        enum ContentType { Public, Beta_v1, Beta_v2 }
    }
}
