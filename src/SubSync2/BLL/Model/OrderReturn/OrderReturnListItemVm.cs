/*
 * Declares a document header record and an order-return list-item view model. Map copies the
 * listed fields from a broker list item and adds an internal document id, which it leaves null.
 */
using Broker.BrokerTypes;

namespace SubSync2.BLL.Model.OrderReturn;

public record DocumentHeaderDto(long Id, string Name);

public class OrderReturnListItemVm : OrderReturnListItem
{
    /// <summary>
    /// Map leaves this null, so callers must set it before SendOrderReturnPdfToShopByListItem,
    /// which reads .Value and throws while it is null.
    /// </summary>
    internal long? DocumentId { get; set; }

    public static OrderReturnListItemVm Map(OrderReturnListItem x)
    {
        return new OrderReturnListItemVm()
        {
            currency = x.currency,
            customer_name = x.customer_name,
            date = x.date,
            document = x.document,
            DocumentId = null,
            imported = x.imported,
            total_currency = x.total_currency,
            local_id = x.local_id,
            OrderReturnNumber = x.OrderReturnNumber,
            order_id = x.order_id,
            return_id = x.return_id,
            Status = x.Status,
            total = x.total,
            _date = x._date
        };
    }
}
