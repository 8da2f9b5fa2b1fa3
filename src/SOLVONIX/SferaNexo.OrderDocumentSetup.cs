/*
 * Prepares ERP documents built from a broker order as part of the SferaNexo class. An optional
 * runtime extension may replace the document configuration. Name/value pairs are copied into
 * custom fields of a customer order, sales document and external issue, and assortment items get
 * custom fields too. Numbers are reserved, default statuses are chosen, and a delivery method and
 * tracking number are assigned to a document header. Every method reaches the ERP through
 * lazyHandle.Value, so that handle must be usable before any of them is called.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using App.Resources2;
using InsERT.Mox.DataAccess.EntityFramework;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Numeracja;
using InsERT.Moria.PolaWlasne2;
using InsERT.Moria.Sfera;
using TypKonfiguracjiPlatnosci = InsERT.Moria.ModelDanych.TypKonfiguracjiPlatnosci;

namespace SOLVONIX
{
    public partial class SferaNexo : Sfera
    {
        /// <summary>
        /// Runs only when RtExtensions reports a method under the CachedString5515 name. The
        /// configuration, the order and lazyHandle are packed into a dynamic argument bag and
        /// handed to that extension through the generic invoker. A null result from the extension
        /// keeps the incoming configuration, and so does a missing extension.
        /// </summary>
        private Konfiguracja ApplyConfigurationFromOrder(Konfiguracja adv, Broker.BrokerTypes.Order bbOrder)
        {
            if (RtExtensions.MethodExists(StringTable.CachedString5515()))
            {
                // ExpandoObject viewed as IDictionary lets the argument names come from runtime
                // strings rather than compile-time members.
                IDictionary<string, object> dynObj = new System.Dynamic.ExpandoObject();
                dynObj[StringTable.CachedString5516()] = adv;
                dynObj[StringTable.OrderArgumentName()] = bbOrder;
                dynObj[StringTable.CachedString5517()] = lazyHandle;
                // The invoker is looked up by name and closed over Konfiguracja, so its result can
                // be cast back to that type.
                MethodInfo extension = typeof(RtExtensions).GetMethod(StringTable.ExtensionInvokerName()).MakeGenericMethod(typeof(Konfiguracja));
                // The invoker is static, hence the null target for Invoke.
                adv = (Konfiguracja)(extension.Invoke(null, new object[] { StringTable.CachedString5515(), dynObj, adv }) ?? adv);
            }

            return adv;
        }

        /// <summary>
        /// Ustawia pola własne dokumentów
        /// </summary>
        /// <param name="nowyZK">Zamówienie od klienta</param>
        /// <param name="nowyDS">Dokument sprzedaży</param>
        /// <param name="nowyWZ">Wydanie zewnętrzne</param>
        /// <param name="dokumentyAktualne">Nazwy pól i ich wartości</param>
        private void CopyCustomFieldsToDocuments(
            IZamowienieOdKlienta nowyZK,
            IDokumentSprzedazy nowyDS,
            IWydanieZewnetrzne nowyWZ,
            Dictionary<string, string> dokumentyAktualne)
        {
            // Each pair is written to every document that is not null, in the order ZK, DS, WZ. A
            // failure stops the loop and rethrows with the key and value in the message and the
            // original as inner exception. Fields already written stay set.
            foreach (var dok in dokumentyAktualne)
            {
                try
                {
                    if (nowyZK != null)
                    {
                        // A null value is replaced by StringTable.TextItem21() before writing.
                        UstawWartoscPolaWlasnego<DokumentZK>(nowyZK.Dane, dok.Key, dok.Value?.ToString() ?? StringTable.TextItem21());
                    }

                    if (nowyDS != null)
                    {
                        UstawWartoscPolaWlasnego<DokumentDS>(nowyDS.Dane, dok.Key, dok.Value?.ToString() ?? StringTable.TextItem21());
                    }

                    if (nowyWZ != null)
                    {
                        UstawWartoscPolaWlasnego<DokumentWZ>(nowyWZ.Dane, dok.Key, dok.Value?.ToString() ?? StringTable.TextItem21());
                    }
                }
                catch (Exception exp)
                {
                    throw new Exception($"{StringTable.CachedString5518()}{dok.Key}{StringTable.CachedString5519()}{dok.Value}{StringTable.FieldAssignmentErrorEnd()}", exp);
                }
            }
        }

        /// <summary>
        /// Ustawia wartość pola wlasnego
        /// </summary>
        /// <param name="asortyment">Asortyment</param>
        /// <param name="nazwaPola">Name pola</param>
        /// <param name="wartoscPola">Wartość pola</param>
        private void SetItemCustomField(Asortyment asortyment, string nazwaPola, string wartoscPola)
        {
            // A blank name or value returns without touching the item, so this method cannot clear
            // a field.
            if (string.IsNullOrWhiteSpace(nazwaPola) || string.IsNullOrWhiteSpace(wartoscPola)) return;

            var polaWlasneAcc = lazyHandle.Value.UtworzPolaWlasneAdv2Accessor((EntityDataObjectBase)asortyment, true);
            var polaZnaleziono = false;

            // Simple custom fields are tried first, matched case-insensitively against either
            // their display name or their Id.
            var prostAcc = lazyHandle.Value.PodajObiektTypu<IProstePolaWlasne>();
            var prosteNazwy = prostAcc.PobierzProstePolaWlasne<Asortyment>();

            foreach (var poleProste in prosteNazwy)
            {
                if ((string.Compare(poleProste.Nazwa, nazwaPola, true) == 0) ||
                    (string.Compare(poleProste.Id, nazwaPola, true) == 0))
                {
                    // The value is set by reflection on the PolaWlasne object, using the field Id
                    // as the property name, and always as a string. The loop does not break, so
                    // every matching field is set.
                    PropertyInfo prop = asortyment.PolaWlasne.GetType().GetProperty(poleProste.Id);
                    prop.SetValue(asortyment.PolaWlasne, wartoscPola);

                    polaZnaleziono = true;
                }
            }

            // A match among simple fields ends the method, and advanced fields are never
            // consulted.
            if (polaZnaleziono == true) return;

            var accWlasnePolaZaawansowanego = lazyHandle.Value.PodajObiektTypu<IZaawansowanePolaWlasne>();

            // If advanced field definitions cannot be obtained, the method logs at information
            // level and returns without an error. This differs from an unknown field name, which
            // throws at the end.
            if (!accWlasnePolaZaawansowanego.SprobujPobracZaawansowanePolaWlasne(typeof(Asortyment), out var zaawansowaneNazwy))
            {
                EventLog.Write($"{StringTable.CachedString5520()}{typeof(Asortyment)}", EventLog.EventType.Information);
                return;
            }

            foreach (var poleZawansowane in zaawansowaneNazwy)
            {
                if ((string.Compare(poleZawansowane.Nazwa, nazwaPola, true) == 0) ||
                    (string.Compare(poleZawansowane.Id, nazwaPola, true) == 0))
                {
                    polaZnaleziono = true;

                    // Dictionary-backed fields need the key of an existing entry. The entry is
                    // found by comparing trimmed texts, and a value with no entry throws.
                    if (poleZawansowane.JestReferencjaDoSlownika == true)
                    {
                        var wartosci = polaWlasneAcc.PobierzWartosciTypuSlownikWlasny(poleZawansowane.Nazwa, true);

                        var el = wartosci.Where(t => t.Wartosc.Trim() == wartoscPola.Trim()).FirstOrDefault();

                        if (el is null)
                        {
                            throw new Exception($"{StringTable.CachedString5521()}{wartoscPola}{StringTable.CachedString5522()}{poleZawansowane.Nazwa}{StringTable.TextItem20()}");
                        }

                        polaWlasneAcc.UstawWartoscTypuSlownikWlasny(poleZawansowane.Nazwa, el.Klucz);
                    }
                    else
                    {
                        // Text and multiline text are stored as given. Integers and decimals are
                        // stored only when parsing succeeds; otherwise nothing is written, yet the
                        // field still counts as found, so no exception follows. Other types are
                        // ignored.
                        switch (poleZawansowane.Typ)
                        {
                            case TypSkalarnyZaawansowanegoPolaWlasnego.TEKST:
                                polaWlasneAcc.UstawWartoscTypuTekst(poleZawansowane.Nazwa, wartoscPola);
                                break;
                            case TypSkalarnyZaawansowanegoPolaWlasnego.TEKST_WIELOWIERSZOWY:
                                polaWlasneAcc.UstawWartoscTypuTekst(poleZawansowane.Nazwa, wartoscPola);
                                break;
                            case TypSkalarnyZaawansowanegoPolaWlasnego.LICZBA_CALKOWITA:
                                if (int.TryParse(wartoscPola, out var tempIntValue))
                                {
                                    polaWlasneAcc.UstawWartoscTypuLiczbaCalkowita(poleZawansowane.Nazwa, tempIntValue);
                                }
                                break;
                            case TypSkalarnyZaawansowanegoPolaWlasnego.LICZBA_RZECZYWISTA:
                                // Commas become dots and the invariant culture is used, so "12,5"
                                // is stored as 12.5. "1.234,5" becomes "1.234.5" and fails,
                                // leaving the field unchanged.
                                if (decimal.TryParse(wartoscPola.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out var tempDecValue))
                                {
                                    polaWlasneAcc.UstawWartoscTypuLiczbaRzeczywista(poleZawansowane.Nazwa, tempDecValue);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }

            // Reached only when neither a simple nor an advanced field matched the name or Id.
            if (polaZnaleziono == false)
            {
                throw new KeyNotFoundException($"{StringTable.CachedString5523()}{nazwaPola}{StringTable.CachedString5524()}{typeof(Asortyment)}{StringTable.TextItem20()}");
            }
        }

        /// <summary>
        /// Ustawia wartość pola wlasnego
        /// </summary>
        /// <param name="erpDokumentId">ID dokumentu</param>
        /// <param name="nazwaPola">Name pola</param>
        /// <param name="wartoscPola">Wartość pola</param>
        public void UstawWartoscPolaWlasnego(long erpDokumentId, string nazwaPola, string wartoscPola)
        {
            // Loads the customer order by its ERP Id and takes its document data, with no sales or
            // issue document. It then writes the field through the generic overload and saves the
            // order.
            var zamowienieAcc = lazyHandle.Value.ZamowieniaOdKlientow();

            var zamowienieObj = zamowienieAcc.Znajdz(z => z.Id == erpDokumentId);

            var dokument = GetDocumentData(zamowienieObj, null, null);

            UstawWartoscPolaWlasnego<DokumentZK>(dokument, nazwaPola, wartoscPola);

            SaveCustomerOrder(zamowienieObj, false);
        }

        /// <summary>
        /// Rezerwuje numer zgodnie z aktualnym parametryzowaniem numeracji.
        /// </summary>
        private void ReserveNumber(IObiektNumerowany onum, int numeratorWlasny)
        {
            // Reserves a number from the given numerator. Any reservation warning text is turned
            // into an exception, so a warning stops processing just like an error.
            onum.ZarezerwujNumer(numeratorWlasny);
            var msg = onum.SprawdzOstrzezeniaRezerwacji();
            if (!string.IsNullOrEmpty(msg))
                throw new Exception(StringTable.CachedString5526() + msg);
        }

        /// <summary>
        /// Chooses between two default statuses. Passing true gives Rozchod_Odlozony, and the
        /// default false gives Sprzedaz_OdlozoneWykonanie.
        /// </summary>
        private StatusDokumentu GetDefaultDocumentStatus(bool sprzedaz = false)
        {
            var statusyDomyslne = lazyHandle.Value.PodajObiektTypu<IStatusyDokumentow>().DaneDomyslne;
            if (sprzedaz)
            {
                return statusyDomyslne.Rozchod_Odlozony;
            }
            else
            {
                return statusyDomyslne.Sprzedaz_OdlozoneWykonanie;
            }
        }

        /// <summary>
        /// Przypisuje sposób dostawy w dokumencie (nagłówku)
        /// </summary>
        /// <param name="order">Broker Order</param>
        /// <param name="doc">SFERA document WZ or ZK</param>
        private void ApplyOrderShipment(Broker.BrokerTypes.Order order, Dokument doc)
        {
            // Any exception here is logged and swallowed. The document keeps whatever delivery
            // method and tracking number it had, and the caller continues.
            try
            {
                // Obtain name of delivery
                string sDelivery = order.Positions.Where(o => o.type == Broker.BrokerTypes.OrderPosition.PositionType.Shipping).FirstOrDefault()?.name;

                // In order.tracking_number we have number from courier (and before pipe we can have delivery method name)

                string sTrackingNumber = order.tracking_number;
                // A pipe splits the field into delivery name and numbers. "Courier X|123|456"
                // gives delivery "Courier X" and tracking "123" and "456" joined with the
                // TrackingNumberSeparator string, overriding the shipping position name.
                if (!string.IsNullOrEmpty(sTrackingNumber))
                {
                    if (sTrackingNumber.Contains('|'))
                    {
                        string[] sParsedNumbers = sTrackingNumber.Split('|');
                        sDelivery = sParsedNumbers.First();
                        sTrackingNumber = string.Join(StringTable.TrackingNumberSeparator(), sParsedNumbers.Skip(1));
                    }
                }

                // Optionally - we may use correlation between IAI/Baselinker/Shoper delivery name names and Sfera ones
                int? wlasneSposobDostawyId = null;
                // A mapping from settings can tie the broker's delivery name to a delivery method
                // Id. When the name is mapped, only that Id is searched; if no method has it, the
                // name lookup below is not tried.
                global::IdNamePairMapping wlasneSposobyDostaw = Settings.GetObject<global::IdNamePairMapping>(StringTable.DeliveryMappingKey());
                if (wlasneSposobyDostaw != null)
                {
                    if (wlasneSposobyDostaw.Contains(sDelivery))
                    {
                        wlasneSposobDostawyId = Convert.ToInt32(wlasneSposobyDostaw.GetValue(sDelivery).id);
                    }
                }

                var sposobyDostawyAcc = lazyHandle.Value.PodajObiektTypu<ISposobyDostaw>();

                InsERT.Moria.ModelDanych.SposobDostawy sposobDostawy = null;

                if (wlasneSposobDostawyId.HasValue == true)
                {
                    sposobDostawy = sposobyDostawyAcc.Dane.Wszystkie().Where(t => t.Id == wlasneSposobDostawyId).FirstOrDefault();
                }
                else if (string.IsNullOrEmpty(sDelivery) == false)
                {
                    // Both sides are lowercased and cut to 127 characters, so names that agree in
                    // their first 127 characters match. Either the method name or its operator may
                    // match.
                    var lextDelivery = StringExtension.Truncate(sDelivery.ToLower(), 127);

                    sposobDostawy = sposobyDostawyAcc.Dane.Wszystkie().
                        Where(w =>
                            (w.Nazwa.ToLower().Substring(0, w.Nazwa.Length > 127 ? 127 : w.Nazwa.Length) == lextDelivery) ||
                            (w.Operator.ToLower().Substring(0, w.Operator.Length > 127 ? 127 : w.Operator.Length) == lextDelivery)).
                        FirstOrDefault();

                    // A new delivery method is created only when this setting is on and no
                    // existing one matched. Its name and operator are both set to the delivery
                    // name truncated to 127 characters.
                    if (Settings.GetBool(StringTable.CreateDeliveryMethodKey()) == true)
                    {
                        if (sposobDostawy == null)
                        {
                            using (var nsd = sposobyDostawyAcc.Utworz())
                            {
                                nsd.Dane.Nazwa = StringExtension.Truncate(sDelivery, 127);
                                nsd.Dane.Operator = StringExtension.Truncate(sDelivery, 127);
                                nsd.Dane.WidocznyAdresDostawy = true;
                                nsd.Dane.WidocznyNumerPrzesylki = 1;
                                nsd.Zapisz();
                                sposobDostawy = nsd.Dane;
                            }
                        }
                    }
                }

                // With no match, the document's current delivery method is left unchanged.
                if (sposobDostawy is not null)
                {
                    doc.SposobDostawy = sposobDostawy;
                }

                // Any non-null tracking value is written, even an empty one, truncated to 64
                // characters.
                if (sTrackingNumber != null)
                {
                    doc.NumerPrzesylki = StringExtension.Truncate(sTrackingNumber, 64);
                }
            }
            catch (Exception exp)
            {
                EventLog.Write(exp, StringTable.DeliveryHeaderError());
            }
        }
    }
}
