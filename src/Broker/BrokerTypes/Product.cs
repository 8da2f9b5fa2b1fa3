using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Broker.BrokerTypes
{
    /// <summary>
    /// A product as it goes between the ERP and the shop. id is the shop's id, local_id the ERP's.
    /// A field left null is not changed in the shop. ExtendedProperties carries extra data as XML
    /// elements, ExtendedProperties_Json as one JSON object.
    /// </summary>
    public class Product
    {
        public long? id { get; set; }
        public long? local_id { get; set; }
        public string idType { get; set; }
        public string symbol { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string short_description { get; set; }
        public string ean { get; set; }
        public List<string> extra_eans { get; set; } = new List<string>();
        public string manufacturer { get; set; }
        public string manufacturer_code { get; set; }
        public string model { get; set; }
        public string unit { get; set; }
        public string url { get; set; }
        public string attribute_set { get; set; }
        public decimal? quantity { get; set; }
        public decimal? weight { get; set; }
        public bool enabled { get; set; }
        public bool is_variant { get; set; }
        public bool is_pack { get; set; }
        public Price Price { get; set; }
        public Price PromoPrice { get; set; }
        /// <summary>
        /// Prices per shop price level, keyed by the level's id.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, Price> PriceMapping { get; set; } = new Dictionary<string, Price>();
        public Category category { get; set; }
        public List<int> categories { get; set; } = new List<int>();
        public List<IdNamePair> attributes { get; set; } = new List<IdNamePair>();
        public List<IdNamePair> ProductAviability { get; set; } = new List<IdNamePair>();
        public List<ProductStock> ProductStock { get; set; } = new List<ProductStock>();
        public List<string> image_urls { get; set; } = new List<string>();
        public List<byte[]> images { get; set; } = new List<byte[]>();
        public List<XElement> ExtendedProperties { get; set; } = new List<XElement>();
        public string ExtendedProperties_Json { get; set; }

        /// <summary>
        /// Sets one key of the ExtendedProperties_Json object, keeping the other keys. A null value
        /// is stored as JSON null.
        /// </summary>
        public void SetExtendedProperties_Json(string key, object value)
        {
            JObject properties = string.IsNullOrEmpty(ExtendedProperties_Json) ? new JObject() : JObject.Parse(ExtendedProperties_Json);
            properties[key] = value == null ? JValue.CreateNull() : JToken.FromObject(value);
            ExtendedProperties_Json = properties.ToString(Formatting.None);
        }

        /// <summary>
        /// Turns HTML character references in the name and descriptions into the characters
        /// themselves: "&amp;oacute;" becomes "ó".
        /// </summary>
        public void ReplaceHtmlEntities()
        {
            name = name == null ? null : WebUtility.HtmlDecode(name);
            short_description = short_description == null ? null : WebUtility.HtmlDecode(short_description);
            description = description == null ? null : WebUtility.HtmlDecode(description);
        }
    }

    /// <summary>
    /// A product with variants, sent to the shop as one product whose variants are the products
    /// in variants.
    /// </summary>
    public class VariableProduct : Product
    {
        public List<Product> variants { get; set; } = new List<Product>();
    }

    /// <summary>
    /// One row of the shop's product list. changes_mask has a bit set for each kind of data
    /// changed since the last export; variant_ids lists the variants grouped under this row.
    /// </summary>
    public class ProductListItem
    {
        public long id { get; set; }
        public string symbol { get; set; }
        public string name { get; set; }
        public string model { get; set; }
        public bool is_variant { get; set; }
        public bool is_pack { get; set; }
        public bool is_checked { get; set; }
        public long changes_mask { get; set; }
        public List<long> variant_ids { get; set; } = new List<long>();
    }

    public class ProductStock
    {
        public int store_id { get; set; }
        public decimal quantity { get; set; }
    }

    /// <summary>
    /// A set sold as one product, made of items.
    /// </summary>
    public class ProductPack
    {
        public long id { get; set; }
        public long local_id { get; set; }
        public string symbol { get; set; }
        public List<ProductPackItem> items { get; set; } = new List<ProductPackItem>();
    }

    public class ProductPackItem
    {
        public long id { get; set; }
        public long local_id { get; set; }
        public string item_symbol { get; set; }
        public decimal item_quantity { get; set; }
    }

    public class Category
    {
        public int id { get; set; }
        public int parent_id { get; set; }
        public string name { get; set; }
    }

    public class Dimensions
    {
        public enum Unit
        {
            cm
        }

        public decimal width { get; set; }
        public decimal height { get; set; }
        public decimal depth { get; set; }
        public Unit unit { get; set; }
    }

    /// <summary>
    /// A net price from a price list or for a customer group, sent in the product's
    /// ExtendedProperties.
    /// </summary>
    public class IndividualPrice
    {
        public string customer_group { get; set; }
        public string mark { get; set; }
        public string currency { get; set; }
        public decimal price { get; set; }

        public XElement ToXElement()
        {
            return new XElement("individual_price",
                new XElement("customer_group", customer_group ?? ""),
                new XElement("mark", mark ?? ""),
                new XElement("currency", currency ?? ""),
                new XElement("price", price.ToString(CultureInfo.InvariantCulture)));
        }
    }

    /// <summary>
    /// What the supplier has, for shops that sell from the supplier's stock.
    /// </summary>
    public class DropshippingInfo
    {
        public bool allow_dropshipping { get; set; }
        public decimal supplier_quantity { get; set; }

        public XElement ToXElement()
        {
            return new XElement("dropshipping",
                new XElement("allow_dropshipping", allow_dropshipping ? "1" : "0"),
                new XElement("supplier_quantity", supplier_quantity.ToString(CultureInfo.InvariantCulture)));
        }
    }

    /// <summary>
    /// A delivery of stock: how much, and until when it keeps.
    /// </summary>
    public class Supply
    {
        public DateTime expiration_date { get; set; }
        public decimal quantity { get; set; }
    }

    public class Supplies
    {
        public Supply[] supplies { get; set; }

        /// <summary>
        /// An element of the given name with one supply element per delivery, dates as yyyy-MM-dd.
        /// </summary>
        public XElement ToXElement(string elementName)
        {
            return new XElement(elementName,
                (supplies ?? new Supply[0]).Select(supply => new XElement("supply",
                    new XElement("expiration_date", supply.expiration_date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
                    new XElement("quantity", supply.quantity.ToString(CultureInfo.InvariantCulture)))));
        }
    }

    /// <summary>
    /// The stock a product has available, as deliveries with their quantities and dates.
    /// </summary>
    public class StockQuantity : Supplies
    {
    }

    /// <summary>
    /// Gives the shop product ProductID, on order line PositionID, the ERP symbol Symbol.
    /// </summary>
    public class ProductSymbolAssignment
    {
        public long ProductID { get; set; }
        public long PositionID { get; set; }
        public string Symbol { get; set; }
    }

    /// <summary>
    /// Which shop price level an ERP price level fills.
    /// </summary>
    public class PriceLevelMapping
    {
        public long PriceInSfera { get; set; }
        public string PriceInStore { get; set; }
    }
}
