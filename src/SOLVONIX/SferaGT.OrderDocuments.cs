/*
 * Finds an existing order document from a remote id and sub id, builds new order or dispatch
 * documents, saves them, maps attachment ids to JPK VAT markers and applies payment forms.
 * ResolveDocumentId runs the order query and, when the hit is a receipt, runs a second query that
 * can replace it with another document id. It then calls LoadDocumentItems, which opens its own
 * connection to collect linked document ids. CreateDocument picks the document kind from the order
 * type flags and settings, and SaveDocument turns some save failures into
 * BrakiMagazynoweException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Collections.Specialized;
using System.Windows.Forms;
using Broker;
using SubSync2.BLL;
using System.Linq;
using Broker.BrokerTypes;
using InsERT;
using Newtonsoft.Json;
using NexoDllImport;
using SOLVONIX;
using Console = System.Console;
using Process = System.Diagnostics.Process;
using String = System.String;

namespace SOLVONIX
{
    public partial class SferaGT : Sfera
    {

        /// <summary>
        /// Returns the found document id and the non-zero linked ids from LoadDocumentItems;
        /// isParagon is set false first so it holds a value even when the method throws.
        /// </summary>
        private (long DocumentId, int[] NumeryZrodlowychDokumentow) ResolveDocumentId(RemoteOrSubId roszukany, RemoteOrSubId rnowy, out bool isParagon)
        {
            isParagon = false;
            string SqlGetDokument = string.Format(remoteOrderQuery, roszukany.remote_id, SqlSrv.Escape(roszukany.sub_id));
            List<OrderedDictionary> lista = new List<OrderedDictionary>();
            lista = sqlSrv.Query(SqlGetDokument);

            // Each row becomes an anonymous record. The id column key is built by joining the two
            // column-name constants around a literal "0", and a value of 2 in that prefixed column
            // marks the row as a receipt.
            var foundRecs = lista.Select(it => new { DocumentId = (int)it[$"{KOL_DokumentZaplaconyTypDefinicji}0{KOL_DokId}"], IsParagon = (int)it[$"{KOL_DokumentZaplaconyTypDefinicji}0"] == 2, NrPelny = (string)it[KOL_NrPelny] }).ToArray();
            // Only the first row is used; any further rows are ignored.
            var found = foundRecs.FirstOrDefault();
            if (found == null)
            {
                throw new Exception($"Nie znaleziono ${roszukany} dla ${rnowy}!");
            }

            if (found.IsParagon)
            {
                SqlGetDokument = string.Format(paragonQuery, SqlSrv.Escape(found.NrPelny));
                lista = sqlSrv.Query(SqlGetDokument);
                // Takes the first column of the first row; an empty result gives 0 through
                // FirstOrDefault, which leaves the receipt record in place.
                int foundRow = lista.Select(it => (int)it[0]).FirstOrDefault();
                if (foundRow != 0)
                {
                    // The replacement record is no longer a receipt, so the caller gets isParagon
                    // false and the second document's id.
                    found = new { DocumentId = foundRow, IsParagon = false, NrPelny = string.Empty };
                }
            }

            long DocId = found.DocumentId;
            // A matching row whose id column holds 0 is still treated as a failure, so callers
            // never get a zero id.
            if (DocId == 0)
            {
                throw new Exception($"Pobrano DocId=0 dla ${rnowy}! {roszukany.remote_id}, {roszukany.sub_id}");
            }

            isParagon = found.IsParagon;
            // The item rows written to lista are discarded; only the linked ids are returned.
            LoadDocumentItems(DocId, out lista, out int[] mag);
            return (DocId, mag);
        }

        /// <summary>
        /// Static and opens its own connection, which is disposed before the rows are processed, so
        /// it does not use the instance connection.
        /// </summary>
        private static void LoadDocumentItems(long DocumentMagId, out List<OrderedDictionary> dokumentyMagazynu, out int[] idDokumentowMagazynu)
        {
            string SqlGetDokument = string.Format(DefaultMarker, DocumentMagId);
            using (var sqlSrv = Sfera.GetSqlSrv())
            {
                dokumentyMagazynu = sqlSrv.Query(SqlGetDokument);
            }

            // Rows with a linked id of 0 are dropped. For example, linked ids 0, 15 and 0 give
            // [15].
            idDokumentowMagazynu = dokumentyMagazynu.Select(it => (int)it[KOL_DokZwiazane_Dokument2ID]).Where(id => id != 0).ToArray();
        }
        private decimal GetAmountDue(SuDokument doc)
        {
            // Uses the larger of the two amounts. For example, 120 due against a gross value of
            // 100 returns 120; with equal values the gross value is returned.
            return doc.KwotaDoZaplaty > doc.WartoscBrutto ? doc.KwotaDoZaplaty : doc.WartoscBrutto;
        }

        /// <summary>
        /// Proforma changes only on the fallback branch, and platnoscNaPodstawieReal is cleared
        /// only when a plain WZ is created; all other paths leave both ref values as the caller
        /// passed them.
        /// </summary>
        private SuDokument CreateDocument(Order sklep, ref bool Proforma, TypDokumentuZamowienia typZamowienia, ref bool platnoscNaPodstawieReal, SuDokumentyManager menadzerDokumentow)
        {

            SuDokument doc;

            // The ZK flags are tested first, so a type that also carries the WZ flag still yields
            // an order document.
            if (typZamowienia.HasFlag(TypDokumentuZamowienia.ZK) || typZamowienia.HasFlag(TypDokumentuZamowienia.ZK_FS_PA) ||
                 typZamowienia.HasFlag(TypDokumentuZamowienia.ZK_WZ))
            {
                // Settings decide in order: the reservation-style order, then a definable document
                // when its id is configured, otherwise a standard ZK.
                if (Settings.GetBool(Settings.WWW_ZkJakoRef))
                {
                    doc = menadzerDokumentow.DodajZKzal();
                }
                else if (Settings.Exists(Settings.DefDokZamowienie))
                {
                    doc = menadzerDokumentow.DodajDokumentDefiniowalny(Settings.GetInt(Settings.DefDokZamowienie));
                }
                else
                    doc = menadzerDokumentow.DodajZK();

                // For example, id 123 with sub_id "A" gives "123(A)".
                string number = sklep.id.ToString();

                if (!String.IsNullOrWhiteSpace(sklep.sub_id))
                {
                    number += $"({sklep.sub_id})";
                }

                if (sklep.aggr_orders_ids.Any())
                {
                    // Aggregated ids replace the whole number, sub id included: ids 5 and 6 give
                    // "5, 6".
                    number = String.Join(", ", sklep.aggr_orders_ids);
                }

                // The stored original number is cut to 30 characters.
                doc.NumerOryginalny = number.Truncate(30);
            }
            else if (typZamowienia.HasFlag(TypDokumentuZamowienia.WZ))
            {
                if (Settings.GetBool(Settings.WWW_WZEjakoPrzyjetyZwiazany))
                {
                    doc = menadzerDokumentow.DodajWZv();
                }
                else
                {
                    doc = menadzerDokumentow.DodajWZ();
                    // Payment is no longer based on the realisation only for the plain WZ variant.
                    platnoscNaPodstawieReal = false;
                }
            }
            else
            {
                // The overload with an out parameter both creates the document and sets Proforma.
                doc = CreateDocument(sklep, menadzerDokumentow, out Proforma);

            }

            return doc;
        }

        public void UstawFlageWlasna(int dok_id, string flaga, int id_grupy)
        {
            // The group id comes first in the underlying call, and the flag is always set with the
            // value "1".
            Subiekt.Value.UstawFlageWlasna(id_grupy, dok_id, flaga, "1");
        }

        /// <summary>
        /// Lets successful saves pass through, and on failure picks the exception to throw from the
        /// document's missing items and the HResult.
        /// </summary>
        private static void SaveDocument(SuDokument doc)
        {
            try
            {
                doc.Zapisz();
            }
            catch (Exception ex)
            {
                // The missing-items list is read after the failed save, so it reflects what the
                // failed attempt reported.
                var dostawy = doc.PozycjeBrakujace;
                if (dostawy.Liczba > 0)
                {
                    // The message ends in a colon and is followed by the missing product codes,
                    // for example "Save failed: A1, B2".
                    var msg = ex.Message.Trim().TrimEnd('.') + ":";
                    var ConstraintViolation = ex.HResult == -2147217568;
                    msg = msg + " " + string.Join(", ", dostawy.Cast<SuBrak>().Select(it => it.kod_towaru));
                    // When the HResult matches this constant, the original exception is not
                    // attached as the inner exception.
                    if (ConstraintViolation)
                    {
                        throw new BrakiMagazynoweException(msg);
                    }

                    throw new BrakiMagazynoweException(msg, ex);

                }

                if (ex.HResult == -2147215069 /*błąd walidacji*/)
                {
                    throw new BrakiMagazynoweException("Brak pozycji na dokumencie do utworzenia rezerwacji", ex);
                }
                else
                {
                    // A bare rethrow keeps the original stack trace for any other failure.
                    throw;
                }
            }
        }
        /// <summary>
        /// Two passes over the input: ids without the prefix map one to one to markers, and
        /// prefixed ids fill kod_us. An empty input returns an empty list with kod_us null.
        /// Duplicate ids add duplicate markers.
        /// </summary>
        private IEnumerable<OznaczenieJpkVatEnum> MapJpkVatMarkers(IEnumerable<IdNamePair> zalaczniki, out int? kod_us)
        {
            List<OznaczenieJpkVatEnum> oznaczenia = new List<OznaczenieJpkVatEnum>();
            kod_us = null;
            foreach (var z in zalaczniki.Where(it => !it.id.StartsWith(APTEKA_CODE_PREFIX)))
            {
                switch (z.id)
                {
                    case MPT:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVatSW);
                        break;
                    case WSTO:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVatWSTO_EE);
                        break;
                    case IDE:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVatIED);
                        break;
                    case EE:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVatEE);
                        break;
                    case TP:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVatTP);
                        break;
                    case TT_WNT:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVatTT_WNT);
                        break;
                    case TT_D:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVatTT_D);
                        break;
                    case MR_T:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVatMR_T);
                        break;
                    case MR_UZ:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVatMR_UZ);
                        break;
                    case I_42:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVatI_42);
                        break;
                    case I_63:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVatI_63);
                        break;
                    case B_SPV:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVatB_SPV);
                        break;
                    case B_SPV_DOSTAWA:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVatB_SPV_DOSTAWA);
                        break;
                    case B_MPV_PROWIZJA:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVatB_MPV_PROWIZJA);
                        break;
                    case MPP:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVatMPP);
                        break;
                    case W01_NapojeAlk:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVat01_NapojeAlk);
                        break;
                    case W02_Paliwa:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVat02_Paliwa);
                        break;
                    case W03_OlejeOpal:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVat03_OlejeOpal);
                        break;
                    case W04_Tyton:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVat04_Tyton);
                        break;
                    case W05_Odpady:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVat05_Odpady);
                        break;
                    case W06_UrzElektr:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVat06_UrzElektr);
                        break;
                    case W07_Pojazdy:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVat07_Pojazdy);
                        break;
                    case W08_MetSzla:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVat08_MetSzla);
                        break;
                    case W09_Leki:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVat09_Leki);
                        break;
                    case W10_Budynki:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVat10_Budynki);
                        break;
                    case W11_UslPrzenoUprGaz:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVat11_UslPrzenoUprGaz);
                        break;
                    case W12_UslNiemat:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVat12_UslNiemat);
                        break;
                    case W13_UslTransIMag:
                        oznaczenia.Add(OznaczenieJpkVatEnum.gtaOznaczJpkVat13_UslTransIMag);
                        break;
                    default:
                        // The first unknown id stops the mapping, and markers collected so far are
                        // lost.
                        throw new Exception("Nierozpoznany Załącznik: " + z.id + ".");
                }
            }

            foreach (var z in zalaczniki.Where(it => it.id.StartsWith(APTEKA_CODE_PREFIX)))
            {
                // The text after the prefix must be an integer or int.Parse throws. With several
                // prefixed ids, the last one wins, so the prefix followed by 1234 gives 1234.
                kod_us = int.Parse(z.id.Substring(APTEKA_CODE_PREFIX.Length));
            }

            return oznaczenia;
        }

        private void ApplyPaymentForm(Order zamowienie, SuDokument doc)
        {
            ParsujFormePlatnosci(zamowienie, out var formaSprzedazyParagonu, out var metodaPlatnosci, out var idFormyPlatnosci);
            // The parsed receipt sale form is cast directly to the document payment-form type
            // before the amounts are set.
            TypFormyPlatnosciDokumentuGT formaPlatnosciParagonu = (TypFormyPlatnosciDokumentuGT)formaSprzedazyParagonu;

            SetPaymentAmounts(doc, formaPlatnosciParagonu, metodaPlatnosci, idFormyPlatnosci);
        }
    }
}
