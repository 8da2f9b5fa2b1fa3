// Stand-in for the shop behind the shop-side broker: orders with positions and customers, statuses, products with stock and prices, returns, kept in memory and changed by the broker's commands.
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ShopBroker
{
    /// <summary>
    /// The shop as one JSON object, in the shapes the program reads (Order, Product,
    /// OrderReturnListItem, ...), plus the shop's own fields: imported, invoice_number, carrier and
    /// invoices on orders, parent_id on variants, positions and pdf_document on returns.
    /// </summary>
    public class Shop
    {
        private static readonly Dictionary<string, string[]> UpdateFields = new Dictionary<string, string[]>
        {
            ["names"] = new[] { "name" },
            ["descriptions"] = new[] { "description" },
            ["prices"] = new[] { "Price", "PromoPrice", "PriceMapping" },
            ["stock"] = new[] { "quantity", "ProductStock" },
            ["images"] = new[] { "image_urls" },
            ["categories"] = new[] { "categories" },
            ["weights"] = new[] { "weight" },
            ["seo_links"] = new[] { "url" },
            ["statuses"] = new[] { "enabled" },
            ["attributes"] = new[] { "attributes" },
            ["short_descriptions"] = new[] { "short_description" },
            ["barcodes"] = new[] { "ean", "extra_eans" },
            ["manufacturers"] = new[] { "manufacturer", "manufacturer_code" },
        };

        private readonly JObject _data;
        private readonly Dictionary<string, Func<JObject, JToken>> _commands;

        public string BaseUrl { get; set; }

        /// <summary>
        /// Where the files UpgradeBroker receives are written; null keeps them in memory only.
        /// </summary>
        public string BrokerFolder { get; set; }

        public static Shop Load(string path) => new Shop(JObject.Parse(File.ReadAllText(path)));

        private Shop(JObject data)
        {
            _data = data;
            _commands = new Dictionary<string, Func<JObject, JToken>>
            {
                ["Test"] = p => new JObject { ["ApiVersion"] = _data["api_version"] },
                ["GetScope"] = p => _data["scope"],
                ["GetStores"] = p => new JObject { ["Stores"] = List("stores") },
                ["GetWarehouses"] = p => new JObject { ["Stores"] = List("warehouses") },
                ["GetPriceGroups"] = p => new JObject { ["Stores"] = List("price_groups") },
                ["GetOrderStatuses"] = p => new JObject { ["Statuses"] = List("statuses") },
                ["GetOrderMarkerStorage"] = p => _data["order_marker_storage"],
                ["GetOrderList"] = GetOrderList,
                ["GetOrders"] = p => GetOrders(o => Longs(p["ids"]).Contains(o.Value<long>("id")), p.Value<string>("status")),
                ["GetOrdersBySubIds"] = p => GetOrders(o => Strings(p["sub_ids"]).Contains(o.Value<string>("sub_id")), p.Value<string>("status")),
                ["SetOrdersAsImported"] = p => Results(p["orders"], flag => Order(flag), (flag, order) => order["imported"] = true),
                ["SetOrderStatus"] = p => Results(p["orders"], flag => Order(flag), (flag, order) => order["Status"] = Status("statuses", flag.Value<string>("status")).DeepClone()),
                ["UploadInvoices"] = p => Results(p["invoices"], invoice => Order(invoice), (invoice, order) =>
                    Array(order, "invoices").Add(new JObject { ["file_name"] = invoice["file_name"], ["size"] = Convert.FromBase64String(invoice.Value<string>("data") ?? "").Length })),
                ["SetOrderInvoiceNumber"] = p => Results(new JArray(p), flag => Order(flag), (flag, order) => order["invoice_number"] = flag["invoice_number"]).Value<JArray>("Results")[0],
                ["SetOrderShippingNumber"] = p => Results(new JArray(p), flag => Order(flag), (flag, order) =>
                {
                    order["tracking_number"] = flag["shipping_number"];
                    order["carrier"] = flag["carrier"];
                }).Value<JArray>("Results")[0],
                ["GetProductsList"] = GetProductsList,
                ["GetProducts"] = GetProducts,
                ["CreateProducts"] = CreateProducts,
                ["UpdateProducts"] = UpdateProducts,
                ["GetProductUrl"] = p => BaseUrl + "product/" + p.Value<long>("id"),
                ["GetOrderReturnList"] = GetOrderReturnList,
                ["GetOrderReturnPositionDetails"] = p =>
                {
                    var ret = Return(p["return_id"]) ?? throw new Exception("Brak zwrotu " + p["return_id"]);
                    return new JObject
                    {
                        ["OrderReturnPositions"] = ret["positions"] ?? new JArray(),
                        ["OrderPositonData"] = Order(new JObject { ["order_id"] = ret["order_id"]?["remote_id"], ["sub_id"] = ret["order_id"]?["sub_id"] })?["Positions"] ?? new JArray(),
                    };
                },
                ["SetOrderReturnStatus"] = p => Results(p["return_ids"], id => Return(id), (id, ret) => ret["Status"] = Status("return_statuses", p.Value<string>("status_id")).DeepClone(), id => id),
                ["SetOrderReturnFields"] = p => Results(p["documents"], doc => Return(doc["return_id"]), (doc, ret) => ret["document"] = doc["document"], doc => doc["return_id"]),
                ["AddErpOrderReturnPdfToShop"] = p => Results(new JArray(p), doc => Return(doc["return_id"]), (doc, ret) =>
                    ret["pdf_document"] = new JObject { ["name"] = doc["document_name"], ["size"] = Convert.FromBase64String(doc.Value<string>("pdf") ?? "").Length }, doc => doc["return_id"]),
                ["GetReturnOrderUrl"] = p => BaseUrl + "returns/" + Key(p["return_id"]),
                ["GetAvailableTags"] = p => List("tags"),
                ["GetAdvancedConfigItems"] = p => List("advanced_config_items"),
                ["GetPricesBindings"] = p => new JObject { ["TemporaryMapping"] = _data["temporary_price_mapping"] },
                ["GetMassProducts"] = GetMassProducts,
                ["PrepareAvailablePricesWhenSomethingMissingInSfera"] = PrepareAvailablePrices,
                ["CreateCustomers"] = CreateCustomers,
                ["AssignProductSymbol"] = AssignProductSymbol,
                ["CreateVariableProducts"] = CreateVariableProducts,
                ["UpdateFinalVariantData"] = UpdateFinalVariantData,
                ["UpgradeBroker"] = UpgradeBroker,
            };
        }

        /// <summary>
        /// Runs one command under a lock; false when the broker has no such command.
        /// </summary>
        public bool TryRun(string method, JObject parameters, out JToken result)
        {
            result = null;
            if (!_commands.TryGetValue(method, out var command))
                return false;
            lock (_data)
            {
                result = command(parameters);
            }
            return true;
        }

        private JArray List(string name) => Array(_data, name);

        private static JArray Array(JObject owner, string name) => owner[name] as JArray ?? (JArray)(owner[name] = new JArray());

        private static List<long> Longs(JToken list) => list?.Type == JTokenType.Array ? list.Values<long>().ToList() : new List<long>();

        private static List<string> Strings(JToken list) => list?.Type == JTokenType.Array ? list.Values<string>().ToList() : new List<string>();

        private static bool InStatus(JToken item, List<string> statuses) =>
            statuses.Count == 0 || statuses.Contains(item["Status"]?.Value<string>("id")) || statuses.Contains(item["Status"]?.Value<string>("name"));

        private static bool Since(JToken item, JToken dateFrom) =>
            dateFrom == null || dateFrom.Type == JTokenType.Null || item.Value<DateTime>("date") >= dateFrom.Value<DateTime>();

        private JObject Order(JToken flag)
        {
            string subId = flag.Value<string>("sub_id");
            long id = flag["order_id"]?.Type == JTokenType.Integer ? flag.Value<long>("order_id") : 0;
            return List("orders").OfType<JObject>().FirstOrDefault(o => !string.IsNullOrEmpty(subId) ? o.Value<string>("sub_id") == subId : o.Value<long>("id") == id);
        }

        private JObject Status(string list, string id) =>
            List(list).OfType<JObject>().FirstOrDefault(s => s.Value<string>("id") == id) ?? throw new Exception("Nieznany status " + id);

        /// <summary>
        /// A return id as its text: the sub id when there is one, else the remote id.
        /// </summary>
        private static string Key(JToken id) => string.IsNullOrEmpty(id?.Value<string>("sub_id")) ? id?.Value<long?>("remote_id")?.ToString() : id.Value<string>("sub_id");

        private JObject Return(JToken id) => List("returns").OfType<JObject>().FirstOrDefault(r => Key(r["return_id"]) == Key(id));

        /// <summary>
        /// Applies change to each item's target, one result per item: id is the order id (or the
        /// return's remote id), a missing target or a failed change is an error result.
        /// </summary>
        private static JObject Results(JToken items, Func<JToken, JObject> target, Action<JToken, JObject> change, Func<JToken, JToken> returnId = null)
        {
            var results = new JArray();
            foreach (var item in items ?? new JArray())
            {
                var result = new JObject { ["id"] = returnId == null ? item["order_id"] : returnId(item)?["remote_id"], ["success"] = false };
                var found = target(item);
                if (found == null)
                {
                    result["message"] = "Nie znaleziono " + (returnId == null ? "zamówienia " + (item.Value<string>("sub_id") ?? item.Value<string>("order_id")) : "zwrotu " + Key(returnId(item)));
                }
                else
                {
                    try
                    {
                        change(item, found);
                        result["success"] = true;
                        result["message"] = "OK";
                    }
                    catch (Exception e)
                    {
                        result["message"] = e.Message;
                    }
                }
                results.Add(result);
            }
            return new JObject { ["Results"] = results };
        }

        private JToken GetOrderList(JObject p)
        {
            var statuses = Strings(p["statuses"]);
            int limit = p.Value<int?>("limit") ?? 0;
            var orders = List("orders").Where(o => Since(o, p["date_from"]) && InStatus(o, statuses)).OrderByDescending(o => o.Value<DateTime>("date"));
            var customer = (Func<JToken, string>)(c => c == null ? null : !string.IsNullOrEmpty(c.Value<string>("name")) ? c.Value<string>("name") : (c.Value<string>("first_name") + " " + c.Value<string>("last_name")).Trim());
            return new JObject
            {
                ["Orders"] = new JArray((limit > 0 ? orders.Take(limit) : orders).Select(o => new JObject
                {
                    ["id"] = o["id"],
                    ["sub_id"] = o["sub_id"],
                    ["orderNumberFormatted"] = o["full_order_number"],
                    ["date"] = o["date"],
                    ["customer_name"] = customer(o["CustomerPayment"]),
                    ["total"] = o["total"],
                    ["currency"] = o["currency"],
                    ["notes"] = o["notes"],
                    ["imported"] = o.Value<bool?>("imported") ?? false,
                    ["Status"] = o["Status"]?.DeepClone(),
                }))
            };
        }

        private JToken GetOrders(Func<JToken, bool> wanted, string status) =>
            new JObject { ["Orders"] = new JArray(List("orders").Where(o => wanted(o) && (string.IsNullOrEmpty(status) || InStatus(o, new List<string> { status }))).Select(o => o.DeepClone())) };

        private IEnumerable<JObject> Products => List("products").OfType<JObject>();

        private JToken GetProductsList(JObject p)
        {
            bool split = p.Value<bool>("split_variants");
            return new JObject
            {
                ["ProductListItem"] = new JArray(Products.Where(x => split || !(x.Value<bool?>("is_variant") ?? false)).Select(x => new JObject
                {
                    ["id"] = x["id"],
                    ["symbol"] = x["symbol"],
                    ["name"] = x["name"],
                    ["model"] = x["model"],
                    ["is_variant"] = x.Value<bool?>("is_variant") ?? false,
                    ["is_pack"] = x.Value<bool?>("is_pack") ?? false,
                    ["variant_ids"] = new JArray(split ? new long[0] : Products.Where(v => v.Value<long?>("parent_id") == x.Value<long>("id")).Select(v => v.Value<long>("id")).ToArray()),
                }))
            };
        }

        private JToken GetProducts(JObject p)
        {
            var products = new JArray();
            var errors = new JArray();
            foreach (long id in Longs(p["ids"]).Concat(Longs(p["variant_ids"])))
            {
                var product = Products.FirstOrDefault(x => x.Value<long>("id") == id);
                if (product == null)
                {
                    errors.Add(new JObject { ["id"] = id, ["error"] = "Nie znaleziono produktu " + id });
                    continue;
                }
                var copy = (JObject)product.DeepClone();
                if (!p.Value<bool>("include_descriptions"))
                {
                    copy.Remove("description");
                    copy.Remove("short_description");
                }
                if (!p.Value<bool>("include_images"))
                    copy.Remove("image_urls");
                products.Add(copy);
            }
            return new JObject { ["Products"] = products, ["Errors"] = errors };
        }

        private JToken CreateProducts(JObject p) => new JObject { ["Results"] = new JArray((p["products"] ?? new JArray()).Select(product => CreateProduct((JObject)product))) };

        /// <summary>
        /// Adds the product under a new id (a variant of parentId when one is given); the result
        /// is keyed by its local_id, a refusal's message says why.
        /// </summary>
        private JObject CreateProduct(JObject product, JToken parentId = null, string refusal = null)
        {
            string symbol = product.Value<string>("symbol");
            var result = new JObject { ["id"] = product["local_id"], ["success"] = false };
            if (refusal != null)
                result["message"] = refusal;
            else if (string.IsNullOrWhiteSpace(symbol))
                result["message"] = "Produkt bez symbolu";
            else if (Products.Any(x => x.Value<string>("symbol") == symbol))
                result["message"] = "Produkt o symbolu " + symbol + " już istnieje";
            else
            {
                var created = (JObject)product.DeepClone();
                created.Remove("variants");
                created["id"] = Products.Select(x => x.Value<long>("id")).DefaultIfEmpty(0).Max() + 1;
                if (parentId != null)
                {
                    created["is_variant"] = true;
                    created["parent_id"] = (long)parentId;
                }
                List("products").Add(created);
                result["success"] = true;
                result["message"] = created.Value<string>("id");
            }
            return result;
        }

        /// <summary>
        /// Each variable product becomes a parent with its variants under it; one result per
        /// variant, as the variants are what the program sent from the ERP.
        /// </summary>
        private JToken CreateVariableProducts(JObject p)
        {
            var results = new JArray();
            foreach (JObject product in p["products"] ?? new JArray())
            {
                var variants = (product["variants"] as JArray ?? new JArray()).OfType<JObject>().ToList();
                var parent = variants.Any() ? CreateProduct(product) : null;
                string refusal = parent == null ? "Produkt " + product.Value<string>("symbol") + " bez wariantów" : parent.Value<bool>("success") ? null : parent.Value<string>("message");
                foreach (var variant in variants)
                    results.Add(CreateProduct(variant, refusal == null ? parent["message"] : null, refusal));
            }
            return new JObject { ["Results"] = results };
        }

        /// <summary>
        /// The parents' data that follows from their variants: stock is their sum, the parent is
        /// enabled when a variant is, and its price is the lowest gross one.
        /// </summary>
        private JToken UpdateFinalVariantData(JObject p)
        {
            var results = new JArray();
            foreach (var parent in Products.Where(x => Products.Any(v => v.Value<long?>("parent_id") == x.Value<long>("id"))).ToList())
            {
                var variants = Products.Where(v => v.Value<long?>("parent_id") == parent.Value<long>("id")).ToList();
                parent["quantity"] = variants.Sum(v => v.Value<decimal?>("quantity") ?? 0);
                parent["enabled"] = variants.Any(v => v.Value<bool?>("enabled") ?? false);
                var price = variants.Where(v => v["Price"]?.Type == JTokenType.Object).OrderBy(v => v["Price"].Value<decimal>("price_gross")).FirstOrDefault()?["Price"];
                if (price != null)
                    parent["Price"] = price.DeepClone();
                results.Add(new JObject { ["id"] = parent["id"], ["success"] = true, ["message"] = "Warianty: " + variants.Count + ", stan " + parent["quantity"] });
            }
            return new JObject { ["Results"] = results };
        }

        /// <summary>
        /// Gives each product its symbol, and the order lines of that product that had none; the
        /// result is keyed by the order line (PositionID), a success's message is the symbol.
        /// </summary>
        private JToken AssignProductSymbol(JObject p)
        {
            var results = new JArray();
            foreach (var assignment in p["assignments"] ?? new JArray())
            {
                long productId = assignment.Value<long>("ProductID");
                string symbol = assignment.Value<string>("Symbol");
                var product = Products.FirstOrDefault(x => x.Value<long>("id") == productId);
                var other = Products.FirstOrDefault(x => x != product && x.Value<string>("symbol") == symbol);
                var result = new JObject { ["id"] = assignment["PositionID"], ["success"] = false };
                if (string.IsNullOrWhiteSpace(symbol))
                    result["message"] = "Brak symbolu dla produktu " + productId;
                else if (product == null)
                    result["message"] = "Nie znaleziono produktu " + productId;
                else if (other != null)
                    result["message"] = "Symbol " + symbol + " ma już produkt " + other["id"];
                else
                {
                    product["symbol"] = symbol;
                    foreach (var position in List("orders").SelectMany(o => Array((JObject)o, "Positions")).Where(l => l.Value<long?>("remote_id") == productId && string.IsNullOrWhiteSpace(l.Value<string>("symbol"))))
                        position["symbol"] = symbol;
                    result["success"] = true;
                    result["message"] = symbol;
                }
                results.Add(result);
            }
            return new JObject { ["Results"] = results };
        }

        /// <summary>
        /// Stores the customers under the shop's own ids, one result per customer keyed by the
        /// ERP id; a customer is told apart by e-mail, and one already there is replaced only with
        /// overwrite. With send_emails the stored customer notes the subject of its e-mail.
        /// </summary>
        private JToken CreateCustomers(JObject p)
        {
            var results = new JArray();
            foreach (JObject customer in p["customers"] ?? new JArray())
            {
                string email = customer.Value<string>("email");
                var stored = List("customers").OfType<JObject>().FirstOrDefault(c => string.Equals(c.Value<string>("email"), email, StringComparison.OrdinalIgnoreCase));
                var result = new JObject { ["id"] = customer["id"], ["success"] = false };
                if (string.IsNullOrWhiteSpace(email))
                    result["message"] = "Kontrahent bez adresu e-mail";
                else if (stored != null && !p.Value<bool>("overwrite"))
                    result["message"] = "Kontrahent " + email + " już istnieje";
                else
                {
                    var created = (JObject)customer.DeepClone();
                    created["id"] = stored?["id"] ?? List("customers").Select(c => c.Value<long>("id")).DefaultIfEmpty(0).Max() + 1;
                    created["erp_id"] = customer["id"];
                    if (p.Value<bool>("send_emails"))
                        created["email_subject"] = p["email_subject"];
                    if (stored != null)
                        stored.Replace(created);
                    else
                        List("customers").Add(created);
                    result["success"] = true;
                    result["message"] = created.Value<string>("id");
                }
                results.Add(result);
            }
            return new JObject { ["Results"] = results };
        }

        /// <summary>
        /// Every product with its shop price levels (keys of PriceMapping) that no ERP price level
        /// is bound to (price_bindings), each as Slownik: the level's id and name.
        /// </summary>
        private JToken GetMassProducts(JObject p)
        {
            var bound = Strings(new JArray(List("price_bindings").Select(b => b["PriceInStore"])));
            return new JArray(Products.Select(x => new JObject
            {
                ["PricesLackingInSfera"] = new JArray(List("price_groups").Where(g => (x["PriceMapping"] as JObject)?[g.Value<string>("id")] != null && !bound.Contains(g.Value<string>("name")))
                    .Select(g => new JObject { ["Slownik"] = new JObject { ["Key"] = g["id"], ["Value"] = g["name"] } })),
            }));
        }

        /// <summary>
        /// Binds the ERP price levels to the shop's levels of the same name (price_bindings), and
        /// answers the missing levels that still have no ERP level bound.
        /// </summary>
        private JToken PrepareAvailablePrices(JObject p)
        {
            if (p["price_levels"]?.Type != JTokenType.Array)
                throw new Exception("Brak poziomów cen");
            var bindings = new JArray(p["price_levels"].Where(l => List("price_groups").Any(g => g.Value<string>("name") == l.Value<string>("PriceInStore"))));
            _data["price_bindings"] = bindings;
            return new JArray(Strings(p["prices_missing_in_sfera"]).Where(name => !bindings.Any(b => b.Value<string>("PriceInStore") == name)));
        }

        /// <summary>
        /// Keeps the files of a new broker version (broker_files: path and size; written under
        /// BrokerFolder when one is set) and prints each. A path must stay inside the broker.
        /// </summary>
        private JToken UpgradeBroker(JObject p)
        {
            var files = (p["files"] as JArray)?.ToList();
            if (files == null || !files.Any())
                throw new Exception("Brak plików brokera");
            var bad = files.FirstOrDefault(f => string.IsNullOrWhiteSpace(f.Value<string>("path")) || Path.IsPathRooted(f.Value<string>("path")) || f.Value<string>("path").Split('/', '\\').Contains(".."));
            if (bad != null)
                throw new Exception("Nieprawidłowa ścieżka pliku brokera: " + bad["path"]);
            foreach (var file in files)
            {
                string path = file.Value<string>("path");
                byte[] data = Convert.FromBase64String(file.Value<string>("data") ?? "");
                if (BrokerFolder != null)
                {
                    string target = Path.Combine(BrokerFolder, path);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.WriteAllBytes(target, data);
                }
                var kept = List("broker_files").OfType<JObject>().FirstOrDefault(f => f.Value<string>("path") == path);
                if (kept == null)
                    List("broker_files").Add(kept = new JObject { ["path"] = path });
                kept["size"] = data.Length;
                Console.WriteLine("UpgradeBroker: " + path + " (" + data.Length + " B)");
            }
            return new JObject { ["Results"] = new JArray(files.Select(f => new JObject { ["success"] = true, ["message"] = f["path"] })) };
        }

        private JToken UpdateProducts(JObject p)
        {
            var fields = UpdateFields.Where(f => p["fields"]?.Value<bool>(f.Key) == true).SelectMany(f => f.Value).ToList();
            var results = new JArray();
            foreach (JObject product in p["products"] ?? new JArray())
            {
                long? id = product.Value<long?>("id");
                string symbol = product.Value<string>("symbol");
                var stored = Products.FirstOrDefault(x => id != null ? x.Value<long>("id") == id : x.Value<string>("symbol") == symbol);
                var result = new JObject { ["id"] = product["local_id"], ["success"] = stored != null };
                if (stored == null)
                {
                    result["message"] = "Nie znaleziono produktu " + (id?.ToString() ?? symbol);
                }
                else
                {
                    foreach (var field in fields)
                        stored[field] = product[field]?.DeepClone();
                    result["message"] = stored.Value<string>("id");
                }
                results.Add(result);
            }
            return new JObject { ["Results"] = results };
        }

        private JToken GetOrderReturnList(JObject p)
        {
            var statuses = Strings(p["statuses"]);
            int limit = p.Value<int?>("limit") ?? 0;
            var after = p["after_id"]?.Type == JTokenType.Object ? p["after_id"] : null;
            Func<JToken, long> remote = r => r["return_id"]?.Value<long?>("remote_id") ?? 0;
            Func<JToken, string> sub = r => r["return_id"]?.Value<string>("sub_id") ?? "";
            var returns = List("returns").Where(r => Since(r, p["date_from"]) && InStatus(r, statuses))
                .Where(r => after == null || remote(r) > (after.Value<long?>("remote_id") ?? 0) || remote(r) == (after.Value<long?>("remote_id") ?? 0) && string.CompareOrdinal(sub(r), after.Value<string>("sub_id") ?? "") > 0)
                .OrderBy(remote).ThenBy(sub, StringComparer.Ordinal).ToList();
            var page = limit > 0 ? returns.Take(limit).ToList() : returns;
            return new JObject
            {
                ["OrderReturns"] = new JArray(page.Select(r =>
                {
                    var item = (JObject)r.DeepClone();
                    item.Remove("positions");
                    item.Remove("pdf_document");
                    return item;
                })),
                ["BrokerHasMoreOrderReturnsElementsThanLimit"] = returns.Count > page.Count,
                ["LastItemOffset"] = null,
            };
        }
    }
}
