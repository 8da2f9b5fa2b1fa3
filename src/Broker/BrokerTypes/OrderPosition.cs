using System;

namespace Broker.BrokerTypes
{
    /// <summary>
    /// One line of a shop order. Price is what the buyer pays per unit; OriginalPrice, when the
    /// shop sends it, is the price before discounts.
    /// </summary>
    public class OrderPosition : ICloneable
    {
        /// <summary>
        /// Lines are sorted by this order: products first, then shipping, payment, VAT and
        /// discount lines.
        /// </summary>
        public enum PositionType
        {
            Product,
            Shipping,
            Payment,
            Vat,
            RabatLiniowy
        }

        public PositionType type { get; set; }
        public string symbol { get; set; }
        public string name { get; set; }
        public string notes { get; set; }
        public decimal quantity { get; set; }
        public Price Price { get; set; }
        public Price OriginalPrice { get; set; }
        public string vat_code { get; set; }
        public bool tax_free { get; set; }
        public bool product_produkt_cyfrowy { get; set; }
        public long remote_id { get; set; }
        public long remote_line_id { get; set; }

        /// <summary>
        /// A shallow copy: the copy shares the Price objects with the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
