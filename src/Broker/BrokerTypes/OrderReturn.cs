using System;
using System.Linq;

namespace Broker.BrokerTypes
{
    /// <summary>
    /// One row of the shop's list of customer returns. return_id identifies the return and
    /// order_id the order it returns goods from; local_id is the ERP document once imported.
    /// </summary>
    public class OrderReturnListItem
    {
        public RemoteOrSubId return_id { get; set; }
        public RemoteOrSubId order_id { get; set; }
        public string OrderReturnNumber { get; set; }
        public DateTime date { get; set; }
        /// <summary>
        /// The date as the shop sent it.
        /// </summary>
        public string _date { get; set; }
        public string customer_name { get; set; }
        public decimal total { get; set; }
        public decimal? total_currency { get; set; }
        public string currency { get; set; }
        public string document { get; set; }
        public bool imported { get; set; }
        public long local_id { get; set; }
        public IdNamePair Status { get; set; }

        /// <summary>
        /// The return number, its order, customer and document: what the list filter searches.
        /// </summary>
        public override string ToString()
        {
            return string.Join(" ", new[] { OrderReturnNumber, return_id?.ToString(), order_id?.ToString(), customer_name, document }.Where(part => !string.IsNullOrEmpty(part)));
        }
    }

    /// <summary>
    /// A returned line: which product (Symbol), how many (Quantity) at what price, and the state
    /// the shop reports for it. Lp is the line's number on the order, when the shop knows it.
    /// </summary>
    public class OrderReturnPosition
    {
        public int? Lp { get; set; }
        public string Symbol { get; set; }
        public decimal Quantity { get; set; }
        public Price Price { get; set; }
        public bool IsReturned { get; set; }
        public bool IsNotTaken { get; set; }
        public bool? WasSentToCurrentClient { get; set; }
    }
}
