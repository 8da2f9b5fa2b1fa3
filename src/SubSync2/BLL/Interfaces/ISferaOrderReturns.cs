/*
 * Declares order-return operations: fetching data for sending return PDFs to a store, marking
 * returns as uploaded, GenerujPdfZwrotu for one id, GenerujPdfZwrotow returning strings keyed by
 * id, and asynchronously filtering document ids with cancellation.
 */
using Broker.BrokerTypes;
using SubSync2.BLL.Model.OrderReturn;
using System.Threading;
using System.Threading.Tasks;

namespace SubSync2.BLL.Interfaces
{
    public interface ISferaOrderReturns
    {
        SendOrderRetrunPdfToStoreDto[] GetDataForSendOrderReturnPdfToStore();
        void MarkOrderReturnPdfAsUploadedToStore(RemoteOrSubId[] orderReturnsIds);
        string GenerujPdfZwrotu(RemoteOrSubId orderReturnId);
        System.Collections.Generic.Dictionary<RemoteOrSubId, string> GenerujPdfZwrotow(RemoteOrSubId[] orderReturnIds);
        Task<long[]> FilterDocumentIdsByKsefRealizationAsync(long[] documentIds, CancellationToken cancellationToken = default);
    }
}
