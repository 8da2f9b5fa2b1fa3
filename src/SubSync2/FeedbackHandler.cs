/*
 * Finds the orders with pending feedback (invoice PDFs, status changes, SMS) and clears their
 * pending flags after sending. Every query uses SferaGT when Sfera.CurrentVersion is GT or
 * NAVIREO, and SferaNexo otherwise. The PDF mode comes from two settings combined as flags.
 * GetOrderInvoicesIds filters the relations into OrderInvoice objects, and the count methods count
 * what the getters return. The Set methods clear one column (changed, changed_off or send_email)
 * in sfr_relations for the given remote ids, limited to three relation types and to a range of
 * sfr_local_id.
 */
using System.Collections.Generic;
using System;
using Broker;
using System.Linq;
using SOLVONIX;

namespace SubSync2
{
    public class FeedbackHandler
    {
        /// <summary>tryb przesyłania PDF - sklep lub e-mail</summary>
        public enum TrybPrzesylaniaPDF
        {
            Żaden = 0,
            Sklep = 1,
            Email = 2
        }

        /// <summary>
        /// tryb przesyłania PDF - do sklepu / przez e-mail / albo do obu
        /// </summary>
        public static TrybPrzesylaniaPDF PobierzTrybPrzesylaniaPDF()
        {
            bool pdfSklep = Settings.GetBool(Properties.ODB.Sklep_PDFWyslijDoSklepu);
            bool pdfEmail = Settings.GetBool(Properties.ODB.Sklep_PDFWyslijEmailem);

            // With both settings off the mode stays Żaden (0), and GetOrderInvoicesIds then
            // returns an empty list without querying.
            TrybPrzesylaniaPDF trybPrzesylaniaPDF = TrybPrzesylaniaPDF.Żaden;

            if (pdfSklep) trybPrzesylaniaPDF |= TrybPrzesylaniaPDF.Sklep;
            if (pdfEmail) trybPrzesylaniaPDF |= TrybPrzesylaniaPDF.Email;

            return trybPrzesylaniaPDF;
        }

        /// <summary>ile jest PDFów do wysłania?</summary>
        public static int GetPdfUpdatesCount(FeedbackHandler.TrybPrzesylaniaPDF trybPrzesylaniaPDF)
        {
            // Distinct ds_id counts each document once even if several relations point to it.
            // ds_id cannot throw here, because relations without DS_Id were skipped.
            return GetOrderInvoicesIds(trybPrzesylaniaPDF).Select(a => a.ds_id).Distinct().Count();
        }

        public static int GetStatusUpdatesCount()
        {
            return GetStatusUpdatesOrderIds().Count();
        }

        public static int GetSmsCount()
        {
            // GT and NAVIREO count relations with SMS sent; other versions count pending order
            // relations.
            if (Sfera.CurrentVersion == WersjaSubiekta.GT || Sfera.CurrentVersion == WersjaSubiekta.NAVIREO)
            {
                return SferaGT.GetSmsSentRelations().Count();
            }
            return SferaNexo.GetPendingOrderRelations().Count();
        }

        public static IEnumerable<SOLVONIX.OrderRelation> GetStatusUpdatesOrderIds()
        {
            if (Sfera.CurrentVersion == WersjaSubiekta.GT || Sfera.CurrentVersion == WersjaSubiekta.NAVIREO)
            {
                return SferaGT.GetStatusUploadedRelations();
            }
            return SferaNexo.GetClosedOrderRelations();
        }

        /// <summary>
        /// orders is passed on unchanged to the version-specific GetOrderRelations.
        /// </summary>
        public static List<OrderInvoice> GetOrderInvoicesIds(TrybPrzesylaniaPDF trybPrzesylaniaPDF, IEnumerable<Broker.BrokerTypes.OrderListItem>? orders = null)
        {
            var ret = new List<OrderInvoice>();

            IEnumerable<SOLVONIX.OrderRelation> orderRs = Enumerable.Empty<SOLVONIX.OrderRelation>();

            if (trybPrzesylaniaPDF.HasFlag(TrybPrzesylaniaPDF.Sklep) || trybPrzesylaniaPDF.HasFlag(TrybPrzesylaniaPDF.Email))
            {
                if (Sfera.CurrentVersion == WersjaSubiekta.GT || Sfera.CurrentVersion == WersjaSubiekta.NAVIREO)
                {
                    orderRs = SferaGT.GetOrderRelations(orders);
                }
                else
                {
                    orderRs = SferaNexo.GetOrderRelations(orders);
                }

                foreach (SOLVONIX.OrderRelation r in orderRs)
                {
                    // Relations without a document id are skipped first, so every OrderInvoice
                    // built below has a DS_Id.
                    if (!r.DS_Id.HasValue)
                        continue; //pominąć, bo zamówienia nie mamy (paragon?)
                    
                    // Unless the setting allows invoices based on receipts, numbers starting "PA-"
                    // (case-insensitive, current culture) are skipped.
                    if (!Settings.GetBool(Properties.ODB.Feedback_WyslacFakturyNaPodstawieParagonow))
                        if (r.DS_Numer?.StartsWith("PA-", StringComparison.CurrentCultureIgnoreCase) ?? false)
                            continue; //pominąć, bo to paragon

                    // While this setting is on, numbers starting "PF-" or "PFS-" are skipped.
                    if (Settings.GetBool(Properties.ODB.Feedback_WyslacFakturyZamowienPrzeplywow))
                        if ((r.DS_Numer?.StartsWith("PF-", StringComparison.CurrentCultureIgnoreCase) ?? false) || (r.DS_Numer?.StartsWith("PFS-", StringComparison.CurrentCultureIgnoreCase) ?? false))
                            continue; //pominąć, bo to faktura proforma

                    // Each kept relation carries the requested mode, not a mode of its own.
                    ret.Add(new OrderInvoice(r) { trybPrzesylaniaPDF = trybPrzesylaniaPDF });
                }
            }

            return ret;
        }

        public static IEnumerable<OrderRelation> GetOrderSmsIds()
        {
            if (Sfera.CurrentVersion == WersjaSubiekta.GT || Sfera.CurrentVersion == WersjaSubiekta.NAVIREO)
            {
                return SferaGT.GetSmsSentRelations();
            }
            return SferaNexo.GetPendingOrderRelations();
        }

        public static void SetStatusUpdatesAsUploaded(IEnumerable<long> remote_ids)
        {
            // An empty input sends no query. Count() enumerates the input once before it is
            // joined.
            if (remote_ids.Count() > 0)
            {
                using (SqlSrv ss = new SqlSrv())
                {
                    // The ids become an IN list, e.g. {5, 9} gives "5,9".
                    string listIds = string.Join(",", remote_ids);
                    // Clears changed. The last clause keeps only rows with sfr_local_id above
                    // wyroznikMapowaniaKategorii when that has a value, and otherwise rows below
                    // CategoryMultiplier.
                    ss.Execute($@"UPDATE {Sfera.GetDbSchema()}.sfr_relations SET changed = 0 WHERE sfr_remote_id IN ({listIds}) AND type IN ('{OrderRelation.SfrRelationType.ss_order2}','{OrderRelation.SfrRelationType.ss_dt}','{OrderRelation.SfrRelationType.ss_dn}') {((Sfera.wyroznikMapowaniaKategorii.HasValue) ? "AND sfr_local_id>" + Sfera.wyroznikMapowaniaKategorii.ToString() : "AND sfr_local_id<" + RTTools.ODKategoria.CategoryMultiplier)}");
                }
            }
        }

        public static void SetDocumentsAsUploaded(IEnumerable<long> remote_ids)
        {
            if (remote_ids.Count() > 0)
            {
                using (SqlSrv ss = new SqlSrv())
                {
                    string listIds = string.Join(",", remote_ids);
                    // Uses the same type and sfr_local_id filter as above, but clears changed_off.
                    ss.Execute($@"UPDATE {Sfera.GetDbSchema()}.sfr_relations SET changed_off = 0 WHERE sfr_remote_id IN ({listIds}) AND type IN ('{OrderRelation.SfrRelationType.ss_order2}','{OrderRelation.SfrRelationType.ss_dt}','{OrderRelation.SfrRelationType.ss_dn}') {((Sfera.wyroznikMapowaniaKategorii.HasValue) ? "AND sfr_local_id>" + Sfera.wyroznikMapowaniaKategorii.ToString() : "AND sfr_local_id<" + RTTools.ODKategoria.CategoryMultiplier)}");
                }
            }
        }

        /// <summary>
        /// Single-id form of SetDocumentsAsUploaded; it has no empty check because one id is always
        /// given.
        /// </summary>
        public static void SetDocumentAsUploaded(long remote_id)
        {
            using (SqlSrv ss = new SqlSrv())
            {
                ss.Execute($@"UPDATE {Sfera.GetDbSchema()}.sfr_relations SET changed_off = 0 WHERE sfr_remote_id={remote_id} AND type IN ('{OrderRelation.SfrRelationType.ss_order2}','{OrderRelation.SfrRelationType.ss_dt}','{OrderRelation.SfrRelationType.ss_dn}') {((Sfera.wyroznikMapowaniaKategorii.HasValue) ? "AND sfr_local_id>" + Sfera.wyroznikMapowaniaKategorii.ToString() : "AND sfr_local_id<" + RTTools.ODKategoria.CategoryMultiplier)}");
            }
        }

        public static void SetPdfAsEmailed(IEnumerable<long> remote_ids)
        {
            if (remote_ids.Count() > 0)
            {
                using (SqlSrv ss = new SqlSrv())
                {
                    string listIds = string.Join(",", remote_ids);
                    // Uses the same filter and clears send_email for the listed ids.
                    ss.Execute($@"UPDATE {Sfera.GetDbSchema()}.sfr_relations SET send_email = 0 WHERE sfr_remote_id IN ({listIds}) AND type IN ('{OrderRelation.SfrRelationType.ss_order2}','{OrderRelation.SfrRelationType.ss_dt}','{OrderRelation.SfrRelationType.ss_dn}') {((Sfera.wyroznikMapowaniaKategorii.HasValue) ? "AND sfr_local_id>" + Sfera.wyroznikMapowaniaKategorii.ToString() : "AND sfr_local_id<" + RTTools.ODKategoria.CategoryMultiplier)}");
                }
            }
        }

        internal static int GetOrderReturnPdfCount()
        {
            return Sfera.GetNumberOfOrderReturnPdfForSendToStore();
        }

        /// <summary>
        /// Wraps an OrderRelation that goes into the PDF feedback. Equality and hashing use only
        /// ds_id, so two wrappers over different relations for the same document compare equal. On
        /// a relation with no DS_Id, ds_id, and with it Equals, GetHashCode and ==, throws
        /// ArgumentNullException.
        /// </summary>
        public class OrderInvoice : IEquatable<OrderInvoice>
        {
            public readonly SOLVONIX.OrderRelation relation;

            public OrderInvoice(SOLVONIX.OrderRelation relation)
            {
                this.relation = relation;
            }

            public long ds_id
            {
                get
                {
                    int? id = relation.DS_Id;
                    // DS_Id is an int?, and the value is widened to long on return.
                    if (!id.HasValue) throw new ArgumentNullException();
                    return id.Value;
                }
            }

            public long remote_id { get => relation.remote_id; }
            public string sub_id { get => relation.sub_id; }

            public TrybPrzesylaniaPDF trybPrzesylaniaPDF { get; set; }

            public override bool Equals(object obj)
            {
                return Equals(obj as OrderInvoice);
            }

            public bool Equals(OrderInvoice? other)
            {
                return other != null &&
                       ds_id == other.ds_id;
            }

            public override int GetHashCode()
            {
                // The hash rests only on ds_id, which matches Equals.
                return -6171056 +
                    ds_id.GetHashCode();
            }

            public static bool operator ==(OrderInvoice? o1, OrderInvoice? o2)
            {
                // Two null operands compare equal through the lifted long? comparison; one null
                // and one set compare unequal.
                return o1?.ds_id == o2?.ds_id;
            }

            public static bool operator !=(OrderInvoice? o1, OrderInvoice? o2)
            {
                return o1?.ds_id != o2?.ds_id;
            }

            public override string ToString()
            {
                return relation.ToString(SOLVONIX.OrderRelation.ToStringFormat.Short);
            }
        }
    }
}
