// Stand-in for the Allegro REST API: the seller's orders (loaded from a JSON file), offers, invoices and images, kept in memory and changed by the calls.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;

namespace AllegroApi
{
    public class AllegroStore
    {
        public static readonly string[] FulfillmentStatuses = { "NEW", "PROCESSING", "SUSPENDED", "READY_FOR_SHIPMENT", "READY_FOR_PICKUP", "SENT", "PICKED_UP", "CANCELLED" };
        // A queued offer change is applied this many seconds after it was accepted.
        public const int OperationSeconds = 1;

        private readonly object _sync = new object();
        private readonly List<JObject> _orders;
        private readonly Dictionary<string, List<JObject>> _invoices = new Dictionary<string, List<JObject>>();
        private readonly Dictionary<string, byte[]> _invoiceFiles = new Dictionary<string, byte[]>();
        private readonly Dictionary<string, JObject> _offers = new Dictionary<string, JObject>();
        private readonly Dictionary<string, Operation> _operations = new Dictionary<string, Operation>();
        private readonly Dictionary<string, byte[]> _images = new Dictionary<string, byte[]>();
        private long _lastOfferId = 10000000000;

        private class Operation
        {
            public string OfferId;
            public JObject Change;
            public DateTime Due;
            public bool Done;
        }

        public AllegroStore(IEnumerable<JObject> orders)
        {
            _orders = orders.ToList();
        }

        /// <summary>
        /// The file holds a JSON object whose "checkoutForms" array lists the orders (id, status, fulfillment.status, lastOrderDate, ...).
        /// </summary>
        public static AllegroStore Load(string file)
        {
            return new AllegroStore(((JArray)Parse(File.ReadAllBytes(file))["checkoutForms"]).Cast<JObject>());
        }

        public ApiReply Handle(string method, string path, NameValueCollection query, byte[] body, string baseUrl)
        {
            lock (_sync)
            {
                ApplyDueOperations();
                var s = path.Trim('/').Split('/');
                string Route(params string[] pattern) => s.Length == pattern.Length && s.Zip(pattern, (a, b) => b == "*" || a == b).All(x => x) ? method : null;

                if (Route("order", "checkout-forms") == "GET") return ListOrders(query);
                if (Route("order", "checkout-forms", "*") == "GET") return new ApiReply(200, Order(s[2]));
                if (Route("order", "checkout-forms", "*", "fulfillment") == "PUT") return SetFulfillment(Order(s[2]), Json(body));
                if (Route("order", "checkout-forms", "*", "invoices") == "GET") return new ApiReply(200, new JObject { ["invoices"] = new JArray(Invoices(Order(s[2]))) });
                if (Route("order", "checkout-forms", "*", "invoices") == "POST") return AddInvoice(Order(s[2]), Json(body));
                if (Route("order", "checkout-forms", "*", "invoices", "*", "file") == "PUT") return UploadInvoice(Order(s[2]), s[4], body);
                if (Route("sale", "offers") == "GET") return ListOffers(query);
                if (Route("sale", "offers") == "POST" || Route("sale", "product-offers") == "POST") return AddOffer(Json(body), s[1] == "product-offers");
                if (Route("sale", "offers", "*") == "GET" || Route("sale", "product-offers", "*") == "GET") return new ApiReply(200, Offer(s[2]));
                if (Route("sale", "product-offers", "*") == "PATCH") return QueueChange(Offer(s[2]), Json(body), baseUrl);
                if (Route("sale", "product-offers", "*", "operations", "*") == "GET") return OperationStatus(s[2], s[4], baseUrl);
                if (Route("offers", "*", "change-price-commands", "*") == "PUT") return ChangePrice(s[1], s[3], Json(body));
                if (Route("sale", "images") == "POST") return AddImage(body, baseUrl);

                throw new ApiError(404, "NOT_FOUND", "No resource " + method + " " + path, "Nie znaleziono zasobu");
            }
        }

        public byte[] Image(string id)
        {
            lock (_sync)
            {
                if (!_images.TryGetValue(id, out var data)) throw new ApiError(404, "NOT_FOUND", "Image " + id + " not found", "Nie znaleziono zdjęcia");
                return data;
            }
        }

        private ApiReply ListOrders(NameValueCollection query)
        {
            var status = query["status"];
            var fulfillment = (query.GetValues("fulfillment.status") ?? new string[0]).Where(v => !string.IsNullOrEmpty(v)).ToArray();
            var found = _orders.Where(o => string.IsNullOrEmpty(status) || (string)o["status"] == status)
                               .Where(o => fulfillment.Length == 0 || fulfillment.Contains((string)o["fulfillment"]?["status"]))
                               .ToList();
            var page = found.Skip(Number(query["offset"], 0)).Take(Number(query["limit"], 100)).ToList();
            return new ApiReply(200, new JObject { ["checkoutForms"] = new JArray(page), ["count"] = page.Count, ["totalCount"] = found.Count });
        }

        private JObject Order(string id)
        {
            return _orders.FirstOrDefault(o => (string)o["id"] == id)
                ?? throw new ApiError(404, "NOT_FOUND", "Checkout form " + id + " not found", "Nie znaleziono zamówienia " + id);
        }

        private ApiReply SetFulfillment(JObject order, JObject request)
        {
            var status = (string)request["status"];
            if (!FulfillmentStatuses.Contains(status))
                throw new ApiError(422, "VALIDATION_ERROR", "Unknown fulfillment status: " + status, "Nieprawidłowy status realizacji zamówienia: " + status);
            if (!(order["fulfillment"] is JObject fulfillment)) order["fulfillment"] = fulfillment = new JObject();
            fulfillment["status"] = status;
            return new ApiReply(204, null);
        }

        private List<JObject> Invoices(JObject order)
        {
            var id = (string)order["id"];
            if (!_invoices.TryGetValue(id, out var list)) _invoices[id] = list = new List<JObject>();
            return list;
        }

        private ApiReply AddInvoice(JObject order, JObject request)
        {
            var name = (string)request["file"]?["name"];
            if (string.IsNullOrEmpty(name))
                throw new ApiError(422, "VALIDATION_ERROR", "file.name is required", "Brak nazwy pliku faktury");
            var invoice = new JObject
            {
                ["id"] = Guid.NewGuid().ToString(),
                ["file"] = new JObject { ["name"] = name, ["uploadedAt"] = null },
                ["invoiceNumber"] = request["invoiceNumber"],
            };
            Invoices(order).Add(invoice);
            return new ApiReply(201, new JObject { ["id"] = invoice["id"] });
        }

        private ApiReply UploadInvoice(JObject order, string invoiceId, byte[] file)
        {
            var invoice = Invoices(order).FirstOrDefault(i => (string)i["id"] == invoiceId)
                ?? throw new ApiError(404, "NOT_FOUND", "Invoice " + invoiceId + " not found", "Nie znaleziono faktury");
            if (file.Length == 0) throw new ApiError(422, "VALIDATION_ERROR", "Empty invoice file", "Pusty plik faktury");
            _invoiceFiles[invoiceId] = file;
            invoice["file"]["uploadedAt"] = DateTime.UtcNow.ToString("o");
            return new ApiReply(200, null);
        }

        private ApiReply ListOffers(NameValueCollection query)
        {
            var format = query["sellingMode.format"];
            var external = query.GetValues("external_id");
            var found = _offers.Values.Where(o => string.IsNullOrEmpty(format) || (string)o["sellingMode"]?["format"] == format)
                                      .Where(o => external == null || external.Contains((string)o["external"]?["id"]))
                                      .ToList();
            var page = found.Skip(Number(query["offset"], 0)).Take(Number(query["limit"], 1000)).ToList();
            return new ApiReply(200, new JObject { ["offers"] = new JArray(page), ["count"] = page.Count, ["totalCount"] = found.Count });
        }

        private ApiReply AddOffer(JObject offer, bool productOffer)
        {
            var id = (++_lastOfferId).ToString();
            offer["id"] = id;
            if (offer["publication"] == null) offer["publication"] = new JObject { ["status"] = "INACTIVE" };
            if (productOffer) offer["validation"] = new JObject { ["errors"] = new JArray() };
            _offers[id] = offer;
            return new ApiReply(201, offer);
        }

        private JObject Offer(string id)
        {
            return _offers.TryGetValue(id, out var offer) ? offer
                : throw new ApiError(404, "NOT_FOUND", "Offer " + id + " not found", "Nie znaleziono oferty " + id);
        }

        // A product-offer change is accepted for later (202): it is applied OperationSeconds on, and its operation answers 303 from then on.
        private ApiReply QueueChange(JObject offer, JObject change, string baseUrl)
        {
            var id = Guid.NewGuid().ToString();
            _operations[id] = new Operation { OfferId = (string)offer["id"], Change = change, Due = DateTime.UtcNow.AddSeconds(OperationSeconds) };
            var reply = new ApiReply(202, offer);
            reply.Headers["Location"] = baseUrl + "sale/product-offers/" + offer["id"] + "/operations/" + id;
            reply.Headers["Retry-After"] = OperationSeconds.ToString();
            return reply;
        }

        private ApiReply OperationStatus(string offerId, string id, string baseUrl)
        {
            if (!_operations.TryGetValue(id, out var operation) || operation.OfferId != offerId)
                throw new ApiError(404, "NOT_FOUND", "Operation " + id + " not found", "Nie znaleziono operacji");
            ApiReply reply;
            if (operation.Done)
            {
                reply = new ApiReply(303, null);
                reply.Headers["Location"] = baseUrl + "sale/product-offers/" + offerId;
            }
            else
            {
                reply = new ApiReply(200, new JObject { ["offer"] = new JObject { ["id"] = offerId }, ["operation"] = new JObject { ["id"] = id, ["status"] = "IN_PROGRESS" } });
                reply.Headers["Location"] = baseUrl + "sale/product-offers/" + offerId + "/operations/" + id;
                reply.Headers["Retry-After"] = Math.Max(1, (int)Math.Ceiling((operation.Due - DateTime.UtcNow).TotalSeconds)).ToString();
            }
            return reply;
        }

        private void ApplyDueOperations()
        {
            foreach (var operation in _operations.Values.Where(o => !o.Done && o.Due <= DateTime.UtcNow))
            {
                if (_offers.TryGetValue(operation.OfferId, out var offer))
                    offer.Merge(operation.Change, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace });
                operation.Done = true;
            }
        }

        private ApiReply ChangePrice(string offerId, string commandId, JObject command)
        {
            var amount = command["input"]?["buyNowPrice"]?["amount"];
            var errors = new JArray();
            if (!_offers.TryGetValue(offerId, out var offer))
                errors.Add(ApiError.Entry("NOT_FOUND", "Offer " + offerId + " not found", "Nie znaleziono oferty " + offerId));
            else if (amount == null || amount.Type != JTokenType.Float && amount.Type != JTokenType.Integer || (decimal)amount <= 0)
                errors.Add(ApiError.Entry("VALIDATION_ERROR", "buyNowPrice.amount must be a positive number", "Nieprawidłowa cena"));
            else
            {
                if (!(offer["sellingMode"] is JObject sellingMode)) offer["sellingMode"] = sellingMode = new JObject { ["format"] = "BUY_NOW" };
                if (!(sellingMode["price"] is JObject price)) sellingMode["price"] = price = new JObject { ["currency"] = "PLN" };
                price["amount"] = (decimal)amount;
            }
            return new ApiReply(201, new JObject
            {
                ["id"] = commandId,
                ["input"] = command["input"],
                ["output"] = new JObject { ["status"] = errors.Count == 0 ? "SUCCESSFUL" : "FAILED", ["errors"] = errors },
            });
        }

        private ApiReply AddImage(byte[] data, string baseUrl)
        {
            if (data.Length == 0) throw new ApiError(422, "VALIDATION_ERROR", "Empty image", "Puste zdjęcie");
            var id = (_images.Count + 1).ToString();
            _images[id] = data;
            return new ApiReply(201, new JObject { ["location"] = baseUrl + "images/" + id });
        }

        private static int Number(string text, int otherwise) => int.TryParse(text, out var n) ? n : otherwise;

        private static JObject Json(byte[] body)
        {
            return Parse(body) as JObject ?? throw new ApiError(400, "BAD_REQUEST", "JSON object expected", "Nieprawidłowe dane");
        }

        private static JToken Parse(byte[] body)
        {
            try
            {
                using (var reader = new JsonTextReader(new StreamReader(new MemoryStream(body), Encoding.UTF8)) { DateParseHandling = DateParseHandling.None, FloatParseHandling = FloatParseHandling.Decimal })
                {
                    return JToken.Load(reader);
                }
            }
            catch (JsonException e)
            {
                throw new ApiError(400, "BAD_REQUEST", "Invalid JSON: " + e.Message, "Nieprawidłowe dane");
            }
        }
    }

    public class ApiReply
    {
        public int Status { get; }
        public JToken Body { get; }
        public byte[] Data { get; set; }
        public string ContentType { get; set; }
        public Dictionary<string, string> Headers { get; } = new Dictionary<string, string>();

        public ApiReply(int status, JToken body)
        {
            Status = status;
            Body = body;
        }
    }

    /// <summary>
    /// An error answer: {"errors":[{"code","message","details","path","userMessage"}]}.
    /// </summary>
    public class ApiError : Exception
    {
        public int Status { get; }
        public string Code { get; }
        public string UserMessage { get; }

        public ApiError(int status, string code, string message, string userMessage) : base(message)
        {
            Status = status;
            Code = code;
            UserMessage = userMessage;
        }

        public static JObject Entry(string code, string message, string userMessage)
        {
            return new JObject { ["code"] = code, ["message"] = message, ["details"] = null, ["path"] = null, ["userMessage"] = userMessage };
        }

        public JObject ToJson() => new JObject { ["errors"] = new JArray(Entry(Code, Message, UserMessage)) };
    }
}
