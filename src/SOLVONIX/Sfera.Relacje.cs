using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Broker.BrokerTypes;
using LorbeTor;

namespace SOLVONIX
{
    public abstract partial class Sfera
    {
        /// <summary>
        /// The result the shop is told for an order whose relation was written locally.
        /// </summary>
        public static CommandResult GetRelationCommandResult(OrderImportFlag flag)
        {
            return new CommandResult { id = flag.order_id, success = true, message = "Zamówienie oznaczone jako zaimportowane" };
        }

        /// <summary>
        /// What the ERP holds about an order: its documents and the feedback flags of its relation.
        /// An order with no relation gives empty details.
        /// </summary>
        public static Task<OrderInformationsControl.OrderDetails> GetOrderDetailsAsync(Sfera sfera, string id, string sub_id, CancellationToken cancellationToken)
        {
            return Task.Run(() =>
            {
                var details = new OrderInformationsControl.OrderDetails();
                OrderRelation relation;
                using (var sqlSrv = new SqlSrv())
                    relation = OrderRelation.GetByOrderListItem(sqlSrv, new OrderListItem { id = id, sub_id = sub_id });
                cancellationToken.ThrowIfCancellationRequested();
                if (relation == null)
                    return details;

                void Add(string type, int? documentId, string number)
                {
                    if (!string.IsNullOrEmpty(number))
                        details.RelatedDocuments.Add(new OrderInformationsControl.OrderDetails.RelatedDocument { document_type = type, document_id = documentId ?? 0, document_number = number });
                }
                Add("ZK", relation.ZK_Id, relation.ZK_Numer);
                Add("DS", relation.DS_Id, relation.DS_Numer);
                Add("WZ", relation.WZ_Id, relation.WZ_Numer);

                bool? Flag(string column) => relation[column] == null ? (bool?)null : Convert.ToBoolean(relation[column]);
                details.KSeF_ID = relation.ksef_id;
                details.ImportedDate = relation[nameof(details.ImportedDate)] == null ? (DateTime?)null : Convert.ToDateTime(relation[nameof(details.ImportedDate)]);
                details.status_uploaded = Flag(nameof(details.status_uploaded));
                details.document_uploaded = Flag(nameof(details.document_uploaded));
                details.email_sent_processed = Flag(nameof(details.email_sent_processed));
                details.commitment_status = Flag(nameof(details.commitment_status));
                details.document_type = relation[nameof(details.document_type)]?.ToString();
                return details;
            }, cancellationToken);
        }
    }
}
