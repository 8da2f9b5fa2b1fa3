/*
 * Turns order-return view models into grid rows. CreateList wraps each model and calls Bind, which
 * copies the model's fields onto the Header-tagged columns and fills the base class's Check,
 * Exported, Index and Document members.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using App.Erp.Sync;
using Broker.BrokerTypes;
using SubSync2.BLL.Model.OrderReturn;
using SubSync2.Bindings;

namespace SubSync2;

public class Binding_OrderReturnListItem : Binding_CustomDataTableBase, IOrderListRow
{
    [Header("ID Zwrotu", 0, true)]
    public object Id { get; set; }
    [Header("Numer Zwrotu", 0, false)]
    public string OrderReturnNumber { get; set; }
    [Header("ID Zamówienia", 0, true)]
    public object OrderID { get; set; }
    [Header("Kontrahent", 0, true)]
    public string Customer { get; set; }
    [Header("Wartość", 4, true)]
    public Money Total { get; set; }
    [Header("Data", 0, true)]
    public TimeSpanToString Date { get; set; }
    [Header("Status", 0, true)]
    public string Status { get; set; }
    [Browsable(false)]
    public OrderReturnListItemVm OrderReturn { get; set; }

    internal static List<Binding_OrderReturnListItem> CreateList(OrderReturnListItemVm[] returns)
    {
        var ret = new List<Binding_OrderReturnListItem>();

        foreach (var r in returns)
        {
            var item = new Binding_OrderReturnListItem { OrderReturn = r, };
            item.Bind();
            ret.Add(item);
        }

        return ret;
    }

    internal void Bind(OrderReturnListItemVm? ret = null)
    {
        // With an argument, Bind replaces the stored model. Without one it re-reads OrderReturn,
        // so that must already be set.
        if (ret is not null)
            OrderReturn = ret;
        else
            ret = OrderReturn;

        // Returns already imported start unchecked with the cart_ok icon; the others start checked
        // with a blank icon.
        Check = !ret.imported;
        Exported = ret.imported ? Properties.Resources.cart_ok : Properties.Resources.clear_blank;
        OrderID = ret.order_id;
        Id = ret.return_id;
        Customer = ret.customer_name;
        OrderReturnNumber = ret.OrderReturnNumber;
        Total = new Money(ret.total, ret.currency);
        Date = new TimeSpanToString(ret.date);
        // Status stays null when the model has no status object.
        Status = ret.Status?.name;
        Index = ret.ToString().ToLower();
        Document = ret.document;
    }
}
