using System;
using System.Collections.Generic;
using System.Text;

namespace Broker.BrokerTypes
{
    /// <summary>
    /// A shop order with its buyer, delivery address and lines, as the broker returns it and as the
    /// ERP import reads it.
    /// </summary>
    public class Order : ICloneable
    {
        /// <summary>
        /// The kind of sales document the order is booked as.
        /// </summary>
        public enum DocType
        {
            Invoice,
            Receipt,
            DetailedInvoice,
            Auto,
            CashMemoWithInvoice,
            RECEIPT_NIP,
            Paragon_Imienny,
            Paragon_Anonimowy,
            NONFISCAL,
            CorrectionSell,
            WZ,
            RG,
            pending_sales_order,
            shipping_form
        }

        /// <summary>
        /// The payment method names an order carries in payment_method.
        /// </summary>
        public static class PaymentMethod
        {
            public const string CARD = "card";
            public const string CASH = "cash";
            public const string ONLINE = "online";
            public const string BANK_TRANSFER = "bank_transfer";
            public const string BANK_TRANSFER2 = "bank_transfer2";
            public const string COD = "cod";
        }

        /// <summary>
        /// A file sent with the order, such as a scan or a note.
        /// </summary>
        public class Attachment
        {
            public string name { get; set; }
            public string type { get; set; }
            public byte[] data { get; set; }
        }

        public long id { get; set; }
        public string sub_id { get; set; }
        public string full_order_number { get; set; }
        public DateTime date { get; set; }
        public IdNamePair Status { get; set; }
        public DocType DocumentType { get; set; }
        public string currency { get; set; }
        public decimal total { get; set; }
        public decimal? total_currency { get; set; }
        public decimal? total_discount { get; set; }
        public decimal payment_amount { get; set; }
        public string payment_method { get; set; }
        public string payment_id { get; set; }
        public DateTime? payment_date { get; set; }
        public bool COD { get; set; }
        public bool want_invoice { get; set; }
        public int stock_id { get; set; }
        public string notes { get; set; }
        public string shop_notes { get; set; }
        public string tracking_number { get; set; }
        public Customer CustomerPayment { get; set; }
        public Customer CustomerShipping { get; set; }
        public List<OrderPosition> Positions { get; set; } = new List<OrderPosition>();
        public List<Attachment> attachments { get; set; } = new List<Attachment>();
        public List<long> aggr_orders_ids { get; set; } = new List<long>();
        public Dictionary<string, object> ExtendedProperties { get; set; }
        public string ExtendedProperties_Json { get; set; }

        /// <summary>
        /// The number to show: the shop's full order number, else the sub id, else the id.
        /// </summary>
        public string GetFormattedNumber()
        {
            if (!string.IsNullOrEmpty(full_order_number))
                return full_order_number;
            if (!string.IsNullOrEmpty(sub_id))
                return sub_id;
            return id.ToString();
        }

        /// <summary>
        /// True when the order is in a currency other than PLN. No currency means PLN.
        /// </summary>
        public bool IsCurrency()
        {
            return !string.IsNullOrWhiteSpace(currency) && !string.Equals(currency.Trim(), "PLN", StringComparison.OrdinalIgnoreCase);
        }

        public bool IsCashOnDelivery()
        {
            return COD || string.Equals(payment_method, PaymentMethod.COD, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A shallow copy: the copy shares its lists and customers with the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// A numeric id for shops that only have text ids: the same text always gives the same
        /// positive number (FNV-1a over the UTF-8 bytes, kept to 31 bits).
        /// </summary>
        public static long ComputeSubIdHashCode(string sub_id)
        {
            uint hash = 2166136261;
            foreach (byte b in Encoding.UTF8.GetBytes(sub_id ?? string.Empty))
            {
                hash ^= b;
                hash *= 16777619;
            }
            return hash & 0x7FFFFFFF;
        }
    }
}
