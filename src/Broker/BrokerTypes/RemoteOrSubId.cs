using System;
using System.Collections.Specialized;

namespace Broker.BrokerTypes
{
    /// <summary>
    /// Identifies an order or a return on the shop side: by the shop's numeric id (remote_id), or,
    /// where the shop has none, by its text id (sub_id). Compares by value, so it can key a
    /// dictionary, and orders by remote_id, then sub_id, so Max gives the paging cursor.
    /// </summary>
    public class RemoteOrSubId : IEquatable<RemoteOrSubId>, IComparable<RemoteOrSubId>, IComparable
    {
        public long remote_id { get; set; }
        public string sub_id { get; set; }

        public RemoteOrSubId()
        {
        }

        public RemoteOrSubId(long remote_id)
        {
            this.remote_id = remote_id;
        }

        public RemoteOrSubId(string sub_id)
        {
            this.sub_id = sub_id;
        }

        /// <summary>
        /// A query row of (remote id, sub id). A non-empty sub id wins; otherwise the first column
        /// is the remote id.
        /// </summary>
        public static RemoteOrSubId Parsuj(OrderedDictionary row)
        {
            object sub = row.Count > 1 ? row[1] : null;
            if (sub != null && !(sub is DBNull) && !string.IsNullOrEmpty(sub.ToString()))
            {
                return new RemoteOrSubId(sub.ToString());
            }
            return new RemoteOrSubId(Convert.ToInt64(row[0]));
        }

        public static implicit operator RemoteOrSubId(long remote_id)
        {
            return new RemoteOrSubId(remote_id);
        }

        public static implicit operator RemoteOrSubId(string sub_id)
        {
            return sub_id == null ? null : new RemoteOrSubId(sub_id);
        }

        public static explicit operator long(RemoteOrSubId id)
        {
            return id.remote_id;
        }

        /// <summary>
        /// The sub id when there is one, else the remote id.
        /// </summary>
        public override string ToString()
        {
            return sub_id ?? remote_id.ToString();
        }

        public bool Equals(RemoteOrSubId other)
        {
            return other is not null && remote_id == other.remote_id && string.Equals(sub_id, other.sub_id, StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as RemoteOrSubId);
        }

        public override int GetHashCode()
        {
            return remote_id.GetHashCode() * 397 ^ (sub_id?.GetHashCode() ?? 0);
        }

        public int CompareTo(RemoteOrSubId other)
        {
            if (other is null)
                return 1;
            int result = remote_id.CompareTo(other.remote_id);
            return result != 0 ? result : string.CompareOrdinal(sub_id, other.sub_id);
        }

        int IComparable.CompareTo(object obj)
        {
            return CompareTo(obj as RemoteOrSubId);
        }

        public static bool operator ==(RemoteOrSubId a, RemoteOrSubId b)
        {
            return a is null ? b is null : a.Equals(b);
        }

        public static bool operator !=(RemoteOrSubId a, RemoteOrSubId b)
        {
            return !(a == b);
        }
    }
}
