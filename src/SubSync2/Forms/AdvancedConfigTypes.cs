using System;

namespace LorbeTor
{
    /// <summary>
    /// The advanced settings list; a program declares its entries with ConfigItem.
    /// </summary>
    public class AdvancedConfigForm
    {
        /// <summary>
        /// One advanced setting: its key, its help text and the kind of value it takes (the
        /// program's own value-type enum).
        /// </summary>
        public class ConfigItem
        {
            public string Name { get; }
            public string Description { get; }
            public Enum Type { get; }

            public ConfigItem(string Name, string Description, Enum Type)
            {
                this.Name = Name;
                this.Description = Description;
                this.Type = Type;
            }
        }
    }
}

namespace SubSync2.Forms
{
    /// <summary>
    /// The plugin hook of the stock price list report: the plugin method that supplies the
    /// report's advanced settings.
    /// </summary>
    internal static class StockPriceListReport
    {
        public const string AdvancedConfigItemsFactoryMethodName = "AdvancedConfigItemsFactory";
    }

    /// <summary>
    /// How an order's number is shown: the shop's full number, its sub id or its id, as
    /// Order.GetFormattedNumber picks them.
    /// </summary>
    public static class OrderNumberFormatted
    {
        public enum Format
        {
            FullOrderNumber,
            SubId,
            Id
        }
    }
}
