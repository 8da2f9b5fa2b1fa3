// Stand-in for the Temu seller's shop behind the Open API: catalogue, goods, SKUs, stock, prices and orders kept in memory.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace TemuApi
{
    public class Category
    {
        public long catId, parentId;
        public string catName;
        public int level, catType;
        public bool leaf;
        public JArray attributes = new JArray(), template = new JArray(), variations = new JArray();
    }

    public class Goods
    {
        public long goodsId, catId;
        public string goodsName, goodsDesc, costTemplateId;
        public JToken goodsProperty;
        public List<Sku> skus = new List<Sku>();
    }

    public class Sku
    {
        public long skuId;
        public string outSkuSn, specName, currency = "PLN", ean, weight;
        public decimal price;
        public int stock;
        public List<string> images = new List<string>();
        public List<long> specIds = new List<long>();
    }

    public class Order
    {
        public string parentOrderSn, orderPaymentType = "PPD", currency = "PLN";
        public long parentOrderTime;
        public int parentOrderStatus, shippingMethod = 1, discount;
        public JObject address = new JObject();
        public List<OrderLine> lines = new List<OrderLine>();
    }

    public class OrderLine
    {
        public long goodsId, skuId;
        public string goodsName, extCode;
        // amounts in the smallest unit of the currency, tax rates times 1000000
        public int quantity, unitPrice, taxRate, shipping, shipTaxRate;
    }

    public class TemuShop
    {
        public List<Category> categories = new List<Category>();
        public JArray freightTemplates = new JArray();
        public List<string> illegalWords = new List<string>();
        public List<Goods> goods = new List<Goods>();
        public List<Order> orders = new List<Order>();

        [JsonIgnore] public string BaseUrl = "http://127.0.0.1/";
        private readonly HashSet<string> _uploadSigns = new HashSet<string>(), _galleryFiles = new HashSet<string>(), _productImages = new HashSet<string>();
        private readonly Dictionary<string, long> _customSpecs = new Dictionary<string, long>();
        private long _nextId = 1;
        private readonly object _lock = new object();

        public static TemuShop Load(string path)
        {
            var shop = JsonConvert.DeserializeObject<TemuShop>(File.ReadAllText(path));
            shop._nextId = 1 + shop.goods.Select(g => g.skus.Select(s => s.skuId).Concat(new[] { g.goodsId }).Max()).DefaultIfEmpty(0).Max();
            return shop;
        }

        public JToken Handle(string type, JObject p)
        {
            lock (_lock)
            {
                switch (type)
                {
                    case "bg.open.accesstoken.info.get": return new JObject { ["mallId"] = 1, ["regionId"] = 76, ["expiredTime"] = int.MaxValue, ["mallType"] = 1, ["apiScopeList"] = new JArray("bg.local.goods", "bg.order") };
                    case "bg.local.goods.cats.get": return new JObject { ["goodsCatsList"] = JArray.FromObject(categories.Where(c => c.parentId == ((long?)p["parentCatId"] ?? 0)).Select(c => new { c.catId, availableStatus = 1, c.level, c.catName, secondHandCategory = false, c.catType, c.leaf, c.parentId, expandCatType = 0 })) };
                    case "temu.local.product.attributes.get": return new JObject { ["catId"] = Leaf(p).catId, ["attributeList"] = Leaf(p).attributes, ["language"] = p["language"] };
                    case "bg.local.goods.template.get": return new JObject { ["templateInfo"] = new JObject { ["goodsProperties"] = Leaf(p).template } };
                    case "temu.local.product.variation.get": return new JObject { ["catId"] = Leaf(p).catId, ["variations"] = Leaf(p).variations, ["language"] = p["language"] };
                    case "bg.local.goods.spec.id.get": return new JObject { ["specId"] = SpecId(Leaf(p), (long)p["parentSpecId"], (string)p["childSpecName"]) };
                    case "temu.local.goods.illegal.vocabulary.check": return VocabularyCheck(p);
                    case "bg.freight.template.list.query": return new JObject { ["templateList"] = freightTemplates };
                    case "bg.local.goods.sku.out.sn.check": return new JObject { ["resultList"] = JArray.FromObject(Strings(p["outSkuSnList"]).Select(sn => { var s = FindSku(sn); return new { outSkuSn = sn, isDuplicate = s != null, duplicateSkuId = s?.Item2.skuId, duplicateGoodsId = s?.Item1.goodsId }; })) };
                    case "bg.local.goods.gallery.signature.get": var sign = Guid.NewGuid().ToString("N"); _uploadSigns.Add(sign); return new JObject { ["signature"] = sign };
                    case "bg.local.goods.image.upload": return ImageUpload(p);
                    case "temu.local.goods.v2.add": return AddGoods(p);
                    case "bg.local.goods.sku.list.query": return SkuList(p);
                    case "bg.local.goods.detail.query": return GoodsDetail(GoodsById((long)p["goodsId"]));
                    case "temu.local.goods.sku.stock.query": return StockQuery(p);
                    case "bg.local.goods.stock.edit": return StockEdit(p);
                    case "bg.local.goods.priceorder.change.sku.price": return PriceChange(p);
                    case "bg.order.list.v2.get": return OrderList(p);
                    case "bg.order.detail.v2.get": return OrderDetail(OrderBySn(p));
                    case "bg.order.amount.query": return OrderAmount(OrderBySn(p));
                    case "bg.order.decryptshippinginfo.get": return ShippingInfo(OrderBySn(p));
                    default: throw new ApiError(ApiError.UnknownType, $"type '{type}' is not supported");
                }
            }
        }

        public JObject StoreGalleryImage(string uploadSign, byte[] image)
        {
            lock (_lock)
            {
                // each signature serves one upload
                if (uploadSign == null || !_uploadSigns.Remove(uploadSign)) throw new ApiError(ApiError.BadRequest, "upload_sign is invalid or used");
                if (image == null || image.Length == 0) throw new ApiError(ApiError.BadRequest, "image is empty");
                var url = $"{BaseUrl}galerie/{NextId()}.img";
                _galleryFiles.Add(url);
                return new JObject { ["url"] = url, ["width"] = 0, ["height"] = 0, ["size"] = image.Length, ["etag"] = image.Length.ToString("x") };
            }
        }

        private long NextId() => _nextId++;

        private static IEnumerable<string> Strings(JToken list) => list?.Values<string>() ?? Enumerable.Empty<string>();

        private static ApiError Missing(string what) => new ApiError(ApiError.NotFound, what + " not found");

        private Category Leaf(JObject p)
        {
            var catId = (long?)p["catId"] ?? (long?)p["goodsBasic"]?["catId"];
            var category = categories.FirstOrDefault(c => c.catId == catId);
            if (category == null || !category.leaf) throw new ApiError(ApiError.BadRequest, $"catId {catId} is not a leaf category");
            return category;
        }

        private long SpecId(Category category, long parentSpecId, string name)
        {
            var parent = category.variations.FirstOrDefault(v => (long)v["parentSpecId"] == parentSpecId) ?? throw Missing("parentSpecId " + parentSpecId);
            var known = parent["specList"]?.FirstOrDefault(s => (string)s["specName"] == name);
            if (known != null) return (long)known["specId"];
            var key = $"{category.catId}/{parentSpecId}/{name}";
            if (!_customSpecs.TryGetValue(key, out var id)) _customSpecs[key] = id = NextId();
            return id;
        }

        private string SpecName(Category category, long parentSpecId, long specId)
        {
            var known = category.variations.Where(v => (long)v["parentSpecId"] == parentSpecId).SelectMany(v => v["specList"] ?? new JArray()).FirstOrDefault(s => (long)s["specId"] == specId);
            if (known != null) return (string)known["specName"];
            var custom = _customSpecs.FirstOrDefault(c => c.Value == specId && c.Key.StartsWith($"{category.catId}/{parentSpecId}/"));
            return custom.Key?.Substring(custom.Key.LastIndexOf('/') + 1) ?? throw Missing($"specId {specId} under parentSpecId {parentSpecId}");
        }

        private JObject VocabularyCheck(JObject p)
        {
            var reasons = new[] { "goodsName", "goodsDesc" }
                .Select(field => new { violationItem = field, violationWarningContentList = illegalWords.Where(w => ((string)p[field] ?? "").IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0).Select(w => new { violationType = "illegal vocabulary", warning = w }).ToArray() })
                .Where(r => r.violationWarningContentList.Length > 0).ToArray();
            return new JObject { ["checkResult"] = reasons.Length > 0 ? "FAILED" : "PASSED", ["failReasonList"] = JArray.FromObject(reasons) };
        }

        private JObject ImageUpload(JObject p)
        {
            var fileUrl = (string)p["fileUrl"];
            var scaling = (int?)p["scalingType"] ?? 0;
            if (!_galleryFiles.Contains(fileUrl)) throw new ApiError(ApiError.BadRequest, "fileUrl is not a gallery file");
            if (scaling != 1 && scaling != 2) throw new ApiError(ApiError.BadRequest, "scalingType must be 1 or 2");
            var url = $"{BaseUrl}product-img/{NextId()}-{scaling}.img";
            _productImages.Add(url);
            return new JObject { ["url"] = url };
        }

        private JObject AddGoods(JObject p)
        {
            var category = Leaf(p);
            var basic = p["goodsBasic"];
            if (string.IsNullOrWhiteSpace((string)basic["goodsName"])) throw new ApiError(ApiError.BadRequest, "goodsName is required");
            var template = (string)p["goodsServicePromise"]?["costTemplateId"];
            if (!freightTemplates.Any(t => (string)t["templateId"] == template)) throw new ApiError(ApiError.BadRequest, $"costTemplateId '{template}' not found");

            var given = (p["goodsProperty"] ?? new JArray()).Select(a => (int)a["refPid"]).ToList();
            foreach (var attribute in category.attributes.Where(a => (bool?)a["required"] == true && !given.Contains((int)a["refPid"])))
                throw new ApiError(ApiError.BadRequest, $"required attribute '{attribute["attributeName"]}' is missing");

            var skuList = p["skuList"] as JArray;
            if (skuList == null || skuList.Count == 0) throw new ApiError(ApiError.BadRequest, "skuList is required");
            var symbols = skuList.Select(s => (string)s["externalSkuId"]).ToList();
            foreach (var sn in symbols.Where(sn => string.IsNullOrWhiteSpace(sn) || FindSku(sn) != null || symbols.Count(x => x == sn) > 1))
                throw new ApiError(ApiError.BadRequest, $"externalSkuId '{sn}' is empty or already used");

            var goods = new Goods { goodsId = NextId(), catId = category.catId, goodsName = (string)basic["goodsName"], goodsDesc = (string)basic["goodsDesc"], costTemplateId = template, goodsProperty = p["goodsProperty"] };
            var skuInfo = new JArray();
            foreach (var item in skuList)
            {
                var images = Strings(item["images"]).ToList();
                if (images.Count == 0 || images.Any(i => !_productImages.Contains(i))) throw new ApiError(ApiError.BadRequest, "sku images must come from bg.local.goods.image.upload");
                var specs = (item["specDetails"] ?? new JArray()).Select(s => new { parentSpecId = (long)s["parentSpecId"], specId = (long)s["specId"] }).ToList();
                foreach (var required in category.variations.Where(v => (bool?)v["required"] == true && specs.All(s => s.parentSpecId != (long)v["parentSpecId"])))
                    throw new ApiError(ApiError.BadRequest, $"variation '{required["parentSpecName"]}' is required");
                var names = specs.Select(s => new { s.parentSpecId, s.specId, specName = SpecName(category, s.parentSpecId, s.specId) }).ToList();
                if (!decimal.TryParse((string)item["price"]?["basePrice"]?["amount"], NumberStyles.Number, CultureInfo.InvariantCulture, out var price) || price <= 0)
                    throw new ApiError(ApiError.BadRequest, "basePrice amount must be a positive number");
                if (((int?)item["quantity"] ?? -1) < 0) throw new ApiError(ApiError.BadRequest, "quantity must not be negative");

                var sku = new Sku
                {
                    skuId = NextId(), outSkuSn = (string)item["externalSkuId"], price = price, currency = (string)item["price"]["basePrice"]["currency"],
                    stock = (int)item["quantity"], images = images, specIds = names.Select(n => n.specId).ToList(), specName = string.Join(", ", names.Select(n => n.specName)),
                    ean = (int?)item["barCodeType"] == 1 ? (string)item["barCodeId"] : null, weight = (string)item["packageInfo"]?["weight"],
                };
                goods.skus.Add(sku);
                skuInfo.Add(JObject.FromObject(new { specList = names, sku.skuId, sku.outSkuSn }));
            }
            this.goods.Add(goods);
            return new JObject { ["goodsId"] = goods.goodsId, ["productType"] = 1, ["skuInfoList"] = skuInfo };
        }

        private Tuple<Goods, Sku> FindSku(string outSkuSn) => goods.SelectMany(g => g.skus.Select(s => Tuple.Create(g, s))).FirstOrDefault(x => x.Item2.outSkuSn == outSkuSn);

        private Goods GoodsById(long goodsId) => goods.FirstOrDefault(g => g.goodsId == goodsId) ?? throw Missing("goodsId " + goodsId);

        private JObject SkuList(JObject p)
        {
            var ids = (p["skuIdList"] ?? new JArray()).Values<long>().ToList();
            var pageNo = Math.Max((int?)p["pageNo"] ?? 1, 1);
            var pageSize = Math.Min(Math.Max((int?)p["pageSize"] ?? 10, 1), 100);
            var all = goods.SelectMany(g => g.skus.Where(s => ids.Count == 0 || ids.Contains(s.skuId)).Select(s => new
            {
                g.goodsId, s.specName, s.price, weightInfo = new { s.weight, unit = "kg" }, s.currency, s.stock, g.goodsName, s.skuId, skuSn = s.outSkuSn
            })).ToList();
            return new JObject { ["pageNo"] = pageNo, ["total"] = all.Count, ["skuList"] = JArray.FromObject(all.Skip((pageNo - 1) * pageSize).Take(pageSize)) };
        }

        private JObject GoodsDetail(Goods g)
        {
            return JObject.FromObject(new
            {
                g.goodsId, g.catId, outGoodsSn = g.skus.FirstOrDefault()?.outSkuSn, g.goodsDesc,
                skuList = g.skus.Select(s => new
                {
                    specIdList = s.specIds, s.images, externalProductType = s.ean != null ? (int?)1 : null, s.outSkuSn, externalProductId = s.ean, s.skuId,
                    listPrice = new { amount = s.price.ToString("F2", CultureInfo.InvariantCulture), s.currency }
                })
            });
        }

        private JObject StockQuery(JObject p)
        {
            var symbols = Strings(p["outSkuSnList"]).ToList();
            var stockList = goods.Select(g => new
            {
                g.goodsId,
                skuStockInfoList = g.skus.Where(s => symbols.Contains(s.outSkuSn)).Select(s => new { selfOrdinaryStock = new { stockType = 1, s.stock }, s.outSkuSn, selfPreSaleStock = (object)null, s.skuId }).ToList()
            }).Where(x => x.skuStockInfoList.Count > 0);
            return new JObject { ["stockList"] = JArray.FromObject(stockList) };
        }

        private JObject StockEdit(JObject p)
        {
            var g = GoodsById((long)p["goodsId"]);
            var statuses = new JArray();
            foreach (var target in p["skuStockTargetList"] ?? new JArray())
            {
                var sku = g.skus.FirstOrDefault(s => s.skuId == (long)target["skuId"]);
                var stock = (int?)target["stockTarget"] ?? -1;
                string error = sku == null ? "sku does not belong to the goods" : stock < 0 ? "stockTarget must not be negative" : null;
                if (error == null) sku.stock = stock;
                statuses.Add(new JObject { ["skuId"] = target["skuId"], ["stockEditStatus"] = error == null, ["errorCode"] = error == null ? null : (int?)ApiError.BadRequest, ["errorMsg"] = error });
            }
            return new JObject { ["msg"] = "", ["skuStockEditStatusInfoList"] = statuses, ["operateResult"] = statuses.All(s => (bool)s["stockEditStatus"]), ["goodsId"] = g.goodsId };
        }

        private JObject PriceChange(JObject p)
        {
            var g = GoodsById((long)p["goodsId"]);
            var failedReasons = new JObject();
            var changed = new List<long>();
            foreach (var change in (p["changeSkuPriceDTOList"] ?? new JArray()).SelectMany(c => c["skuChangePriceBaseDTOList"] ?? new JArray()))
            {
                var skuId = (long)change["skuId"];
                var sku = g.skus.FirstOrDefault(s => s.skuId == skuId);
                var text = (string)change["newSupplierPrice"]?["amount"];
                string reason = null;
                if (sku == null) reason = "sku does not belong to the goods";
                else if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out var price) || price <= 0 || decimal.Round(price, 2) != price) reason = "price must be a positive amount with at most 2 decimal places";
                else if (price == sku.price) reason = "supply price has not changed";
                else { sku.price = price; changed.Add(skuId); }
                if (reason != null) failedReasons[skuId.ToString()] = reason;
            }
            return JObject.FromObject(new
            {
                successPriceOrderList = changed.Count > 0 ? new[] { new { skuIdList = changed, priceOrderSn = "PO" + NextId() } } : new object[0],
                failedSkuReasonMap = failedReasons,
                failedSkuList = failedReasons.Properties().Select(x => long.Parse(x.Name)),
                successSkuList = changed
            });
        }

        private Order OrderBySn(JObject p) => orders.FirstOrDefault(o => o.parentOrderSn == (string)p["parentOrderSn"]) ?? throw Missing("parentOrderSn " + p["parentOrderSn"]);

        private JObject OrderList(JObject p)
        {
            var status = (int?)p["parentOrderStatus"] ?? 0;
            var pageNumber = Math.Max((int?)p["pageNumber"] ?? 1, 1);
            var pageSize = Math.Min(Math.Max((int?)p["pageSize"] ?? 10, 1), 100);
            var found = orders.Where(o => status == 0 || o.parentOrderStatus == status).OrderByDescending(o => o.parentOrderTime).ToList();
            return new JObject
            {
                ["totalItemNum"] = found.Count,
                ["pageItems"] = JArray.FromObject(found.Skip((pageNumber - 1) * pageSize).Take(pageSize).Select(o => new { parentOrderMap = new { o.parentOrderTime, o.parentOrderSn, o.parentOrderStatus } }))
            };
        }

        private static string LineSn(Order o, int index) => $"{o.parentOrderSn}-{index + 1}";

        private JObject OrderDetail(Order o)
        {
            return JObject.FromObject(new
            {
                parentOrderMap = new
                {
                    regionName1 = (string)o.address["regionName1"], regionName2 = (string)o.address["regionName2"], regionName3 = (string)o.address["regionName3"],
                    o.shippingMethod, o.parentOrderTime, o.orderPaymentType, regionId = 76, o.parentOrderSn, siteId = 1, o.parentOrderStatus, hasShippingFee = o.lines.Any(l => l.shipping > 0)
                },
                orderList = o.lines.Select((l, i) => new
                {
                    orderSn = LineSn(o, i), l.goodsId, orderStatus = o.parentOrderStatus, l.goodsName, l.skuId, l.quantity, originalGoodsName = l.goodsName, originalOrderQuantity = l.quantity,
                    productList = new[] { new { productSkuId = l.skuId, soldFactor = l.quantity, l.extCode, productId = l.goodsId } }
                })
            });
        }

        private JObject OrderAmount(Order o)
        {
            object Money(int amount) => new { o.currency, amount };
            var goodsTotal = o.lines.Sum(l => l.unitPrice * l.quantity);
            var shippingTotal = o.lines.Sum(l => l.shipping);
            return JObject.FromObject(new
            {
                parentOrderMap = new
                {
                    o.parentOrderSn, basePriceTotal = Money(goodsTotal), retailPriceTotalTaxIncl = Money(goodsTotal), shipAmountTotalTaxIncl = Money(shippingTotal),
                    totalDiscount = Money(o.discount), customerPaid = Money(goodsTotal + shippingTotal - o.discount)
                },
                orderList = o.lines.Select((l, i) => new
                {
                    orderSn = LineSn(o, i), l.quantity, basePrice = Money(l.unitPrice), unitRetailPriceVatIncl = Money(l.unitPrice), retailPriceTotalTaxIncl = Money(l.unitPrice * l.quantity),
                    shipAmountTotalTaxIncl = Money(l.shipping), productTaxRate = l.taxRate, shipTaxRate = l.shipTaxRate
                }),
                warning = new string[0]
            });
        }

        private static JObject ShippingInfo(Order o)
        {
            var a = o.address;
            var info = (JObject)a.DeepClone();
            info["addressLineAll"] = string.Join(", ", new[] { a["addressLine1"], a["addressLine2"], a["addressLine3"], a["postCode"], a["regionName3"], a["regionName1"] }.Select(x => (string)x).Where(x => !string.IsNullOrEmpty(x)));
            info["addressExtra"] = new JObject { ["firstName"] = a["firstName"], ["lastName"] = a["lastName"], ["additionalFirstName"] = "", ["additionalLastName"] = "" };
            return info;
        }
    }
}
