using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.SqlClient;
using System.Linq;
using App.Resources2;
using Broker.BrokerTypes;

namespace SOLVONIX
{
    public enum SfGIDType { Order = 960 }

    /// <summary>
    /// One order of the shop with the ERP documents made from it (order ZK, sales document DS,
    /// issue WZ), read as a row of the relations query. The relations themselves sit in
    /// sfr_relations, one row per document type.
    /// </summary>
    public class OrderRelation
    {
        public enum SfrRelationType { ss_order, ss_order2, ss_dt, ss_dn }

        public enum ToStringFormat { Short, Long }

        public class Condition
        {
            public enum ConditionTypes { Equals, IsNull, IsNotNull }

            public string Column { get; }
            public ConditionTypes Type { get; }
            public object Value { get; }

            public Condition(string column, ConditionTypes type, object value = null)
            {
                Column = column;
                Type = type;
                Value = value;
            }

            /// <summary>The condition's text; an Equals condition compares with the given parameter.</summary>
            internal string ToSql(string parameter)
            {
                string column = "[" + Column.Replace("]", "]]") + "]";
                switch (Type)
                {
                    case ConditionTypes.IsNull: return column + " IS NULL";
                    case ConditionTypes.IsNotNull: return column + " IS NOT NULL";
                    default: return column + " = " + parameter;
                }
            }
        }

        private readonly OrderedDictionary row;

        private OrderRelation(OrderedDictionary row)
        {
            this.row = row;
        }

        public object this[string column] => row.Contains(column) && !SqlSrv.IsNull(row[column]) ? row[column] : null;

        public IEnumerable<string> ColumnsNames() => row.Keys.Cast<string>();

        public int id => Convert.ToInt32(this[nameof(id)] ?? 0);
        /// <summary>The ERP document that stands for the order locally.</summary>
        public int local_id => Convert.ToInt32(this[nameof(local_id)] ?? 0);
        public string ksef_id => this[nameof(ksef_id)]?.ToString();
        public long remote_id => Convert.ToInt64(this[nameof(remote_id)] ?? 0L);
        public string sub_id => this[nameof(sub_id)]?.ToString();
        public string status => this[nameof(status)]?.ToString() ?? string.Empty;
        public SfGIDType GIDType => (SfGIDType)Convert.ToInt32(this[nameof(GIDType)] ?? 0);
        public int Order_GIDNumer => Convert.ToInt32(this[nameof(Order_GIDNumer)] ?? 0);
        public int? ZK_Id => IntOrNull(nameof(ZK_Id));
        public string ZK_Numer => this[nameof(ZK_Numer)]?.ToString();
        public int? DS_Id => IntOrNull(nameof(DS_Id));
        public string DS_Numer => this[nameof(DS_Numer)]?.ToString();
        public int? WZ_Id => IntOrNull(nameof(WZ_Id));
        public string WZ_Numer => this[nameof(WZ_Numer)]?.ToString();

        private int? IntOrNull(string column)
        {
            object value = this[column];
            return value == null ? (int?)null : Convert.ToInt32(value);
        }

        /// <summary>
        /// The relations query is hidden like the program's other SQL; conditions are ANDed after it
        /// and limit &lt;= 0 means no limit.
        /// </summary>
        public static IEnumerable<OrderRelation> GetMany(SqlSrv sqlSrv, IEnumerable<Condition> conditions, int limit = -1)
        {
            string query = RelationsQuery;
            var list = (conditions ?? Enumerable.Empty<Condition>()).ToList();
            var where = list.Select((c, i) => c.ToSql("@p" + i)).ToList();
            if (where.Any())
                query = $"SELECT {(limit > 0 ? "TOP " + limit + " " : "")}* FROM ({query}) r WHERE " + string.Join(" AND ", where);
            else if (limit > 0)
                query = $"SELECT TOP {limit} * FROM ({query}) r";
            return sqlSrv.Query(query, false, list.Select((c, i) => new SqlParameter("@p" + i, c.Value ?? DBNull.Value)).ToArray()).Select(r => new OrderRelation(r)).ToList();
        }

        public static IEnumerable<OrderRelation> GetByOrderListItems(SqlSrv sqlSrv, IEnumerable<OrderListItem> orders)
        {
            var ids = orders?.Select(o => long.Parse(o.id)).Distinct().ToList() ?? new List<long>();
            if (!ids.Any())
                return new List<OrderRelation>();
            var relations = new List<OrderRelation>();
            for (int page = 0; page < Helper.GetPagesCount(ids.Count, 500); page++)
            {
                var pageIds = ids.Skip(page * 500).Take(500).ToList();
                string list = string.Join(",", pageIds.Select((id, i) => "@id" + i));
                relations.AddRange(sqlSrv.Query($"SELECT * FROM ({RelationsQuery}) r WHERE [{nameof(remote_id)}] IN ({list})", false, pageIds.Select((id, i) => new SqlParameter("@id" + i, id)).ToArray()).Select(r => new OrderRelation(r)));
            }
            // An order split into sub-orders keeps its relations apart by sub_id.
            return relations.Where(r => orders.Any(o => long.Parse(o.id) == r.remote_id && (string.IsNullOrEmpty(o.sub_id) || string.IsNullOrEmpty(r.sub_id) || o.sub_id == r.sub_id))).ToList();
        }

        public static OrderRelation GetByOrderListItem(SqlSrv sqlSrv, OrderListItem order)
        {
            return GetByOrderListItems(sqlSrv, new[] { order }).FirstOrDefault();
        }

        /// <summary>
        /// Removes the relations of this order to its documents, so the order can be imported again.
        /// </summary>
        public void Delete(SqlSrv sqlSrv)
        {
            sqlSrv.Execute($"DELETE FROM {Sfera.GetDbSchema()}.sfr_relations WHERE sfr_remote_id = @remote_id AND type IN ('{SfrRelationType.ss_order}','{SfrRelationType.ss_order2}','{SfrRelationType.ss_dt}','{SfrRelationType.ss_dn}')", new SqlParameter("@remote_id", remote_id));
        }

        public string ToString(ToStringFormat format)
        {
            string number = DS_Numer ?? ZK_Numer ?? WZ_Numer ?? string.Empty;
            return format == ToStringFormat.Short ? number : $"{remote_id}{(string.IsNullOrEmpty(sub_id) ? "" : "/" + sub_id)}: {number}";
        }

        public override string ToString() => ToString(ToStringFormat.Long);

        private static string RelationsQuery => StringTable.Cache[9420] ?? StringTable.DecodeAndCache(9420, 0, 0);
    }
}
