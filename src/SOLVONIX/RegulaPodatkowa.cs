using System;
using System.Collections.Generic;
using System.Linq;
using static LorbeTor.ViesClient;
using LorbeTor;
using System.ComponentModel;
using Broker;
using static SOLVONIX.Sfera;
using Broker.BrokerHelpers;
using LorbeTor.REGON;
using Broker.BrokerTypes;

namespace SOLVONIX
{
    public class RegulaPodatkowa : ICloneable
	{
        #region Właściwości

		public IEnumerable<string> KrajPlatnika { get; set; }
		public IEnumerable<string> KrajOdbiorcy { get; set; }
		public IEnumerable<string> NIPPlatnika { get; set; }
		public TypKontrahenta RodzajNabywcy { get; set; }
		public StatusVIES StatusVies { get; set; }
        public VatNaZamowieniu VatNaPozycjachZamowienia { get; set; }
        /// <summary>
        /// <para>Kod opodatkowania o którym mowa w § 5 rozporządzenia w sprawie JPK_FA. Jeżeli z dokumentu wynika prawo nabywcy
        /// do odliczenia podatku wpisuje się wartość N_VAT.Pole nie może być używane do wykazania wewnątrzwspólnotowych dostaw towarów.</para>
        /// <para>§ 5 rozporzadzenia w sprawie JPK_FA:
        /// (1) W polu P_18A sekcji ZAW wpisuje się kod opodatkowania, o którym mowa w art. 106e ust. 2 pkt 16 ustawy, zaś w szczególnych przypadkach:</para>
        /// <para>-WSTO_EE dla określenia towaru, dla którego obowiązek podatkowy powstał na podstawie art. 21 ust. 2 w związku z art. 20 ust. 2 ustawy. 
        /// (wszystkie przypadki, w których powstaje obowiązek podatkowy, o którym mowa w art. 21 ust. 2 ustawy)</para>
        /// <para>-IED dla określenia dostawy towarów zolniej ze zw. ze zmianą sposobu opodatkowania ujętych w wykazie stanowiącym załącznik nr 12 do
        /// rozporządzenia Rady (WE) nr 1777/2005</para>
        /// <para>-TP dla określenia transakcji objętych przepisami art. 41 ust. 4a i ust. 4c ustawy,</para>
        /// <para>-TT_WNT dla określenia transportu, o którym mowa w art. 42 ust. 1 pkt 1 lit. l ustawy,</para>
        /// <para>-TT_D dla określenia transportu, o którym mowa w art. 42 ust. 1 pkt 1 lit. m ustawy.</para>
        /// <para>Nie używa się tego pola w przypadku, jeżeli z dokumentu wynika prawo do odliczenia.</para>
        /// <para>(2) W polu P_20 tabeli (na liście w podsekcji) SpWZ wpisuje się kody trybów szczególnych opodatkowania, o których mowa w rozdziale 6 działu XII ustawy, oraz:
        /// WSTO_EE i IED - w szczególnych przypadkach określonych w ust. 1;
        /// TP,TT_WNT i TT_D w szczególnych przypadkach określonych w ust. 1 podanych kodów wymienionych w tabeli kodów rodzaju transakcji (nagłówek N010),stanowiącej załącznik nr 1 do rozporządzenia;
        /// MR_T - dla towarów używanych, dzieł sztuki, przedmiotów kolekcjonerskich i antyków;
        /// MR_UZ - dla usług turystyki podróży;
        /// I-42,I-63 - dla podatnika podatku od wartości dodanej, dla którego dostawa towarów będąca przedmiotem transakcji ma miejsce na terytorium kraju lub terytorium państw trzecich</para>
        /// </summary>
        public string RodzajTransakcjiVat { get; set; }
        /// <summary>
        /// Znaczniki oznaczające obowiązek uwzględnienia w JPK_V7 sprzedaży magazynowej lub usług marketingowych.
        /// <para>B_ - sprzedaż towarów, o której mowa w art. 103 ust. 5aa ustawy</para>
        /// <para>MR_UR - sprzedaż usług turystyki podróży dla nabywcy, którym jest podatnik podatku od wartości dodanej, o której mowa w art. 103 ust. 5a ustawy</para>
        /// <para>I_31 - sprzedaż usług marketingowych</para>
        /// </summary>
        public IEnumerable<IdNamePair> OznaczenieJPK { get; set; }
        public IdNamePair ZerowaStawkaVAT { get; set; }
        public IdNamePair ZamienStawkeVAT { get; set; }
        public IdNamePair ZamienStawkeVATTransport { get; set; }
        /// <summary>
        /// Drugi obszar wykorzystywany do generowania numeru dokumentu, określający jego dodatkowe parametry.
        /// </summary>
        public string RozszerzenieNumeracji { get; set; }
        /// <summary>
        /// Rejestruj w KSeF
        /// </summary>
        public TrybRejestracjiKSeF RejestrujWKSeF { get; set; }

        #endregion
        #region Konstruktory

        public RegulaPodatkowa()
		{
            // Empty lists mean "any country" or "any tax ID" in the matching above, and they keep
            // Equals and SequenceEqual from receiving null.
            KrajPlatnika = new string[0];
            KrajOdbiorcy = new string[0];
            NIPPlatnika = new string[0];
        }

        #endregion

        #region ToString

        /// <summary>
        /// Used only to signal that no rule matched. It is caught inside ZastosujDoZamowienia.
        /// </summary>
        public class RegulaNiedopasowanaException : Exception
        {
            public RegulaNiedopasowanaException() { }
        }

        public override string ToString()
        {
            return this.ToString(true);
        }

        /// <summary>
        /// Peła wersja, używana w logach. 
        /// </summary>
        public string ToStringFull()
        {
            List<string> parts = new List<string>();
            // The trailing dot is dropped so that the extra parts can be appended after the ": "
            // separator.
            parts.Add(this.ToString(false).TrimEnd('.'));

            if (!string.IsNullOrWhiteSpace(this.RodzajTransakcjiVat))
            {
                parts.Add("Rodzaj transakcji VAT: " + this.RodzajTransakcjiVat);
            }

            if (this.OznaczenieJPK?.Any() == true)
            {
                parts.Add("Oznaczenie JPK: " + string.Join(", ", this.OznaczenieJPK));
            }

            // Only values with a non-empty id are listed, so an unset rate is left out of the log
            // text.
            if (!string.IsNullOrEmpty(this.ZerowaStawkaVAT?.id)) parts.Add($"Zerowa stawka VAT: {this.ZerowaStawkaVAT}");
            if (!string.IsNullOrEmpty(this.ZamienStawkeVAT?.id)) parts.Add($"Zmień stawkę VAT: {this.ZamienStawkeVAT}");
            if (!string.IsNullOrEmpty(this.ZamienStawkeVATTransport?.id)) parts.Add($"Zmień stawkę VAT na wszystkich pozycjach: {this.ZamienStawkeVATTransport}");

            if (!string.IsNullOrWhiteSpace(this.RozszerzenieNumeracji))
            {
                parts.Add("Rozszerzenie numeracji: " + this.RozszerzenieNumeracji);
            }

            // 0 is not a member of TrybRejestracjiKSeF and means that no KSeF mode was chosen.
            if (this.RejestrujWKSeF != 0)
            {
                parts.Add("Rejestruj w KSeF: " + this.RejestrujWKSeF.ToString(Locale.Texts.PL).ToLower());
            }

            // Every part is joined with ": ". The result looks like "Kraj platnika: PL: Kraj
            // odbiorcy: DE: Rozszerzenie numeracji: X".
            return String.Join(": ", parts);
        }

        #region ToString. Tworzy opis reguły w postaci " warunek1, warunek2."
        
        /// <summary>
        /// With true or false the output is the same: both build the condition list joined with ":
        /// ".
        /// </summary>
        public string ToString(bool short_descr)
        {
            List<string> r = new List<string>();

            string countriesBuyer = FormatCountries(KrajPlatnika);
            string countriesSeller = FormatCountries(KrajOdbiorcy);

            r.Add("Kraj platnika: "+countriesBuyer);
            r.Add("Kraj odbiorcy: "+countriesSeller);
            if (NIPPlatnika?.Any() == true)
            {
                // The joined tax IDs are passed a length of 100 so that long lists stay readable
                // in the rule list.
                r.Add("NIP platnika: " + NIPPlatnika.UIFriendlyJoin(", ", 100));
            }

            if (VatNaPozycjachZamowienia != VatNaZamowieniu.Dowolny)
            {
                r.Add(VatNaPozycjachZamowienia == VatNaZamowieniu.WszystkiePozycjeVAT0 ? "Wszystkie pozycje VAT0%" : "Żadna pozycja nie ma VAT0%");
            }

            if (RodzajNabywcy != TypKontrahenta.Dowolny)
            {
                r.Add($"Rodzaj nabywcy: {RodzajNabywcy.ToString(Locale.Texts.PL)}");
            }

            if (StatusVies != StatusVIES.NieSprawdzaj)
            {
                r.Add($"Status VIES: {StatusVies.ToString(Locale.Texts.PL)}");
            }
            
            return String.Join(": ", r);
        }

        /// <summary>
        /// Wyświetlanie skrócone, w liście reguł np. w ustawieniach
        /// </summary>
        internal static string FormatCountries(IEnumerable<string> list_of_countries)
        {
            var ret = "dowolny";
            // Null or empty means no country restriction and is shown as "dowolny".
            if (list_of_countries?.Any() == true)
            {
                if (
                    !(list_of_countries.Where( x => CountryNamesTranslations.IsEU(x) ).Count() <
                    CountryNamesTranslations.countryData.Where( x => x.is_eu ).Count())
                )
                {
                    if (list_of_countries.Where(x => CountryNamesTranslations.IsEU(x)).Count() == CountryNamesTranslations.countryData.Where(x => x.is_eu).Count())
                    {
                        if (list_of_countries.Contains("PL",StringComparer.InvariantCultureIgnoreCase))
                        {
                            ret = "Kraje UE bez Polski";
                        }
                        else
                        {
                            ret = "Wszystkie kraje UE";
                        }
                    }
                    else
                    {
                        var selected_eu_countries = 
                            list_of_countries.Except(
                                CountryNamesTranslations.countryData.Where(x => x.is_eu).Select(x => x.iso_code),
                                StringComparer.InvariantCultureIgnoreCase
                            );
                        // Shows the entries of the list that are not among the EU country codes.
                        ret = "Kraje UE " + selected_eu_countries.UIFriendlyJoin(", ", 70);
                    }
                }
                else if(list_of_countries.Count() == CountryNamesTranslations.countryData.Count())
                {
                    ret = "Wszystkie kraje";
                }
                else if (list_of_countries.Count() > CountryNamesTranslations.countryData.Count() - 10)
                {
                    // When the list holds more than all countries minus 10, the text names the
                    // countries left out instead. For example, with 250 known countries and 245
                    // selected, only the 5 missing codes are shown.
                    ret = "Vat do: " + CountryNamesTranslations.countryData.Select(x => x.iso_code).Except(list_of_countries).UIFriendlyJoin(", ", 80);
                }
                else if(list_of_countries.SequenceEqual(
                    CountryNamesTranslations.countryData.Except(
                        CountryNamesTranslations.countryData.Where(x => x.is_eu)
                        ).Select(x => x.iso_code)
                    ))
                {
                    ret = "Kraje spoza UE";
                }
                else
                {
                    ret = list_of_countries.UIFriendlyJoin(", ", 80);
                }

            }
            return ret;
        }


        #endregion
        #endregion


        /// <summary>
        /// Compares the country and tax ID lists by order and content, plus buyer type, VIES
        /// status, numbering suffix and KSeF mode. The zero-rate condition, the VAT fields and the
        /// JPK marks are not compared. Calling this on a rule whose lists are null throws.
        /// </summary>
        public bool Equals(RegulaPodatkowa other)
        {
            return
                KrajOdbiorcy.SequenceEqual(other.KrajOdbiorcy) &&
                KrajPlatnika.SequenceEqual(other.KrajPlatnika) &&
                NIPPlatnika.SequenceEqual(other.NIPPlatnika) &&
                RodzajNabywcy == other.RodzajNabywcy &&
                StatusVies == other.StatusVies &&
                RozszerzenieNumeracji == other.RozszerzenieNumeracji &&
                RejestrujWKSeF == other.RejestrujWKSeF;
        }

        /// <summary>
        /// Zastosuj regulę do zamówienia
        /// </summary>
        public static RegulaPodatkowa ZastosujDoZamowienia(Order order)
		{
			ViesStatus vies_status = default(ViesStatus);
			// Defaults to Ignoruj when the setting is absent.
			ErrorHandling reg_error_handling = Settings.GetEnum("FakturaSFZ_ReguluPodatkowa_Error", ErrorHandling.Ignoruj, false);

			var country_iso_code = order.CustomerPayment.country_iso_code;
            var shipping_country_iso_code = order.CustomerShipping.country_iso_code;
            var vat_id = order.CustomerPayment.GetNormalizedVatId();
            var typ_kontrahenta = order.CustomerPayment.IsCompany() ? TypKontrahenta.Firma : TypKontrahenta.Osoba;

			// A missing payer country is treated as "PL". A missing delivery country falls back to
			// the payer country, so the two conditions are never checked against an empty code.
			if (string.IsNullOrEmpty(country_iso_code))
				country_iso_code = "PL";
			if(string.IsNullOrEmpty(shipping_country_iso_code))
                shipping_country_iso_code = country_iso_code;

            var reguly = Settings.GetObject<RegulaPodatkowa[]>("Reguly_Podatkowe");

            try
            {
                if (reguly?.Any() == true)
                {
                    // True only when the order has at least one position and every position has a
                    // 0 VAT rate. An order with no positions gives false here, so it never matches
                    // WszystkiePozycjeVAT0.
                    bool do_all_positions_have_tax = order.Positions.Count > 0 && order.Positions.Where(x => x.Price.vat_rate == 0).Count() == order.Positions.Count;
                    // With no positions this is false, so an empty order matches ZadnaPozycjaVAT0.
                    bool any_position_has_zero_vat = order.Positions.Where(x => x.Price.vat_rate == 0).Any();

                    // activeRules is a lazy query. Each Any, FirstOrDefault and foreach below
                    // re-runs the filter, including the Settings.GetBool call. A null or empty
                    // country or tax ID list on a rule matches every order. A tax ID list matches
                    // only when the normalized tax ID is present and
                    // "FS_Oplac_Krajowa_gdy_VatID_PL" is on.
                    var activeRules = reguly.Where(regula =>
                        (regula.KrajPlatnika?.Any() != true || regula.KrajPlatnika.Contains(country_iso_code, StringComparer.CurrentCultureIgnoreCase)) &&
                        (regula.KrajOdbiorcy?.Any() != true || regula.KrajOdbiorcy.Contains(shipping_country_iso_code, StringComparer.CurrentCultureIgnoreCase)) &&
                        (regula.NIPPlatnika?.Any() != true || (!string.IsNullOrWhiteSpace(vat_id) && regula.NIPPlatnika.Contains(vat_id, StringComparer.CurrentCultureIgnoreCase) && Settings.GetBool("FS_Oplac_Krajowa_gdy_VatID_PL"))) &&
                        (regula.RodzajNabywcy == TypKontrahenta.Dowolny || regula.RodzajNabywcy == typ_kontrahenta) &&
                        (regula.VatNaPozycjachZamowienia == VatNaZamowieniu.Dowolny || (regula.VatNaPozycjachZamowienia == VatNaZamowieniu.WszystkiePozycjeVAT0 && do_all_positions_have_tax) || (regula.VatNaPozycjachZamowienia == VatNaZamowieniu.ZadnaPozycjaVAT0 && !any_position_has_zero_vat))
                    );

                    // VIES is queried only when the first matching rule asks for a status. If that
                    // rule is NieSprawdzaj, the loop below is skipped and no VIES lookup happens,
                    // even when later rules would need one. The order of rules in
                    // "Reguly_Podatkowe" therefore decides whether VIES is contacted.
                    if (activeRules.Any() && activeRules.FirstOrDefault().StatusVies != StatusVIES.NieSprawdzaj)
                    {
                        vies_status = ViesClient.CheckVIESStatus(order.CustomerPayment.vat_id, country_iso_code, out string vies_status_comment);
                        EventLog.Write($"Sprawdzanie statusu VIES dla {order.CustomerPayment.vat_id} (country: {country_iso_code}): {vies_status.ToString(Locale.Texts.PL)}. Komentarz: {vies_status_comment}", EventLog.EventType.Information);

                        // The dictionary is created on demand so that the raw VIES comment can
                        // always be stored with the order.
                        if(order.ExtendedProperties == null)
                        {
                            order.ExtendedProperties = new Dictionary<string, object>();
                        }

                        order.ExtendedProperties["vies_check_response"] = vies_status_comment;

                        // This exception is not a RegulaNiedopasowanaException, so it is not
                        // caught below and reaches the caller. It fires for any response other
                        // than Valid.
                        if(Settings.GetBool("Message_On_Failed_VIES_Check") && vies_status != ViesStatus.Valid)
                        {
                            string msg = $"Sprawdzanie statusu VIES dla {order.CustomerPayment.vat_id} (country: {country_iso_code}): {vies_status.ToString(Locale.Texts.PL)}";
                            throw new Exception(msg);
                        }

                        foreach (RegulaPodatkowa regula in activeRules)
                        {
                            // The cast relies on the numeric values of StatusVIES. A rule whose
                            // value is 1 matches only a Valid VIES response, and a rule whose
                            // value is 2 matches any other response. The first rule in list order
                            // that fits is returned, and a NieSprawdzaj rule placed after it still
                            // accepts the order whatever VIES answered.
                            if (regula.StatusVies != StatusVIES.NieSprawdzaj && (int)regula.StatusVies == ((vies_status == ViesStatus.Valid) ? 1 : 2))
                            {
                                return regula;
                            }
                            else if (regula.StatusVies == StatusVIES.NieSprawdzaj)
                            {
                                return regula;
                            }
                        }

                        throw new RegulaNiedopasowanaException();
                    }
                    if (activeRules.Any())
                    {
                        return activeRules.FirstOrDefault();
                    }

                    // Reached when rules exist but none matches. The same catch handles it as an
                    // unmatched rule from the VIES loop.
                    throw new RegulaNiedopasowanaException();
                }
            }
            catch (RegulaNiedopasowanaException) {
                // Only Wylacz turns an unmatched rule into an error. Any other setting, including
                // the default Ignoruj, falls through and returns null. Null is also returned when
                // no rules are configured, so callers must handle it.
                if (reg_error_handling == ErrorHandling.Wylacz)
				{
					// vies_status stays at its default when VIES was never queried.
					throw new Exception($"Nie dopasowano reguły podatkowej dla zamówienia:\n" +
                        $"Kraj płatnika: {country_iso_code}\n" +
                        $"Kraj odbiorcy: {shipping_country_iso_code}\n" +
                        $"Status VIES: {vies_status.ToString(Locale.Texts.PL)}\n" +
                        $"Rodzaj kontrahenta: {typ_kontrahenta}\n" +
                        $"(można zignorować w Ustawieniach -> Zamówienia -> Wyliczaj VAT i NKPiR)");
                }
            }
			return null;
        }

        public enum TrybRejestracjiKSeF
        {
            [Description("Nigdy nie rejestruj w KSeF")]
            Nigdy = 1,
            [Description("Zawsze rejestruj w KSeF")]
            Zawsze = 2
        }

        public object Clone()
        {
            // Shallow copy: the country lists, the JPK marks and the IdNamePair values stay shared
            // with the source rule.
            return this.MemberwiseClone();
        }
        public enum VatNaZamowieniu
        {
            [Description("(bez znaczenia)")]
            Dowolny = 0,
            [Description("Wszystkie pozycje mają stawkę VAT 0%")]
            WszystkiePozycjeVAT0,
            [Description("Żadna pozycja nie ma stawki VAT 0%")]
            ZadnaPozycjaVAT0
        }
        /// <summary>
        /// Marker value: id "$erp" means the VAT rate is left for the ERP to compute rather than
        /// naming a rate.
        /// </summary>
        public static IdNamePair UzyjVatERP = new IdNamePair
        {
            id = "$erp",
            name = "{wyliczony przez ERP}"
        };
    }
}
