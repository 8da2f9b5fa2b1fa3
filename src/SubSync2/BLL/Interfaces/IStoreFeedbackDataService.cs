using SubSync2.BLL.Model.Command;
using SubSync2.BLL.Model.OrderReturn;

namespace SubSync2.BLL.Interfaces
{
    public interface IStoreFeedbackDataService
    {
        /// <summary>
        /// Collects pending return PDFs through the given source, sends them to the shop and
        /// reports each outcome in the command.
        /// </summary>
        ServiceCommand SendOrderReturnPdfToShop(ISferaOrderReturns sfera);
        /// <summary>
        /// Send selected order return pdfs to storefeedback
        /// </summary>
        /// <param name="ids">List of selected order return ids</param>
        ServiceCommand SendOrderReturnPdfToShopByListItem(OrderReturnListItemVm[] ids, ISferaOrderReturns sfera);
    }
}
