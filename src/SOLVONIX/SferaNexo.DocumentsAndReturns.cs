/*
 * Reads sales documents from the SQL database and turns them into order objects, lists documents
 * that match a filter, opens a document by its number, reports which order returns were already
 * imported, and records an order return as a sales correction document. GetDocumentAsOrder runs a
 * header query and then a positions query for the same id, chooses the payment and shipping
 * parties by priority, and may pass the finished order to a runtime extension. DodajZwrot finds
 * the source document and any earlier corrections, rewrites product symbols, builds return lines,
 * creates and fills the correction, and saves it together with a link to the return id. Queries
 * are built by joining resource strings with ids or escaped text.
 */
using Broker.BrokerTypes;
using SubSync2;
using SubSync2.BLL.Model.OrderReturn;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Runtime;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Mox.Core;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Moria.Dokumenty.Logistyka;
using SubSync2.Types.Returns;
using Broker;
using System.Reflection;
using Newtonsoft.Json;
using App.Erp.Sync;
using App.Resources2;

namespace SOLVONIX
{
    public partial class SferaNexo : Sfera
    {
        /// <summary>
        /// Needs exactly one header row for dok_id, then adds one position per row of the second
        /// query. Database nulls become the defaults given to SqlSrv.Coalesce.
        /// </summary>
        public override Order GetDocumentAsOrder(long dok_id)
        {
            var order = new Order();
            // dok_id is a long, so only digits are appended to the query text.
            var q = StringTable.ResourceString6206() + dok_id.ToString();
            var rows = sqlSrv.Query(q);

            if (rows.Count == 0)
            {
                throw new Exception(StringTable.ResourceString6207() + dok_id);
            }

            if (rows.Count > 1)
            {
                throw new Exception(StringTable.ResourceString5977() + dok_id + StringTable.ResourceString6208());
            }

            var row = rows.First();

            order.id               = dok_id;
            order.full_order_number = SqlSrv.Coalesce<string>(row[StringTable.ResourceString6134()], StringTable.TextItem21());
            order.date             = SqlSrv.Coalesce(row[StringTable.ResourceString6209()], DateTime.MinValue);
            order.currency         = SqlSrv.Coalesce<string>(row[StringTable.ResourceString6210()], StringTable.CachedString5540());
            order.total            = SqlSrv.Coalesce(row[StringTable.ResourceString6211()], 0.0M);
            // payment_amount is the total column minus a second column, so 100.00 and 30.00 give
            // 70.00. Both columns fall back to zero when null.
            order.payment_amount   = SqlSrv.Coalesce(row[StringTable.ResourceString6211()], 0.0M) - SqlSrv.Coalesce(row[StringTable.ResourceString6212()], 0.0M);
            order.notes            = SqlSrv.Coalesce<string>(row[StringTable.Notes()], StringTable.TextItem21());          
            order.payment_method   = SqlSrv.Coalesce<string>(row[StringTable.ResourceString6213()], StringTable.TextItem21());
            order.tracking_number  = SqlSrv.Coalesce<string>(row[StringTable.ResourceString6148()], StringTable.TextItem21());

            var buyer_vat_no = SqlSrv.Coalesce<string>(row[StringTable.BuyerTaxIdNoPrefix()], StringTable.TextItem21());
            var seller_vat_no = SqlSrv.Coalesce<string>(row[StringTable.ResourceString6214()], StringTable.TextItem21());

            // want_invoice is true only when the buyer or seller VAT field exactly equals one of
            // these five marker values. Any other value, including a real tax number, leaves it
            // false.
            var wantInvoiceTags = new string[] { StringTable.WantInvoiceOrder(), StringTable.ResourceString6215(), StringTable.WantInvoiceClientNo(), StringTable.CachedString5476(), StringTable.CachedString5475() };

            order.want_invoice = wantInvoiceTags.Contains(buyer_vat_no) || wantInvoiceTags.Contains(seller_vat_no);

            // The same header row is read four times, once for each column prefix. A result can be
            // null or empty, and the checks below handle both.
            var buyer = LoadCustomer(StringTable.ResourceString6216(), row);
            var shippingRecipient = LoadCustomer(StringTable.ResourceString6217(), row);
            var payer = LoadCustomer(StringTable.ResourceString6218(), row);
            var forwarder = LoadCustomer(StringTable.CachedString5554(), row);

            // The payer is the payment party unless the buyer is present and not empty, in which
            // case the buyer replaces it.
            order.CustomerPayment = payer;

            if (buyer != null && !buyer.IsEmpty())
            {
                order.CustomerPayment = buyer;
            }

            // A forwarder that has an address, city and postcode but no name takes the payment
            // party's name. This runs before the IsEmpty check below, so a forwarder named this
            // way can still become the shipping party.
            if (forwarder != null && !string.IsNullOrWhiteSpace(forwarder.address) && !string.IsNullOrWhiteSpace(forwarder.city) && !string.IsNullOrWhiteSpace(forwarder.postcode) && string.IsNullOrWhiteSpace(forwarder.name))
            {
                forwarder.name = order.CustomerPayment.name;
            }

            // Shipping priority, where the last match wins: the payment party, then a non-empty
            // shipping recipient, then a non-empty forwarder.
            order.CustomerShipping = order.CustomerPayment;

            if (shippingRecipient != null && !shippingRecipient.IsEmpty())
            {
                order.CustomerShipping = shippingRecipient;
            }
            
            if (forwarder != null && !forwarder.IsEmpty())
            {
                order.CustomerShipping = forwarder;
            }

            // The document type text comes from the program prefix setting. The tablet prefix
            // replaces it with a fixed value.
            string documentType = StringTable.ResourceString6219() + Settings.GetPrefixValue(StringTable.ProgramName()) + StringTable.TextItem8();

            if (Settings.GetPrefixValue(StringTable.ProgramName()) == StringTable.TabletPrefixName())
            {
                documentType = StringTable.ResourceString6220();
            }


            var q2 = StringTable.ResourceString6221() + documentType
                   + StringTable.ResourceString6222()
                   + StringTable.ResourceString6223()
                   + StringTable.ResourceString6224()
                   + StringTable.ResourceString6225()
                   + StringTable.ResourceString6226()
                   + dok_id
                   + StringTable.PositionsQueryEnd();

            var positions = sqlSrv.Query(q2);
            
            order.Positions = new List<OrderPosition>();


            foreach (var pos in positions)
            {
                var position = new OrderPosition();

                // Every row starts as a Product. Only positions returned by the delivery cost
                // lookup below are changed to Shipping.
                position.type  = OrderPosition.PositionType.Product;

                position.symbol = SqlSrv.Coalesce<string>(pos[StringTable.ProductCode()], StringTable.TextItem21());
                position.name   = SqlSrv.Coalesce<string>(pos[StringTable.ProductName()], StringTable.TextItem21());
                position.notes  = SqlSrv.Coalesce<string>(pos[StringTable.PositionNotes()], StringTable.TextItem21());

                // When the flag column equals 1, the notes come from another column. Otherwise,
                // under the tablet prefix, the symbol is replaced by a separate lookup on the
                // product id.
                if (Convert.ToInt32(pos[StringTable.ResourceString6227()]) == 1)
                {
                    position.notes = SqlSrv.Coalesce<string>(pos[StringTable.ResourceString6228()], StringTable.TextItem21());
                }
                else if (Settings.GetPrefixValue(StringTable.ProgramName()) == StringTable.TabletPrefixName())
                {
                    var prodId = Convert.ToInt32(pos[StringTable.ResourceString6233()]);

                    position.symbol = sqlSrv.GetValue<string>(StringTable.ResourceString6229() +
                                                              StringTable.ResourceString6230() +
                                                              StringTable.ResourceString6231() +
                                                              StringTable.ResourceString6232() + prodId);
                }

                position.quantity = SqlSrv.Coalesce(pos[StringTable.ResourceString6234()], 0.0M);

                // When the package quantity setting is on, the package quantity column replaces
                // the plain quantity.
                if (Settings.GetBool(StringTable.UsePackageQuantity()))
                {
                    position.quantity = SqlSrv.Coalesce(pos[StringTable.PackageQuantity()], 0.0M);
                }

                position.Price = new Price();

                // The columns hold line totals, so unit prices are the totals divided by the
                // quantity and rounded to two places. For example, 25.00 net over 3 units gives
                // 8.33. A zero quantity skips the division, and the prices keep their defaults.
                if (position.quantity != 0.0M)
                {
                    position.Price.price_net     = Math.Round(SqlSrv.Coalesce(pos[StringTable.ResourceString6235()], 0.0M) / position.quantity, 2);
                    position.Price.price_gross   = Math.Round(SqlSrv.Coalesce(pos[StringTable.ResourceString6236()], 0.0M) / position.quantity, 2);
                }

                position.Price.vat_rate = SqlSrv.Coalesce(pos[StringTable.ResourceString6237()], 0.0M).Normalize();
                                              
                order.Positions.Add(position);
            }

            // Each position this call returns is marked as Shipping. A null or empty result
            // changes nothing.
            var deliveryCost = GetDeliveryCostAsOrderPositions(order.Positions);

            if (deliveryCost?.Any() == true)
            {
                foreach (var orderPosition in deliveryCost)
                {
                    orderPosition.type = OrderPosition.PositionType.Shipping;
                };
            }

            // When the runtime extension method exists, the generic Invoke is called through
            // reflection with a context holding sqlSrv and the order. Its return value replaces
            // the order.
            if (RtExtensions.MethodExists(StringTable.ResourceString6238()))
            {
                var context = new ExpandoObject();
                var contextValues = (IDictionary<string, object>)context;
                contextValues[StringTable.SqlSrvMember()] = sqlSrv;
                contextValues[StringTable.OrderMember()] = order;
                var extensionMethod = typeof(RtExtensions).GetMethod(StringTable.InvokeMethodName()).MakeGenericMethod(typeof(Order));
                order = (Order)extensionMethod.Invoke(null, new object[] { StringTable.ResourceString6238(), context, order });
            }
            return order;
        }

        /// <summary>
        /// Builds one query from the filter. A limit clause is added only when filter.limit is
        /// above zero, and a category mapping fragment is added only when a mapping value is set.
        /// </summary>
        public override IEnumerable<DocumentListItem> GetDocumentsList(DocumentFilter filter)
        {
            var items = new List<DocumentListItem>();

            var limit = filter.limit > 0
                ? StringTable.TopClause() + filter.limit
                : StringTable.TextItem21();

            var categoryMapping = Sfera.wyroznikMapowaniaKategorii.HasValue
                ? StringTable.CategoryMappingPrefix() + Sfera.wyroznikMapowaniaKategorii.ToString()
                : StringTable.NoCategoryMapping();

            var q = StringTable.SelectClause() + limit
                  + StringTable.ResourceString6239()
                  + StringTable.ResourceString6163()
                  + StringTable.ResourceString6240()
                  + StringTable.ResourceString6241()
                  + StringTable.ResourceString6242()
                  + categoryMapping
                  + StringTable.ResourceString6243()
                  + StringTable.FilterClause()
                  + filter.BuildSqlQueryText()
                  + StringTable.ResourceString6244();

            var rows = sqlSrv.Query(q);

            foreach (var row in rows)
            {
                var item = new DocumentListItem();

                // local_id and Date are converted without a null fallback. remote_id and sub_id
                // become null when the column is a database null.
                item.local_id        = Convert.ToInt64(row[StringTable.DocumentIdColumn()]);
                item.document_number = row[StringTable.ResourceString6134()].ToString();
                item.Date            = Convert.ToDateTime(row[StringTable.ResourceString6209()]);
                item.buyer           = SqlSrv.Coalesce<string>(row[StringTable.BuyerNameColumn()], StringTable.TextItem21());
                item.remote_id       = !SqlSrv.IsNull(row[StringTable.RemoteIdKey()])
                                           ? Convert.ToInt64(row[StringTable.RemoteIdKey()])
                                           : (long?)null;
                item.sub_id          = SqlSrv.Coalesce<string>(row[StringTable.SubIdColumn()], null);

                items.Add(item);
            }

            return items;
        }

        /// <summary>
        /// A blank number throws before any query runs. The number is escaped before it goes into
        /// the id lookup.
        /// </summary>
        public override void PokazDokument(string numer)
        {
            if (string.IsNullOrWhiteSpace(numer))
            {
                throw new ArgumentOutOfRangeException(StringTable.ResourceString6245());
            }

            var documentId = sqlSrv.GetValue<int>(StringTable.ResourceString6246() + SqlSrv.Escape(numer) + StringTable.QuoteEnd());

            // A result of 0 is treated as meaning that no document has this number.
            if (documentId == 0)
            {
                throw new Exception(StringTable.ResourceString6247() + numer + StringTable.ResourceString6248());
            }

            var dokumenty = lazyHandle.Value.PodajObiektTypu<IDokumenty>();
            // The document object is found by scanning all documents for the id. ShowDocument is
            // then run through staRunner instead of being called directly.
            var dokument = dokumenty.Dane.Wszystkie().Where(d => d.Id == documentId).FirstOrDefault();

            if (dokument == null)
            {
                throw new Exception(StringTable.ResourceString6249());
            }

            staRunner.Run(() => ShowDocument(dokumenty, dokument));
        }

        /// <summary>
        /// An empty array returns an empty dictionary without querying. Only the first element
        /// chooses the mode: a remote_id above zero sends the whole array to the remote-id lookup,
        /// and otherwise the whole array goes to the sub-id lookup.
        /// </summary>
        public override Dictionary<RemoteOrSubId, DocumentHeaderDto> GetImportedOrderReturnIdVsDocumentName(RemoteOrSubId[] orderReturnIds)
        {
            if (orderReturnIds.Length == 0)
            {
                return new Dictionary<RemoteOrSubId, DocumentHeaderDto>();
            }

            bool byRemoteId = orderReturnIds[0].remote_id > 0L;

            if (byRemoteId)
            {
                return QueryByRemoteIds(orderReturnIds);
            }

            return QueryBySubIds(orderReturnIds);
        }

        private Dictionary<RemoteOrSubId, DocumentHeaderDto> QueryByRemoteIds(RemoteOrSubId[] ids)
        {
            // Numeric remote ids are joined with the separator and put into lookupSqlFormat, with
            // the column name as argument 0 and the id list as argument 1.
            var idList = string.Join(StringTable.IdSeparator(), ids.Select(x => x.remote_id));
            var q = string.Format(lookupSqlFormat, remoteIdColumn, idList);
            var rows = sqlSrv.Query(q);

            // Each row becomes one dictionary entry. ToDictionary throws if two rows produce the
            // same key.
            return rows.ToDictionary(r => ReadRemoteId(r), base.DocumentHeaderSelector());
        }

        private Dictionary<RemoteOrSubId, DocumentHeaderDto> QueryBySubIds(RemoteOrSubId[] ids)
        {
            // Sub ids are text, so each one is escaped before it is joined into the query.
            var idList = string.Join(StringTable.IdSeparator(), ids.Select(x => SqlSrv.Escape(x.sub_id)));
            var q = string.Format(lookupSqlFormat, settingKeyOne, idList);
            var rows = sqlSrv.Query(q);

            return rows.ToDictionary(r => ReadSubId(r), base.DocumentHeaderSelector());
        }

        /// <summary>
        /// Creates a sales correction for the return and returns the full internal number of the
        /// saved correction.
        /// </summary>
        public override string DodajZwrot(RetunOrderDto returnDto, bool pokazDokument, out string[] createOrderReturnMessages)
        {
            // createOrderReturnMessages is set to null here and is not assigned again in this
            // method.
            createOrderReturnMessages = null;
            DokumentDS document = null;
            DokumentKDS[] corrections = null;
            IKorektaDokumentuSprzedazy correction = null;
            IDokumenty dokumenty = null;
            // These handles are taken before the try block, so a failure here never reaches the
            // finally block.
            var korekty = lazyHandle.Value.KorektyDokumentowSprzedazy();
            var dokumentySprzedazy = lazyHandle.Value.DokumentySprzedazy();

            try
            {
                // FindDocument gives the source document id and the ids of its earlier
                // corrections, and sets isRelease through the out parameter.
                var found = FindDocument(returnDto.OrderId, returnDto.ReturnId, out bool isRelease);
                var documentId = found.Item1;
                var correctionIds = found.Item2;

                dokumenty = lazyHandle.Value.Dokumenty();

                // Earlier corrections are loaded only when ids exist. Otherwise corrections stays
                // null when it is passed to BuildReturnPositions.
                if (correctionIds.Length != 0)
                {
                    corrections = korekty.Dane.Wszystkie(k => correctionIds.Contains(k.Id)).ToArray();
                }

                document = dokumentySprzedazy.Dane.Pierwszy(d => d.Id == documentId);

                // The order of these steps matters. Symbols are rewritten before the return lines
                // are built from them, and the correction must exist before positions and payments
                // are applied to it. Saving and linking come last.
                ResolveSymbols(returnDto);
                ReturnLine[] returnLines = BuildReturnPositions(returnDto, document, corrections);
                correction = CreateCorrection(korekty, document, returnDto.Date, isRelease);
                ApplyReturnPositions(correction, document, returnLines, returnDto.StoreOrderPositions);
                ApplyPayments(correction, document);
                SaveReturnLink(correction, returnDto.ReturnId, pokazDokument);

                return ((Dokument)correction.Dane).NumerWewnetrzny.PelnaSygnatura;
            }
            finally
            {
                (correction as IDisposable)?.Dispose();
            }
        }

        /// <summary>
        /// Runs only when the program prefix differs from MessageKeys.KeyTwo. It rewrites the
        /// symbols in place in both the store order positions and the returned positions.
        /// </summary>
        private void ResolveSymbols(RetunOrderDto returnDto)
        {
            if (Settings.GetPrefixValue(StringTable.ProgramName()) != MessageKeys.KeyTwo)
            {
                foreach (var position in returnDto.StoreOrderPositions)
                {
                    position.symbol = PobierzSymbolTowaruNullWrapper(position.symbol);
                }

                foreach (var returnedPosition in returnDto.ReturnedPositions)
                {
                    returnedPosition.Symbol = PobierzSymbolTowaruNullWrapper(returnedPosition.Symbol);
                }
            }
        }

        /// <summary>
        /// The correction is saved first. The return link then reads the correction's Id and stores
        /// it with returnId.
        /// </summary>
        private void SaveReturnLink(IKorektaDokumentuSprzedazy correction, RemoteOrSubId returnId, bool showDocument)
        {
            SaveSalesCorrection(correction, showDocument);
            SaveOrderReturnData(((Dokument)correction.Dane).Id, returnId);
        }
    }
}
