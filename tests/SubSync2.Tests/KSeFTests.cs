using LorbeTor.KSeF;
using LorbeTor.KSeF.FA3;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using Xunit;

namespace SubSync2.Tests
{
    public class KSeFTests
    {
        private const string SellerNip = "5261040828";

        /// <summary>
        /// An invoice as the program fills it through KSeFHelper's mappings: one line at 23%, one at 8%,
        /// the per-rate net sums and taxes and the total due taken from the lines.
        /// </summary>
        private static Faktura TwoRateInvoice(DateTime issued)
        {
            var fa = new FakturaFa
            {
                KodWaluty = KSeFHelper.ISOtoTKodWaluty("pln"),
                P1 = issued,
                P2 = "FV/1/2025",
                P6 = issued,
                P6Specified = true,
                Adnotacje = new FakturaFaAdnotacje
                {
                    P16 = TWybor12.Item2, P17 = TWybor12.Item2, P18 = TWybor12.Item2, P18A = TWybor12.Item2, P23 = TWybor12.Item2,
                    Zwolnienie = new FakturaFaAdnotacjeZwolnienie { P19N = TWybor1.Item1, P19NSpecified = true },
                    NoweSrodkiTransportu = new FakturaFaAdnotacjeNoweSrodkiTransportu { P22N = TWybor1.Item1, P22NSpecified = true },
                    PMarzy = new FakturaFaAdnotacjePMarzy { PPMarzyN = TWybor1.Item1, PPMarzyNSpecified = true },
                },
                RodzajFaktury = TRodzajFaktury.Vat,
            };
            fa.FaWiersz.Add(Line(1, "Kabel", 2m, 100.00m, KSeFHelper.VatRateCodeToTStawkaPodatku(23m, "23")));
            fa.FaWiersz.Add(Line(2, "Ksiazka", 3m, 50.00m, KSeFHelper.VatRateCodeToTStawkaPodatku(8m, "8")));

            decimal Net(TStawkaPodatku s) => fa.FaWiersz.Where(w => w.P12 == s).Sum(w => w.P11);
            decimal Tax(TStawkaPodatku s) => Math.Round(Net(s) * Rate(s) / 100m, 2);
            fa.P131 = Net(TStawkaPodatku.Item23); fa.P131Specified = true;
            fa.P141 = Tax(TStawkaPodatku.Item23); fa.P141Specified = true;
            fa.P132 = Net(TStawkaPodatku.Item8); fa.P132Specified = true;
            fa.P142 = Tax(TStawkaPodatku.Item8); fa.P142Specified = true;
            fa.P15 = fa.P131 + fa.P141 + fa.P132 + fa.P142;

            var faktura = new Faktura
            {
                Naglowek = new TNaglowek
                {
                    KodFormularza = new TNaglowekKodFormularza { Value = TKodFormularza.Fa },
                    WariantFormularza = TNaglowekWariantFormularza.Item3,
                    DataWytworzeniaFa = issued,
                    SystemInfo = "SubSync2",
                },
                Podmiot1 = new FakturaPodmiot1
                {
                    DaneIdentyfikacyjne = new TPodmiot1 { Nip = SellerNip, Nazwa = "Sklep Internetowy Sp. z o.o." },
                    Adres = new TAdres { KodKraju = KSeFHelper.ISOtoTKodKraju("PL"), AdresL1 = "ul. Prosta 1, 00-001 Warszawa" },
                },
                Podmiot2 = new FakturaPodmiot2
                {
                    DaneIdentyfikacyjne = new TPodmiot2 { Nip = "7740001454", Nazwa = "Jan Kowalski" },
                    Adres = new TAdres { KodKraju = KSeFHelper.ISOtoTKodKraju("UK"), AdresL1 = "1 High Street, London" },
                },
                Fa = fa,
            };
            return faktura;
        }

        private static FakturaFaFaWiersz Line(ulong nr, string name, decimal qty, decimal price, TStawkaPodatku rate) => new FakturaFaFaWiersz
        {
            NrWierszaFa = nr, P7 = name, P8A = "szt.", P8B = qty, P8BSpecified = true, P9A = price, P9ASpecified = true,
            P11 = qty * price, P11Specified = true, P12 = rate, P12Specified = true, Indeks = "IDX-" + nr, IndeksSpecified = true,
        };

        /// <summary>The schema's text of an enum member (its XmlEnum name).</summary>
        private static string Xml(Enum value) =>
            ((XmlEnumAttribute)Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(XmlEnumAttribute))).Name;

        private static decimal Rate(TStawkaPodatku s) => decimal.Parse(Xml(s));

        /// <summary>Reads the invoice back from the UTF-8 bytes that are sent (ToXml's text begins with the BOM).</summary>
        private static Faktura ReadBack(string xml)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
                return (Faktura)new XmlSerializer(typeof(Faktura)).Deserialize(stream);
        }

        [Fact]
        public void Invoice_WithTwoVatRates_SerialisesToFa3Xml_AndReadsBack()
        {
            var issued = new DateTime(2025, 10, 15);
            string xml = TwoRateInvoice(issued).ToXml();

            Assert.Contains("xmlns=\"http://crd.gov.pl/wzor/2025/06/25/13775/\"", xml);
            Assert.Contains("<KodFormularza kodSystemowy=\"FA (3)\" wersjaSchemy=\"1-0E\">FA</KodFormularza>", xml);
            Assert.Contains("<WariantFormularza>3</WariantFormularza>", xml);
            Assert.Contains("<KodWaluty>PLN</KodWaluty>", xml);
            Assert.Contains("<KodKraju>PL</KodKraju>", xml);
            Assert.Contains("<KodKraju>GB</KodKraju>", xml);
            Assert.Contains("<P_1>2025-10-15</P_1>", xml);
            Assert.Contains("<P_12>23</P_12>", xml);
            Assert.Contains("<P_12>8</P_12>", xml);
            Assert.Contains("<P_13_1>200.00</P_13_1>", xml);
            Assert.Contains("<P_14_1>46.00</P_14_1>", xml);
            Assert.Contains("<P_13_2>150.00</P_13_2>", xml);
            Assert.Contains("<P_14_2>12.00</P_14_2>", xml);
            Assert.Contains("<P_15>408.00</P_15>", xml);
            Assert.Contains("<P_19N>1</P_19N>", xml);
            Assert.Contains("<RodzajFaktury>VAT</RodzajFaktury>", xml);
            // Schema order inside Fa: the totals stand before Adnotacje, the lines after RodzajFaktury.
            Assert.True(xml.IndexOf("<P_15>") < xml.IndexOf("<Adnotacje>"));
            Assert.True(xml.IndexOf("<RodzajFaktury>") < xml.IndexOf("<FaWiersz>"));

            Faktura back = ReadBack(xml);
            Assert.Equal(TKodWaluty.Pln, back.Fa.KodWaluty);
            Assert.Equal(issued, back.Fa.P1);
            Assert.Equal(TKodKraju.Gb, back.Podmiot2.Adres.KodKraju);
            Assert.Equal(new[] { TStawkaPodatku.Item23, TStawkaPodatku.Item8 }, back.Fa.FaWiersz.Select(w => w.P12).ToArray());
            Assert.Equal(new[] { 200.00m, 150.00m }, back.Fa.FaWiersz.Select(w => w.P11).ToArray());
            Assert.Equal(200.00m, back.Fa.P131);
            Assert.Equal(46.00m, back.Fa.P141);
            Assert.Equal(150.00m, back.Fa.P132);
            Assert.Equal(12.00m, back.Fa.P142);
            Assert.Equal(408.00m, back.Fa.P15);
            Assert.Equal(TRodzajFaktury.Vat, back.Fa.RodzajFaktury);
        }

        [Theory]
        [InlineData(22, "22", "22")]
        [InlineData(0, "zw.", "zw")]
        [InlineData(0, "oo", "oo")]
        [InlineData(0, "np", "np I")]
        [InlineData(0, "NPII", "np II")]
        [InlineData(0, "0", "0 KR")]
        [InlineData(0, "wdt", "0 WDT")]
        [InlineData(0, "EX", "0 EX")]
        public void VatRate_MapsToTheSchemaValueWrittenInP12(int rate, string code, string expected)
        {
            Assert.Equal(expected, Xml(KSeFHelper.VatRateCodeToTStawkaPodatku(rate, code)));
        }

        [Fact]
        public void Mappings_RejectCodesTheSchemaLacks()
        {
            Assert.Throws<Exception>(() => KSeFHelper.VatRateCodeToTStawkaPodatku(0m, "xx"));
            Assert.Throws<ArgumentException>(() => KSeFHelper.ISOtoTKodKraju("QQ"));
            Assert.Throws<ArgumentException>(() => KSeFHelper.ISOtoTKodWaluty("ABC"));
            // The EU list names Greece EL and has no GB.
            Assert.Equal("EL", Xml(KSeFHelper.ISOtoTKodyKrajowUe("el")));
            Assert.Throws<ArgumentException>(() => KSeFHelper.ISOtoTKodyKrajowUe("UK"));
        }

        [Fact]
        public void VerificationLink_ForTheInvoice_CarriesNipIssueDateAndXmlHash()
        {
            string xml = TwoRateInvoice(new DateTime(2025, 10, 15)).ToXml();
            byte[] hash;
            using (var sha = SHA256.Create())
                hash = sha.ComputeHash(Encoding.UTF8.GetBytes(xml));

            string url = KSeFHelper.GenerateURL(SellerNip, new DateTime(2025, 10, 15), Convert.ToBase64String(hash));

            const string prefix = "https://qr.ksef.mf.gov.pl/invoice/5261040828/15-10-2025/";
            Assert.StartsWith(prefix, url);
            string digest = url.Substring(prefix.Length);
            Assert.Equal(43, digest.Length);
            Assert.DoesNotContain('+', digest);
            Assert.DoesNotContain('/', digest);
            Assert.DoesNotContain('=', digest);
            Assert.Equal(hash, Convert.FromBase64String(digest.Replace('-', '+').Replace('_', '/') + "="));
        }

        [Fact]
        public void SandboxInvoice_IsMasked_AndItsLinkPointsAtTheTestHost()
        {
            Faktura faktura = KSeFHelper.PrzygotujDoSandboxa(TwoRateInvoice(DateTime.Now.AddYears(-1)));

            Assert.Equal("5555555555", faktura.Podmiot1.DaneIdentyfikacyjne.Nip);
            Assert.Equal("7777777777", faktura.Podmiot2.DaneIdentyfikacyjne.Nip);
            Assert.Equal("S***p I*********y *** * o**.", faktura.Podmiot1.DaneIdentyfikacyjne.Nazwa);
            Assert.Equal(new[] { "I***1", "I***2" }, faktura.Fa.FaWiersz.Select(w => w.Indeks).ToArray());
            // A date more than a day old moves to one day before now.
            Assert.Equal(DateTime.Now.AddDays(-1).Date, faktura.Fa.P1.Date);
            Assert.Equal(DateTime.Now.AddDays(-1).Date, faktura.Fa.P6.Date);

            string xml = faktura.ToXml();
            Assert.Contains("<NIP>5555555555</NIP>", xml);
            Assert.Contains("<P_12>23</P_12>", xml);

            string url = KSeFHelper.GenerateURL(faktura.Podmiot1.DaneIdentyfikacyjne.Nip, faktura.Fa.P1, "a+b/c==", is_sandbox: true);
            Assert.Equal($"https://qr-test.ksef.mf.gov.pl/invoice/5555555555/{faktura.Fa.P1:dd-MM-yyyy}/a-b_c", url);
        }
    }
}
