using Broker.BrokerTypes;

namespace SubSync2.BLL.Model.OrderReturn
{
    /// <summary>
    /// Carries one order return's generated PDF and the order and document it belongs to, for
    /// sending to the shop.
    /// </summary>
    public class SendOrderRetrunPdfToStoreDto
    {
        public RemoteOrSubId OrderReturnId { get; set; }
        public RemoteOrSubId OrderId { get; set; }
        public string DocumentName { get; set; }
        public long DocumentId { get; set; }
        public string PdfPath { get; set; }
    }
}
