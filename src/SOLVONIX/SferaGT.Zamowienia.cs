using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using App.Resources2;
using Broker.BrokerTypes;
using InsERT;

namespace SOLVONIX
{
    // Order import, the invoice and tracking numbers to send back for imported orders, and
    // deleting customers by name.
    public partial class SferaGT : Sfera
    {
        /// <summary>
        /// Imports a shop order as the document the mode chooses (ZK, WZ or FS/PA): buyer, positions
        /// and payment, saved, then recorded against the order by ProcessOrder.
        /// </summary>
        public override IEnumerable<string> DodajZamowienie(Order order, RegulaPodatkowa regulaPodatkowa,
            out List<string> warnings, int trybDok = 1, bool pokazDokument = false)
        {
            EventLog.Write("SferaGT.DodajZamowienie: Zamówienie " + order.GetFormattedNumber(), EventLog.EventType.Information);
            warnings = new List<string>();
            SprawdzDlugosciPol(ref order);

            TypDokumentuZamowienia typDokumentu = Sfera.GetValueById(trybDok);
            bool proforma = false;
            bool platnoscNaPodstawieReal = true;
            SuDokument doc = CreateDocument(order, ref proforma, typDokumentu, ref platnoscNaPodstawieReal, Subiekt.Value.SuDokumentyManager);

            doc.KontrahentId = DodajAktualizujKontrahenta(false, order);

            foreach (OrderPosition position in order.Positions)
            {
                SuPozycja pozycja = doc.Pozycje.Dodaj(PobierzIdTowaru(position));
                pozycja.IloscJm = position.quantity;
                pozycja.WartoscBruttoPoRabacie = position.Price.price_gross * position.quantity;
            }

            if (!typDokumentu.HasFlag(TypDokumentuZamowienia.WZ) || typDokumentu.HasFlag(TypDokumentuZamowienia.ZK))
                ApplyPaymentForm(order, doc);

            SaveDocument(doc);
            if (pokazDokument)
                doc.Wyswietl(false);

            ProcessOrder(Convert.ToInt64(doc.Identyfikator), order, regulaPodatkowa);
            return new List<string> { doc.NumerPelny };
        }

        public override IEnumerable<UploadOrdersInformationList> GetUploadOrdersInformationList()
        {
            var lista = new List<UploadOrdersInformationList>();
            string wyroznik = !Sfera.wyroznikMapowaniaKategorii.HasValue ? StringTable.Ug() : StringTable.UG() + Sfera.wyroznikMapowaniaKategorii;
            foreach (OrderedDictionary row in sqlSrv.Query($"{StringTable.ResourceString6136()}{StringTable.ResourceString6137()}{StringTable.ResourceString6138()}{StringTable.ResourceString6139()}{StringTable.ResourceString6140()}{wyroznik}{StringTable.ResourceString6141()}{StringTable.ResourceString6142()}{StringTable.ResourceString6143()}{StringTable.ResourceString6139()}{StringTable.ResourceString6144()}{wyroznik}{StringTable.ResourceString6145()}"))
            {
                var item = new UploadOrdersInformationList
                {
                    local_id = Convert.ToInt32(row[StringTable.uW()]),
                    remote_id = Convert.ToInt32(row[StringTable.uw()]),
                    sub_id = SqlSrv.Coalesce<string>(row[StringTable.Yj()], StringTable.TextItem21()),
                    NumerDokumentu = !Convert.ToBoolean(row[StringTable.ResourceString6146()]),
                    NumerDokumentuText = row[StringTable.ResourceString6147()].ToString(),
                    NumerNadaniaText = SqlSrv.Coalesce<string>(row[StringTable.ResourceString6148()], null),
                    NumerZamowienia = SqlSrv.Coalesce<string>(row[StringTable.CachedString5361()], null),
                    OperatorPrzesylkiText = SqlSrv.Coalesce<string>(row[StringTable.ResourceString6150()], null),
                };
                item.NumerNadania = !Convert.ToBoolean(row[StringTable.ResourceString6149()]) && !string.IsNullOrEmpty(item.NumerNadaniaText);
                item.actions = UploadOrdersInformationList.Actions.UploadInvoiceNumber;
                if (!string.IsNullOrEmpty(item.NumerNadaniaText) && !string.IsNullOrEmpty(item.OperatorPrzesylkiText))
                    item.actions |= UploadOrdersInformationList.Actions.UploadTrackingNumber;
                lista.Add(item);
            }
            return lista;
        }

        public override void SetUploadOrdersInformationList(UploadOrdersInformationList uploadOrdersInformation)
        {
            sqlSrv.Execute($"{StringTable.ResourceString6151()}{(uploadOrdersInformation.NumerDokumentu ? 1 : 0)}{StringTable.ResourceString6152()}{(uploadOrdersInformation.NumerNadania ? 1 : 0)}{StringTable.TextItem20()}{StringTable.ResourceString6153()}{uploadOrdersInformation.remote_id}{StringTable.TextItem20()}{StringTable.uT()}{(!Sfera.wyroznikMapowaniaKategorii.HasValue ? StringTable.Ug() : StringTable.UG() + Sfera.wyroznikMapowaniaKategorii)}{StringTable.ux()}");
        }

        /// <summary>
        /// Deletes every contractor with exactly this short name and counts those deleted.
        /// </summary>
        public override int UsunKontrahentaWgNazwy(string NazwaSkrocona)
        {
            int usunieto = 0;
            foreach (OrderedDictionary row in sqlSrv.Query("SELECT kh_Id FROM kh__Kontrahent JOIN adr__Ewid ON adr_IdObiektu = kh_Id AND adr_TypAdresu = 1 WHERE adr_Nazwa = @nazwa", false, new SqlParameter("@nazwa", NazwaSkrocona)))
            {
                Kontrahent kh = Subiekt.Value.KontrahenciManager.Wczytaj(Convert.ToInt32(row["kh_Id"]));
                usunieto += kh.Usun() ? 1 : 0;
            }
            return usunieto;
        }
    }
}
