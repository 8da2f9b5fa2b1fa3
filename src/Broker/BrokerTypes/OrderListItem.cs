using System;
using System.Linq;

namespace Broker.BrokerTypes
{
    /// <summary>
    /// One row of the shop's order list: enough to show and pick the order before its details
    /// are fetched.
    /// </summary>
    public class OrderListItem
    {
        public string id { get; set; }
        public string sub_id { get; set; }
        public string orderNumberFormatted { get; set; }
        public string type { get; set; }
        public string xl_id { get; set; }
        public DateTime date { get; set; }
        public string customer_name { get; set; }
        public decimal total { get; set; }
        public string currency { get; set; }
        public string notes { get; set; }
        public string document { get; set; }
        public bool imported { get; set; }
        public IdNamePair Status { get; set; }

        public override string ToString()
        {
            return ToString(false);
        }

        /// <summary>
        /// Plain: the order number with the customer, document and notes, which is what the list
        /// filter searches. With debugInfo: the number with the id and sub id, which tells two
        /// orders apart, so it serves as the order's key in messages and caches.
        /// </summary>
        public string ToString(bool debugInfo = false)
        {
            string number = !string.IsNullOrEmpty(orderNumberFormatted) ? orderNumberFormatted : !string.IsNullOrEmpty(sub_id) ? sub_id : id.ToString();
            if (debugInfo)
            {
                return number + " (id: " + id + ", sub_id: " + sub_id + ")";
            }
            return string.Join(" ", new[] { number, customer_name, document, notes }.Where(part => !string.IsNullOrEmpty(part)));
        }
    }

    /// <summary>
    /// Marks a shop order as imported into the ERP. RemoteId is the shop's id as text, for shops
    /// whose ids are not numbers.
    /// </summary>
    public class OrderImportFlag
    {
        public long order_id { get; set; }
        public string sub_id { get; set; }
        public string RemoteId { get; set; }
        public bool clear_status { get; set; }
        public string notes1 { get; set; }
        public string notes2 { get; set; }
        public string notes3 { get; set; }
    }

    /// <summary>
    /// Sets a shop order's status; send_email asks the shop to tell the buyer.
    /// </summary>
    public class OrderStatusFlag
    {
        public long order_id { get; set; }
        public string sub_id { get; set; }
        public string status { get; set; }
        public bool send_email { get; set; }
    }

    /// <summary>
    /// A sales document's PDF to upload to the shop for an order.
    /// </summary>
    public class OrderInvoice
    {
        public long order_id { get; set; }
        public string sub_id { get; set; }
        public string filePath { get; set; }

        /// <summary>
        /// The order's id as the shop knows it: the sub id when there is one, else the numeric id.
        /// </summary>
        public string GetOrderId()
        {
            return !string.IsNullOrEmpty(sub_id) ? sub_id : order_id.ToString();
        }
    }
}
