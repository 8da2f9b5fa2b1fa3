using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using App.Resources2;
using Broker.BrokerTypes;
using SubSync2.BLL.Model.OrderReturn;

namespace SOLVONIX
{
    public abstract partial class Sfera
    {
        /// <summary>
        /// The name the change-tracker objects start with; ChangesTrackerSuffix ends them.
        /// </summary>
        public static string ChangesTrackerPrefix => StringTable.Cache[9431] ?? StringTable.DecodeAndCache(9431, 0, 0);

        /// <summary>
        /// Reads the id and full name of a return's correction document from a row of the return
        /// lookup queries (hidden like them).
        /// </summary>
        protected Func<OrderedDictionary, DocumentHeaderDto> DocumentHeaderSelector()
        {
            string idColumn = StringTable.Cache[9432] ?? StringTable.DecodeAndCache(9432, 0, 0);
            string nameColumn = StringTable.Cache[9433] ?? StringTable.DecodeAndCache(9433, 0, 0);
            return row => new DocumentHeaderDto(Convert.ToInt64(row[idColumn]), Convert.ToString(row[nameColumn]));
        }
    }

    /// <summary>
    /// The shop's order types the import tells apart.
    /// </summary>
    internal enum OrderTypes { ZM }

    /// <summary>
    /// Builds the LIKE condition that finds a sub id in the stored order keys.
    /// </summary>
    internal static class EzKod
    {
        internal static string Likee(string subId)
        {
            string escaped = SqlSrv.Escape(subId ?? string.Empty).Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]");
            return string.Format(StringTable.Cache[9434] ?? StringTable.DecodeAndCache(9434, 0, 0), escaped);
        }
    }

    /// <summary>
    /// Turns rows of the dictionary queries (aliased Id, Name) and of the relation queries into
    /// the program's pairs and flags.
    /// </summary>
    internal static class SferaMapper
    {
        private static object Get(OrderedDictionary row, string column)
        {
            foreach (System.Collections.DictionaryEntry entry in row)
                if (string.Equals(entry.Key as string, column, StringComparison.OrdinalIgnoreCase))
                    return SqlSrv.IsNull(entry.Value) ? null : entry.Value;
            return null;
        }

        internal static IdNamePair MapOrderedDictionaryToIdNamePair(OrderedDictionary row) =>
            new IdNamePair { id = Convert.ToString(Get(row, "Id")), name = Convert.ToString(Get(row, "Name")) };

        internal static IdValuePair MapOrderedDictionaryToIdValuePair(OrderedDictionary row) =>
            new IdValuePair(Convert.ToInt32(Get(row, "Id")), Convert.ToString(Get(row, "Name")));

        internal static string MapOrderedDictionaryToIdName(OrderedDictionary row) => Convert.ToString(Get(row, "Name"));

        /// <summary>
        /// A row of BRK_TB_OrderRelation: the order's external id is its remote id.
        /// </summary>
        internal static OrderImportFlag MapOrderRelationToOrderImportFlag(OrderedDictionary row) => ToFlag(Convert.ToString(Get(row, "ExternalId")));

        /// <summary>
        /// A row of the imported-orders query: the first column is the order's remote id.
        /// </summary>
        internal static OrderImportFlag MapOrderToOrderImportFlag(OrderedDictionary row) => ToFlag(Convert.ToString(SqlSrv.IsNull(row[0]) ? null : row[0]));

        private static OrderImportFlag ToFlag(string remoteId) => new OrderImportFlag
        {
            RemoteId = remoteId,
            order_id = long.TryParse(remoteId, out long id) ? id : 0
        };
    }

    /// <summary>
    /// The errors a business object of the ERP reports after a failed save or delete.
    /// </summary>
    internal static class ObjectErrors
    {
        internal static string GetErrors(InsERT.Mox.ObiektyBiznesowe.IObiektBiznesowy obiekt) => obiekt?.A() ?? string.Empty;
    }

    /// <summary>
    /// Tells whether a relation row carries the ZPZP (order-from-customer document) columns.
    /// </summary>
    internal static class AffiliatedColumns
    {
        internal static bool ZPZPIN(IEnumerable<string> columns) => columns.Any(c => c.StartsWith("ZPZP_", StringComparison.OrdinalIgnoreCase));
    }

    internal static class DictionaryExtensions
    {
        /// <summary>
        /// Adds the pair unless the key is there already (net48's Dictionary has no TryAdd).
        /// </summary>
        internal static bool TryAdd<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            if (dictionary.ContainsKey(key))
                return false;
            dictionary.Add(key, value);
            return true;
        }
    }
}

namespace SOLVONIX
{
    /// <summary>
    /// Category relations of a distinguisher are stored with local ids from this number up; the
    /// ids below it belong to the relations without one (hidden like the program's other SQL).
    /// </summary>
    internal static class RTTools
    {
        internal static class ODKategoria
        {
            internal static string CategoryMultiplier => App.Resources2.StringTable.Cache[9498] ?? App.Resources2.StringTable.DecodeAndCache(9498, 0, 0);
        }
    }
}
