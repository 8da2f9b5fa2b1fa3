using SOLVONIX;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SubSync2.Helpers
{
    /// <summary>
    /// Checks an order kept on a local document against the load flags the shop gives the
    /// selected transporters' orders.
    /// </summary>
    public class SubboxHelper
    {
        /// <summary>
        /// The shop's load state of one order waiting for a transporter.
        /// </summary>
        public class LoadFlags
        {
            public long order_id { get; set; }
            public string sub_id { get; set; }
            public string status { get; set; }
        }

        /// <summary>
        /// Throws when the order of the relation has no load flag, that is when the shop no longer
        /// has it waiting for a transporter.
        /// </summary>
        public void ValidateOrderFlags(OrderRelation relation, List<LoadFlags> loadFlags)
        {
            bool found = loadFlags.Any(m => string.IsNullOrEmpty(relation.sub_id)
                ? m.order_id == relation.remote_id
                : string.Compare(m.sub_id, relation.sub_id, ignoreCase: true) == 0);
            if (!found)
            {
                throw new Exception($"Brak flag załadunku dla zamówienia {relation}.");
            }
        }
    }
}
