/*
 * Holds the data for sending one order return's PDF to a store. The two-argument constructor fills
 * the return and document fields and leaves OrderId and PdfPath for callers to set.
 */
using Broker.BrokerTypes;
using System.Collections.Generic;

namespace SubSync2.BLL.Model.OrderReturn
{
    public class SendOrderRetrunPdfToStoreDto
    {
        public SendOrderRetrunPdfToStoreDto()
        {
        }

        /// <summary>
        /// The return and its imported document; a correction document's header, when given, names
        /// the document instead.
        /// </summary>
        public SendOrderRetrunPdfToStoreDto(KeyValuePair<RemoteOrSubId, DocumentHeaderDto> orderReturnDocument, DocumentHeaderDto orderReturnCorrectionDocumentHeaderDto)
        {
            // A non-null correction header overrides the imported document: correction Id 7 beats
            // original Id 5 for both Id and Name, and if both are null the next reads throw.
            var document = orderReturnCorrectionDocumentHeaderDto ?? orderReturnDocument.Value;
            OrderReturnId = orderReturnDocument.Key;
            DocumentId = document.Id;
            DocumentName = document.Name;
        }

        public RemoteOrSubId OrderReturnId { get; set; }
        public RemoteOrSubId OrderId { get; set; }
        public string DocumentName { get; set; }
        public long DocumentId { get; set; }
        public string PdfPath { get; set; }
    }
}
