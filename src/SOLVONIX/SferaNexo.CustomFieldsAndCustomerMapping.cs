/*
 * Reads and writes document custom fields through direct SQL, and maps a broker customer onto a
 * counterparty record in the business system. Custom field values come from a single document row,
 * and dictionary-type fields are resolved to their text through a second query. MapujKontrahenta
 * looks up an existing counterparty, creates one when none is found, and otherwise ensures it has
 * an address matching the customer through PatchCustomerAddress. It then returns the counterparty
 * id and disposes the business object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Broker.BrokerTypes;
using System.Linq.Expressions;
using InsERT.Moria.Sfera;
using InsERT.Moria.ModelDanych;
using WpfWrapper;
using InsERT.Moria.DaneDomyslne;
using NexoDllImport.Wrappers;
using InsERT.Moria.Klienci;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Moria.Sprzedaz;
using InsERT.Moria.Magazyny;
using InsERT.TymczasoweBiblioteki.ProcentyVATowe;
using InsERT.Moria.Konfiguracja;

namespace SOLVONIX
{
    public partial class SferaNexo : Sfera
    {
        #region methods

        private IEnumerable<IdNamePair> ReadCustomFieldPairs(long documentId)
        {
            var response = new List<IdNamePair>();

            // The first selected column gets a suffix when konfiguracja_pol_wlasnych_v2 is set,
            // and documentId is inserted into the query text directly. When no row comes back, the
            // empty list is returned.
            var row = sqlSrv.GetRow($"select {CommonStrings.wlasne_id_typu_dokumentu + (konfiguracja_pol_wlasnych_v2 ? CommonStrings.v2 : CommonStrings.empty)}, {CommonStrings.wlasne_kod_dokumentu}, {CommonStrings.wlasne_origin_system} from {CommonStrings.dok__Dokument} where {CommonStrings.dok_Id} = {documentId}");

            if (row != null)
            {
                // Each extended field's Index picks its column from the row. Null and empty values
                // are skipped, and field types other than text and dictionary add nothing.
                for (int i = 0; i < ExtendedCustomFields.Value.Count(); i++)
                {
                    var pole = ExtendedCustomFields.Value.ElementAt(i);

                    var wartosc = SqlSrv.IsNull(row[pole.Index]) ? null : row[pole.Index].ToString();

                    if (!string.IsNullOrEmpty(wartosc))
                    {
                        if (pole.Type == TypZaawansowanegoPolaWlasnego.Tekst)
                        {
                            response.Add(new IdNamePair(pole.Name, wartosc));
                        }
                        else if (pole.Type == TypZaawansowanegoPolaWlasnego.Slownik)
                        {
                            // A dictionary field stores a code, so its display name is looked up
                            // here. A code with no name, or an empty one, produces no pair.
                            var wartoscTekst = sqlSrv.GetValue<string>(CommonStrings.selectNazwaZWlasnyche + SqlSrv.Escape(wartosc) + CommonStrings.wherekod_wlasny);
                            if (!string.IsNullOrEmpty(wartoscTekst))
                            {
                                response.Add(new IdNamePair(pole.Name, wartoscTekst));
                            }
                        }
                    }
                }
            }


            return response;
        }


        private string LoadCodeById(long documentId)
        {
            var zapytanie = string.Format(CommonStrings.selectwlasne_kod, documentId);

            // A null result stays null; otherwise surrounding square brackets are stripped, so
            // "[ABC]" becomes "ABC".
            return sqlSrv.GetValue(zapytanie)?.Trim('[', ']');
        }


        private void SaveCustomFieldValue(long documentId, string value)
        {
            // The value is escaped before it is formatted into the update statement.
            var zapytanie = string.Format(CommonStrings.updatewlasne_kod, documentId, SqlSrv.Escape(value));

            sqlSrv.Execute(zapytanie);
        }

        public int MapujKontrahenta(Customer customer, Broker.BrokerTypes.Order order)
        {
            var kontrahent = 0;

            var nastapilaAutomatycznaAktualizacjaAdresu = false;

            var repoPodmiotow = lazyHandle.Value.PodajObiektTypu<IPodmioty>();

            // Whether the customer is a person or a company is passed in, taken from JestOsoba.
            var counterparty = FindCounterparty((Broker.BrokerTypes.Customer)customer, repoPodmiotow, JestOsoba(customer), out nastapilaAutomatycznaAktualizacjaAdresu, order);
            // When no counterparty is found, a new one is created; an existing one only gets its
            // address checked or added.
            if (counterparty == null)
                counterparty = DodajAktualizujKontrahenta(customer, false, null, order);
            else
            {
                PatchCustomerAddress(counterparty, customer);
            }

            // If creation yields null, 0 is returned as the id.
            if (counterparty != null)
            {
                kontrahent = counterparty.Dane.Id;
                counterparty.Dispose();
            }
            return kontrahent;
        }

        public AdresPodmiotu PatchCustomerAddress(IPodmiot podmiot, Broker.BrokerTypes.Customer customer)
        {
            // The primary address is appended to a copy of the address list, so it is also a match
            // candidate.
            var adresy = new List<AdresPodmiotu>(podmiot.Dane.Adresy);
            adresy.Add(podmiot.Dane.AdresPodstawowy);

            var nastapilaZmiana = false;

            var repoPanstwa = lazyHandle.Value.PodajObiektTypu<IPanstwa>();

            // Domestic customers default to Poland. Foreign ones are matched by EU country code,
            // ignoring case, and an unknown code throws.
            var panstwo = repoPanstwa.DaneDomyslne.PL;

            if (!customer.IsDomestic())
            {
                panstwo = repoPanstwa.Dane.Wszystkie().FirstOrDefault(k => k.KodPanstwaUE.ToUpper() == customer.country_iso_code.ToUpper());

                if (panstwo is null)
                {
                    throw new Exception($"Nie udało się namierzyć w systemie Comarch ERP stanowiska do obsługi państwa o kodzie ISO {customer.country_iso_code.ToUpper()}");
                }
            }

            foreach (var adr in adresy)
            {
                // Name, postcode, city and street are compared ignoring case, with the same
                // truncation to 10 and 64 characters used when writing below; a null postcode
                // compares as empty. The country id must match too. The first match is returned
                // without saving.
                if (string.Compare(adr.Nazwa, customer.GetFormattedName(), true) == 0 && string.Compare(adr.Szczegoly.KodPocztowy, customer.postcode?.Truncate(10) ?? "", true) == 0 && string.Compare(adr.Szczegoly.Miejscowosc, customer.city?.Truncate(64), true) == 0 && string.Compare(adr.Szczegoly.Ulica, customer.address?.Truncate(64), true) == 0 && adr.Panstwo_Id == panstwo.Id)
                {
                    nastapilaZmiana = true;
                    return adr;
                }
            }

            // With no match, a new shipping-type address is added and filled from the customer
            // data.
            var adresKoncowy = podmiot.DodajAdres(lazyHandle.Value.PodajObiektTypu<ITypyAdresu>().DaneDomyslne.DoWysylki);

            adresKoncowy.Nazwa = customer.GetFormattedName();
            adresKoncowy.Szczegoly.KodPocztowy = customer.postcode?.Truncate(10) ?? "";
            adresKoncowy.Szczegoly.Miejscowosc = customer.city?.Truncate(64);
            adresKoncowy.Szczegoly.Ulica = customer.address?.Truncate(64);
            adresKoncowy.Panstwo = panstwo;

            // A failed save throws with the validation errors; on success the new address is
            // returned.
            var czyPowodzenieZapisu = podmiot.Zapisz();
            if (!czyPowodzenieZapisu)
            {
                throw new Exception("Nie udało się utworzyć podmiotu w bazie, błąd: " + podmiot.BladyWWalidacji());
            }

            return adresKoncowy;
        }

        #endregion
    }
}
