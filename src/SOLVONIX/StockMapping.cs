/*
 * Holds a list of stock mapping items and can rebuild one from a single string by splitting it
 * into item strings and parsing each with StockMappingItem.
 */
namespace SOLVONIX
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using App.Resources2;

    public class StockMapping
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<StockMappingItem> items;
        private const string ItemSeparator = "||";

        public StockMapping()
        {
            // Starting with an empty list lets callers add items right away, as the deserializer
            // does.
            Items = new List<StockMappingItem>();
        }

        [Obsolete]
        public static StockMapping _DeserializeFromString(string text)
        {
            var mapping = new StockMapping();
            try
            {
                // The delimiter comes from the string table; empty pieces are dropped, so text
                // with no items yields an empty mapping.
                string[] parts = text.Split(new string[] { StringTable.LoadString2633() }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string item in parts)
                {
                    mapping.Items.Add(StockMappingItem.DeserializeFromString(item));
                }
            }
            catch (Exception exception)
            {
                // Any failure, including null text or one bad item, is wrapped with the cause as
                // inner exception, so no partly filled mapping is returned.
                throw new ArgumentOutOfRangeException(StringTable.LoadString2634(), exception);
            }

            return mapping;
        }

        public List<StockMappingItem> Items
        {
            get
            {
                return items;
            }
            set
            {
                items = value;
            }
        }
    }
}
