/*
 * Turns a customer order into an external issue document through the nexo Sfera API. The document
 * is made from the default issue configuration, filled with the order's positions and header
 * fields, given a status, flag or category when settings and data allow, then saved, and the full
 * signature of its internal number is returned.
 */
using System;
using System.Linq;
using Broker.BrokerTypes;
using SOLVONIX;
using App.Resources2;

#region Nexo
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using InsERT.Moria.Sfera;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Mox.Core;
#endregion

namespace SOLVONIX
{
    public partial class SferaNexo : Sfera
    {
        private string CreateIssueFromOrder(IZamowienieOdKlienta source_doc_typed, bool final_mode, DateTime? orderDate)
        {
            Konfiguracja nexoDocumentConfig = this.lazyHandle.Value.PodajObiektTypu<IKonfiguracje>().DaneDomyslne.WydanieZewnetrzne;
            IWydaniaZewnetrzne nexo_DocumentAPI = this.lazyHandle.Value.PodajObiektTypu<IWydaniaZewnetrzne>();
            using (IWydanieZewnetrzne doc = nexo_DocumentAPI.Utworz(nexoDocumentConfig))
            {
                // A default unit is looked up only when the configuration left the entry place
                // empty.
                if (doc.Dane.MiejsceWprowadzenia == null)
                {
                    var jednostka = this.FindDefaultUnit(null);
                    doc.Dane.MiejsceWprowadzenia = jednostka;
                }
                doc.Dane.Magazyn = source_doc_typed.Dane.Magazyn;
                doc.WypelnijNaPodstawieZK(source_doc_typed.Dane.Pozycje, (DokumentZK)source_doc_typed.Dokument);
                if (Settings.GetBool(StringTable.CachedString5496()))
                    doc.Dane.StatusDokumentu = GetDefaultDocumentStatus(true);
                doc.Dane.Podtytul = source_doc_typed.Dane.Podtytul;
                // A null remark on the order becomes a text from the string table.
                doc.Dane.Uwagi = source_doc_typed.Dane.Uwagi ?? StringTable.TextItem21();
                doc.Dane.NumerZewnetrzny = source_doc_typed.Dane.NumerZewnetrzny;

                // Without an order date, the issue keeps whatever date the configuration set.
                if (orderDate.HasValue) doc.Dane.DataWydaniaWystawienia = orderDate;

                if (Settings.GetInt(StringTable.CachedString5537()) > 0)
                    this.AssignCustomFlag(doc.Dane);

                if (source_doc_typed.Dane.KategoriaDokumentuId.HasValue)
                {
                    var kategoryAPI = this.lazyHandle.Value.PodajObiektTypu<IKategorieDokumentow>();
                    var category = kategoryAPI.Dane.Wszystkie().Where(x => x.Id == source_doc_typed.Dane.KategoriaDokumentuId).FirstOrDefault();
                    // The order's category is copied only if it exists and has a Rodzaj
                    // configuration for sales documents with the same definition as the new issue;
                    // otherwise the category stays as created.
                    if (category != null && category.Konfiguracje.Where(
                        x => x.Obiekt == TypObiektuBiznesowego.DokumentSprzedazy &&
                            x.Definicja == doc.Dane.Definicja &&
                            x.Nazwa == NazwaKonfiguracji.Rodzaj).Any())
                    {
                        doc.Dane.KategoriaDokumentu = category;
                    }
                }

                this.SaveExternalIssue(doc, final_mode);
                // The signature is read after saving and before the using block disposes the
                // document.
                return doc.Dane.NumerWewnetrzny.PelnaSygnatura;
            }
        }
    }
}
