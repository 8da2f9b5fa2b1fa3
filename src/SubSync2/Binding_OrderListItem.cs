/*
 * Wraps an OrderListItem as a bindable grid row, copying its fields into display properties that
 * each carry a Header attribute. CreateItems builds one row per source order and fills it.
 * FillFromOrder can also refresh an existing row, optionally switching it to a new source order.
 * Check, Exported, Index and Document, which this class does not declare, are set from the order:
 * an order not yet imported starts checked, and an imported one is marked IMPORT.
 */
using App.Erp.Sync;
using Broker.BrokerTypes;
using SOLVONIX.Helpers;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using SubSync2.Bindings;

namespace SubSync2
{
    public class Binding_OrderListItem : Binding_CustomDataTableBase, IOrderListRow
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private object id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string customer;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Money total;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TimeSpanToString date;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string notes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private OrderListItem order;

        [Header("ID Zamówienia", 0, true)]
        public object Id
        {
            get { return id; }
            set { id = value; }
        }

        [Header("Kontrahent", 0, true)]
        public string Customer
        {
            get { return customer; }
            set { customer = value; }
        }

        [Header("Wartość", 0, true)]
        public Money Total
        {
            get { return total; }
            set { total = value; }
        }

        [Header("Data", 0, true)]
        public TimeSpanToString Date
        {
            get { return date; }
            set { date = value; }
        }

        [Header("Notatka", 0, true)]
        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }

        [Header("Status", 0, true)]
        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// Keeps the source object from appearing as a column.
        /// </summary>
        [Browsable(false)]
        public OrderListItem Order
        {
            get { return order; }
            set { order = value; }
        }

        internal static List<Binding_OrderListItem> CreateItems(List<OrderListItem> list)
        {
            var binding = new List<Binding_OrderListItem>();

            foreach (var a in list)
            {
                // Order must be set first, because FillFromOrder with no argument reads from it.
                var n = new Binding_OrderListItem { Order = a };
                n.FillFromOrder();
                binding.Add(n);
            }
            
            return binding;
        }

        /// <summary>
        /// With an argument, the row switches to that order before filling. Without one, it refills
        /// from the current Order, which must not be null, since its fields are read directly.
        /// </summary>
        internal void FillFromOrder(OrderListItem orderToUpdate = null)
        {
            if (orderToUpdate != null)
                Order = orderToUpdate;
            else
                orderToUpdate = Order;

            Check = !orderToUpdate.imported;
            Exported = orderToUpdate.imported ? "IMPORT" : "";
            // Holds the formatted order number, not a numeric id.
            Id = orderToUpdate.orderNumberFormatted;
            Customer = orderToUpdate.customer_name;
            // Pairs the amount with its currency for display.
            Total = new Money(orderToUpdate.total, orderToUpdate.currency);
            Date = new TimeSpanToString(orderToUpdate.date);
            Notes = orderToUpdate.notes;
            // Status stays null when the order has no status object.
            Status = orderToUpdate.Status?.name;
            // Lowercased text of the order's ToString.
            Index = orderToUpdate.ToString().ToLower();
            Document = orderToUpdate.document;
        }
    }
}
