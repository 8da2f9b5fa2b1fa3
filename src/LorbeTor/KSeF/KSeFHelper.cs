/*
 * Maps source-system codes onto the KSeF FA3 enum types, rewrites a Faktura so its identifying
 * data is masked, and builds a QR verification link. The country and currency mappers rely on
 * Enum.Parse. The procedure, VAT-rate and GTU mappers scan each enum member's XmlEnum name, so
 * they match the serialized XML value rather than the C# member name. Every mapper throws when
 * nothing matches. PrzygotujDoSandboxa feeds each party's fields through the internal PaddedNIP,
 * MaskWords, MaskPhone and MaskEmail helpers. The class holds no state, so the methods can be
 * called in any order.
 */
using System;
using System.Linq;
using LorbeTor.KSeF.FA3;

namespace LorbeTor.KSeF {
    public class KSeFHelper {

        #region MappingStrategy
        /// <summary>
        /// Comparison and parsing both ignore case. Any parse failure is replaced by an
        /// ArgumentException carrying the code, and the original exception is dropped. A null code
        /// also ends there, because Enum.Parse rejects null inside the try.
        /// </summary>
        public static TKodyKrajowUe ISOtoTKodyKrajowUe(string iso_code) {
            if (String.Compare(iso_code, "UK", true) == 0)
                iso_code = "GB"; // Zamiana UK na GB, ponieważ ENUMy w KSEFie mają kod GB.
            try {
                return (TKodyKrajowUe)System.Enum.Parse(typeof(TKodyKrajowUe), iso_code, true);
            }
            catch {
                throw new ArgumentException("Nie znaleziono wartości enuma TKodyKrajowUe dla kodu ISO: " + iso_code);
            }
        }

        /// <summary>
        /// Follows the same rules as ISOtoTKodyKrajowUe, so "uk" or "Uk" resolves exactly as "GB"
        /// would.
        /// </summary>
        public static TKodKraju ISOtoTKodKraju(string iso_code) {
            if (String.Compare(iso_code, "UK", true) == 0)
                iso_code = "GB"; // Zamiana UK na GB, ponieważ ENUMy w KSEFie mają kod GB.
            try {
                return (TKodKraju)System.Enum.Parse(typeof(TKodKraju), iso_code, true);
            }
            catch {
                throw new ArgumentException("Nie znaleziono wartości enuma TKodKraju dla kodu ISO: " + iso_code);
            }
        }
        /// <summary>
        /// This mapper has no UK-style alias. The code must name a member, ignoring case, so "pln"
        /// and "PLN" give the same result.
        /// </summary>
        public static TKodWaluty ISOtoTKodWaluty(string iso_code) {
            try {
                return (TKodWaluty)System.Enum.Parse(typeof(TKodWaluty), iso_code, true);
            }
            catch {
                throw new ArgumentException("Nie znaleziono wartości enuma TKodWaluty dla kodu ISO: " + iso_code);
            }
        }
        /// <summary>
        /// Members without an XmlEnum attribute are skipped. A null jpk_code equals no name, so it
        /// ends in the ArgumentException below.
        /// </summary>
        public static TOznaczenieProcedury JPKtoTOznaczenieProcedury(string jpk_code) {
            foreach(TOznaczenieProcedury op in Enum.GetValues(typeof(TOznaczenieProcedury))) {
                System.Xml.Serialization.XmlEnumAttribute xea = (System.Xml.Serialization.XmlEnumAttribute) Attribute.GetCustomAttribute(typeof(TOznaczenieProcedury).GetField(op.ToString()), typeof(System.Xml.Serialization.XmlEnumAttribute));
                if(xea != null && String.Equals(xea.Name, jpk_code, StringComparison.OrdinalIgnoreCase)) {
                    return op;
                }
            }
            throw new ArgumentException("Nie znaleziono wartości enuma dla kodu JPK: " + jpk_code);
        }
        /// <summary>
        /// A rate above zero is decided by the rate alone and vat_code is not read. A rate of zero
        /// or below is decided by vat_code alone, and a null vat_code throws NullReferenceException
        /// at the switch.
        /// </summary>
        public static TStawkaPodatku VatRateCodeToTStawkaPodatku(decimal vat_rate, string vat_code) {
            TStawkaPodatku tstawka = TStawkaPodatku.Item23;
            if (vat_rate > 0) {
                foreach (TStawkaPodatku op in Enum.GetValues(typeof(TStawkaPodatku))) {
                    System.Xml.Serialization.XmlEnumAttribute xea = (System.Xml.Serialization.XmlEnumAttribute)Attribute.GetCustomAttribute(typeof(TStawkaPodatku).GetField(op.ToString()), typeof(System.Xml.Serialization.XmlEnumAttribute));
                    // A positive rate must equal a numeric XmlEnum name, e.g. 23m matches "23". If
                    // no name matches, e.g. for 7.5m, an ArgumentException is thrown.
                    if (xea != null && decimal.TryParse(xea?.Name, out decimal _xea) &&  vat_rate == _xea) {
                        return op;
                    }
                }
                throw new ArgumentException("Nie znaleziono wartości enuma TStawkaPodatku dla stawki: " + vat_rate);
            }
            else {
                // ToUpper makes the codes case-insensitive. Trailing-dot forms are accepted only
                // for ZW, OO and NP. For example, "np." maps to NpI while "npii" maps to NpIi.
                switch (vat_code.ToUpper()) {
                    case "ZW":
                    case "ZW.":
                        tstawka = TStawkaPodatku.Zw;
                        break;
                    case "OO":
                    case "OO.":
                        tstawka = TStawkaPodatku.Oo;
                        break;
                    case "NP":
                    case "NP.":
                        tstawka = TStawkaPodatku.NpI;
                        break;
                    case "NPII":
                        tstawka = TStawkaPodatku.NpIi;
                        break;
                    case "0":
                        tstawka = TStawkaPodatku.Item0Kr;
                        break;
                    case "WDT":
                        tstawka = TStawkaPodatku.Item0Wdt;
                        break;
                    case "EX":
                        tstawka = TStawkaPodatku.Item0Ex;
                        break;
                    default:
                        // This throws a plain Exception rather than the ArgumentException used by
                        // the other mappers, so a catch for ArgumentException alone will not stop
                        // it.
                        throw new Exception("Nieznany kod stawki VAT dla stawki 0: " + vat_code);
                }
            }
            return tstawka;
        }
        public static Tgtu GTUtoTGtu(string gtu) {
            // Uppercasing and dropping underscores first lets "gtu_01", "GTU01" and "Gtu01" all
            // continue as "GTU01".
            gtu = gtu.ToUpper().Replace("_", "");
            if (!gtu.StartsWith("GTU0", StringComparison.OrdinalIgnoreCase) && gtu.Length == 4) {
                // A 4-character code that lacks the "GTU0" prefix has its first three characters
                // replaced, e.g. "GTU1" becomes "GTU01" and then "GTU_01", while "GTU10" stays as
                // it is. A null input throws.
                gtu = "GTU0" + gtu.Substring(3);
            }
            // An underscore is inserted after every "GTU", so "GTU01" becomes "GTU_01". That
            // string is then compared case-insensitively with the XmlEnum names.
            gtu = gtu.Replace("GTU", "GTU_");
            foreach (Tgtu op in Enum.GetValues(typeof(Tgtu))) {
                System.Xml.Serialization.XmlEnumAttribute xea = (System.Xml.Serialization.XmlEnumAttribute)Attribute.GetCustomAttribute(typeof(Tgtu).GetField(op.ToString()), typeof(System.Xml.Serialization.XmlEnumAttribute));
                if (xea != null && String.Equals(xea.Name,gtu, StringComparison.OrdinalIgnoreCase)) {
                    return op;
                }
            }
            throw new ArgumentException("Nie znaleziono wartości enuma dla kodu GTU: " + gtu);
        }

        /// <summary>
        /// The invoice is modified in place and the same instance is returned. Podmiot1, Podmiot2,
        /// their DaneIdentyfikacyjne, Fa and Fa.FaWiersz must be non-null or a
        /// NullReferenceException is thrown. Addresses, contact lists and Podmiot3 may be null and
        /// are then skipped.
        /// </summary>
        public static Faktura PrzygotujDoSandboxa(Faktura faktura) {
            // -- PRZYGOTOWANIE FAKTURY DO WYSŁANIA -- /
            //Sprzedawca
            faktura.Podmiot1.DaneIdentyfikacyjne.Nip = PaddedNIP(faktura.Podmiot1.DaneIdentyfikacyjne.Nip);
            faktura.Podmiot1.DaneIdentyfikacyjne.Nazwa = MaskWords(faktura.Podmiot1.DaneIdentyfikacyjne.Nazwa);
            faktura.Naglowek.SystemInfo = MaskWords(faktura.Naglowek.SystemInfo);
            // For Adres only AdresL1 and AdresL2 are masked. For AdresKoresp, Ulica inside
            // AdresPol or AdresZagr is masked as well.
            if (faktura.Podmiot1.Adres != null) {

                faktura.Podmiot1.Adres.AdresL1 = MaskWords(faktura.Podmiot1.Adres.AdresL1);
                faktura.Podmiot1.Adres.AdresL2 = MaskWords(faktura.Podmiot1.Adres.AdresL2);
            }

            if (faktura.Podmiot1.AdresKoresp != null) {
                faktura.Podmiot1.AdresKoresp.AdresL1 = MaskWords(faktura.Podmiot1.AdresKoresp.AdresL1);
                faktura.Podmiot1.AdresKoresp.AdresL2 = MaskWords(faktura.Podmiot1.AdresKoresp.AdresL2);
                if (faktura.Podmiot1.AdresKoresp.AdresPol != null) {
                    faktura.Podmiot1.AdresKoresp.AdresPol.Ulica = MaskWords(faktura.Podmiot1.AdresKoresp.AdresPol.Ulica);
                }
                if (faktura.Podmiot1.AdresKoresp.AdresZagr != null) {
                    faktura.Podmiot1.AdresKoresp.AdresZagr.Ulica = MaskWords(faktura.Podmiot1.AdresKoresp.AdresZagr.Ulica);
                }
            }
            if (faktura.Podmiot1.DaneKontaktowe != null) {
                foreach (var dk in faktura.Podmiot1.DaneKontaktowe) {
                    dk.Email = MaskEmail(dk.Email);
                    dk.Telefon = MaskPhone(dk.Telefon);
                }
            }


            //Nabywca
            faktura.Podmiot2.DaneIdentyfikacyjne.Nip = PaddedNIP(faktura.Podmiot2.DaneIdentyfikacyjne.Nip);
            // NrVatUe goes through PaddedNIP too, so a number such as "DE123456789" becomes
            // "DE1111111111", always with ten digits after the prefix.
            faktura.Podmiot2.DaneIdentyfikacyjne.NrVatUe = PaddedNIP(faktura.Podmiot2.DaneIdentyfikacyjne.NrVatUe);
            faktura.Podmiot2.DaneIdentyfikacyjne.Nazwa = MaskWords(faktura.Podmiot2.DaneIdentyfikacyjne.Nazwa);
            if (faktura.Podmiot2.Adres != null) {
                faktura.Podmiot2.Adres.AdresL1 = MaskWords(faktura.Podmiot2.Adres.AdresL1);
                faktura.Podmiot2.Adres.AdresL2 = MaskWords(faktura.Podmiot2.Adres.AdresL2);
            }
            if (faktura.Podmiot2.AdresKoresp != null) {
                faktura.Podmiot2.AdresKoresp.AdresL1 = MaskWords(faktura.Podmiot2.AdresKoresp.AdresL1);
                faktura.Podmiot2.AdresKoresp.AdresL2 = MaskWords(faktura.Podmiot2.AdresKoresp.AdresL2);
                if (faktura.Podmiot2.AdresKoresp.AdresPol != null) {
                    faktura.Podmiot2.AdresKoresp.AdresPol.Ulica = MaskWords(faktura.Podmiot2.AdresKoresp.AdresPol.Ulica);
                }
                if (faktura.Podmiot2.AdresKoresp.AdresZagr != null) {
                    faktura.Podmiot2.AdresKoresp.AdresZagr.Ulica = MaskWords(faktura.Podmiot2.AdresKoresp.AdresZagr.Ulica);
                }
            }
            if (faktura.Podmiot2.DaneKontaktowe != null) {
                foreach(var dk in faktura.Podmiot2.DaneKontaktowe) {
                    dk.Email = MaskEmail(dk.Email);
                    dk.Telefon = MaskPhone(dk.Telefon);
                }
            }

            // A null or empty Podmiot3 skips this block. Each entry's fields are masked by the
            // same steps as the seller and buyer.
            if (faktura.Podmiot3?.Any() == true) {
                for (int i = 0; i < faktura.Podmiot3.Count(); ++i) {
                    FakturaPodmiot3 pm = faktura.Podmiot3[i];

                    pm.DaneIdentyfikacyjne.Nip = PaddedNIP(pm.DaneIdentyfikacyjne.Nip);
                    pm.DaneIdentyfikacyjne.NrVatUe = PaddedNIP(pm.DaneIdentyfikacyjne.NrVatUe);
                    pm.DaneIdentyfikacyjne.Nazwa = MaskWords(pm.DaneIdentyfikacyjne.Nazwa);
                    if (pm.Adres != null) {
                        pm.Adres.AdresL1 = MaskWords(pm.Adres.AdresL1);
                        pm.Adres.AdresL2 = MaskWords(pm.Adres.AdresL2);
                    }
                    if (pm.AdresKoresp != null) {
                        pm.AdresKoresp.AdresL1 = MaskWords(pm.AdresKoresp.AdresL1);
                        pm.AdresKoresp.AdresL2 = MaskWords(pm.AdresKoresp.AdresL2);
                        if (pm.AdresKoresp.AdresPol != null) {
                            pm.AdresKoresp.AdresPol.Ulica = MaskWords(pm.AdresKoresp.AdresPol.Ulica);
                        }
                        if (pm.AdresKoresp.AdresZagr != null) {
                            pm.AdresKoresp.AdresZagr.Ulica = MaskWords(pm.AdresKoresp.AdresZagr.Ulica);
                        }
                    }
                    if (pm.DaneKontaktowe != null) {
                        foreach (var dk in pm.DaneKontaktowe) {
                            dk.Email = MaskEmail(dk.Email);
                            dk.Telefon = MaskPhone(dk.Telefon);
                        }
                    }
                    faktura.Podmiot3[i] = pm;
                }
            }


            // A date counts as old when it is more than one day before now. For example, a P1
            // three days back gives TotalDays of about 3 and is reset to yesterday at the current
            // time of day. Dates within the last day, or in the future, give TotalDays of 1 or
            // less and are kept.
            TimeSpan ts_p1 = DateTime.Now - faktura.Fa.P1;
            TimeSpan ts_p6 = DateTime.Now - faktura.Fa.P6;
            if (ts_p1.TotalDays > 1) {
                faktura.Fa.P1 = DateTime.Now.AddDays(-1);
            }
            if (ts_p6.TotalDays > 1) {
                faktura.Fa.P6 = DateTime.Now.AddDays(-1);
            }
            // A null Indeks stays null. "ABC-1234" becomes "A******4".
            for (int i = 0; i < faktura.Fa.FaWiersz.Count; ++i) {
                faktura.Fa.FaWiersz[i].Indeks = MaskWords(faktura.Fa.FaWiersz[i].Indeks);
            }


            return faktura;
        }

        #region HelperMethods
        /// <summary>
        /// Zamienia cyfry numeru NIP (od 10 znaków) na powtórzoną pierwszą cyfrę, zachowując dwuliterowy prefiks kraju.
        /// </summary>
        internal static string PaddedNIP(string nipToPad) {
            // Null and any string shorter than 10 characters are returned unchanged, for example
            // "123456789".
            if (nipToPad?.Length >= 10) {
                string nip = nipToPad;

                string prefix = "";
                // The prefix is split off only when both leading characters are letters. For
                // example, "PL1234567890" becomes "PL" plus "1111111111".
                if (Char.IsLetter(nipToPad[0]) && Char.IsLetter(nipToPad[1])) {
                    prefix = nip.Substring(0, 2);
                    nip = nip.Substring(2);
                }

                char firstchr = nip[0];
                // When the remainder starts with a non-digit, the input is returned as it was, so
                // "ATU12345678" passes through untouched.
                if (Char.IsDigit(firstchr))
                    nip = new string(firstchr, 10);
                return prefix + nip;
            }
            return nipToPad;
        }
        /// <summary>
        /// Zamienia znaki wyrazów na gwiazdki; w wyrazach od 4 znaków zachowuje pierwszy i ostatni znak.
        /// </summary>
        internal static string MaskWords(string text) {
            if (text == null) return null;
            // Only ' ' separates words. Runs of spaces and leading or trailing spaces vanish after
            // the join, and tabs stay inside words. A blank or whitespace-only text becomes "".
            string[] words = text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            for(int i = 0; i < words.Length; ++i) {
                string word = words[i];
                // "Kowalski" becomes "K******i", while "ul." becomes "***". Each word keeps its
                // length.
                if (word.Length >= 4) {
                    for (int j = 1; j < word.Length - 1; word = word.Remove(j, 1).Insert(j, "*"), ++j)                        ;
                }
                else {
                    for (int j = 0; j < word.Length; word = word.Remove(j, 1).Insert(j, "*"), ++j);
                }
                words[i] = word;
            }
            text = String.Join(" ", words);
            return text;
        }
        /// <summary>
        /// Pozostawia w numerze telefonu tylko cyfry i znak '+', a wszystkie cyfry zamienia na pierwszą cyfrę numeru.
        /// </summary>
        internal static string MaskPhone(string phone) {
            if (phone == null) return null;
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            // Separators are dropped first, so "+48 600-123-456" becomes "+48600123456" and then
            // "+44444444444".
            foreach (char c in phone) {
                if (Char.IsDigit(c) || c == '+') {
                    builder.Append(c);
                }
            }
            phone = builder.ToString();
            char? firstDigit = null;
            foreach (char znak in phone) {
                if (Char.IsDigit(znak)) {
                    firstDigit = znak;
                    break;
                }
            }

            // With no digit present, the filtered string is returned as it is, so "brak" gives "".
            if (firstDigit != null) {
                builder.Clear();
                foreach (char c in phone) {
                    if (Char.IsDigit(c))
                        builder.Append(firstDigit.Value);
                    else
                        builder.Append(c);
                }
                phone = builder.ToString();
            }
            return phone;
        }
        /// <summary>
        /// Sprawdza wszystkie znaki emaila, przepuszczając jedynie @ i .(kropki), podmieniając każdą inna literę na 'a'.
        /// </summary>
        internal static string MaskEmail(string email) {
            if (email == null) return null;
            var builder = new System.Text.StringBuilder();
            foreach (char c in email) {
                if (c == '@' || c == '.')
                    builder.Append(c);
                else
                    builder.Append('a');
            }
            return builder.ToString();
        }
        #endregion
        #endregion MappingStrategy

        #region Generateing URL

        /// <summary>
        /// The nip is placed in the path as given, and the date is formatted day-month-year with
        /// hyphens. is_sandbox only switches the host to its test variant.
        /// </summary>
        public static string GenerateURL(string nip, DateTime data_wystawienia, string skrot_dokumentu, bool is_sandbox = false) {
            string urlSafeHash = skrot_dokumentu;
            // Converts Base64 into the URL-safe alphabet with padding removed, so "ab+/cd=="
            // becomes "ab-_cd". A null skrot_dokumentu throws NullReferenceException here.
            urlSafeHash = urlSafeHash.Replace('+', '-').Replace('/', '_').TrimEnd('=');
            return $"https://qr{(is_sandbox ? "-test" : "")}.ksef.mf.gov.pl/invoice/{nip}/{data_wystawienia:dd-MM-yyyy}/{urlSafeHash}";
        }
        #endregion
    }
}
