using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Broker.BrokerTypes
{
    /// <summary>
    /// The outcome of a command for one item: id names the item, success says whether it went
    /// through and message says why not (or what was done). OtherData carries whatever else the
    /// back end reports for the item.
    /// </summary>
    public class CommandResult
    {
        public long id { get; set; }
        public bool success { get; set; }
        public string message { get; set; }
        public object OtherData { get; set; }

        public bool Ok => success;
        public bool HasError => !success;
        public bool HasWarning => !success;

        /// <summary>
        /// "id: message", the line a log shows for the result.
        /// </summary>
        public string LogFormat()
        {
            return id + ": " + message;
        }
    }

    /// <summary>
    /// The outcomes of a command, one per item.
    /// </summary>
    public class CommandResults
    {
        public List<CommandResult> Results { get; set; } = new List<CommandResult>();

        public bool HasErrors()
        {
            return Results != null && Results.Any(result => !result.success);
        }

        /// <summary>
        /// Adds the other command's results after these, so one result collects several pages or
        /// commands. A null argument adds nothing.
        /// </summary>
        public void Append(CommandResults other)
        {
            if (other?.Results == null)
                return;
            if (Results == null)
                Results = new List<CommandResult>();
            Results.AddRange(other.Results);
        }
    }

    /// <summary>
    /// An item a command could not read, with the reason.
    /// </summary>
    public class LineError
    {
        public long id { get; set; }
        public string error { get; set; }
        public Exception inner_exception { get; set; }
    }

    public class GetOrderListCommandResult
    {
        public List<OrderListItem> Orders { get; set; } = new List<OrderListItem>();
    }

    public class GetOrdersCommandResult
    {
        public List<Order> Orders { get; set; } = new List<Order>();
    }

    public class GetOrderStatusesCommandResult
    {
        public List<IdNamePair> Statuses { get; set; } = new List<IdNamePair>();
    }

    /// <summary>
    /// Stores, warehouses or price groups of the shop.
    /// </summary>
    public class GetStoresCommandResult
    {
        public List<IdNamePair> Stores { get; set; } = new List<IdNamePair>();
    }

    public class GetProductsListCommandResult
    {
        public IEnumerable<ProductListItem> ProductListItem { get; set; } = new List<ProductListItem>();
    }

    /// <summary>
    /// The products read, and for each product that could not be read, an error.
    /// </summary>
    public class GetProductsCommandResult
    {
        public List<Product> Products { get; set; } = new List<Product>();
        public List<LineError> Errors { get; set; } = new List<LineError>();
    }

    /// <summary>
    /// One page of returns. When the shop has more than the limit asked for, the next page starts
    /// after the last return of this one, at LastItemOffset when the shop pages by offset.
    /// </summary>
    public class GetOrderReturnListCommandResult
    {
        public List<OrderReturnListItem> OrderReturns { get; set; } = new List<OrderReturnListItem>();
        public bool BrokerHasMoreOrderReturnsElementsThanLimit { get; set; }
        public int? LastItemOffset { get; set; }
    }

    /// <summary>
    /// The returned lines of a return, and the lines of the order they come from.
    /// </summary>
    public class GetOrderReturnPositionDetailsCommandResult
    {
        public OrderReturnPosition[] OrderReturnPositions { get; set; } = new OrderReturnPosition[0];
        public OrderPosition[] OrderPositonData { get; set; } = new OrderPosition[0];
    }

    /// <summary>
    /// What the broker answers to a test: its version, such as "2.4.1".
    /// </summary>
    public class TestCommandResult
    {
        public string ApiVersion { get; set; }
    }

    /// <summary>
    /// A shop product and the price levels it has that the ERP lacks; each level's Slownik holds
    /// its id (Key) and name (Value).
    /// </summary>
    public class MassProduct
    {
        public class MissingPrice
        {
            public KeyValuePair<string, string> Slownik { get; set; }
        }

        public List<MissingPrice> PricesLackingInSfera { get; set; } = new List<MissingPrice>();
    }

    /// <summary>
    /// The shop price level every ERP price level is bound to for now, or null when each level
    /// keeps its own name.
    /// </summary>
    public class PricesBindings
    {
        public string TemporaryMapping { get; set; }
    }

    /// <summary>
    /// A file of a new broker version: where it lies here, and the path it takes on the shop
    /// server, relative to the broker's folder and with forward slashes.
    /// </summary>
    public class UpgradeBrokerCommandItem
    {
        public string file { get; }
        public string relative_path { get; }
        /// <summary>Read at once: the caller deletes the extracted files before it sends them.</summary>
        public byte[] data { get; }

        public UpgradeBrokerCommandItem(string file, string root)
        {
            this.file = file;
            data = File.ReadAllBytes(file);
            string fullRoot = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullFile = Path.GetFullPath(file);
            relative_path = (fullFile.StartsWith(fullRoot, StringComparison.OrdinalIgnoreCase) ? fullFile.Substring(fullRoot.Length) : Path.GetFileName(fullFile))
                .Replace(Path.DirectorySeparatorChar, '/').Replace('\\', '/');
        }
    }
}
