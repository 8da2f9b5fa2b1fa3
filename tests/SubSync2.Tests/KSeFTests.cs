using LorbeTor.KSeF;
using LorbeTor.KSeF.FA3;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using Xunit;

namespace SubSync2.Tests
{
    public class KSeFTests
    {
        /// <summary>The schema's text of an enum member (its XmlEnum name).</summary>
        private static string Xml(Enum value) =>
            ((XmlEnumAttribute)Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(XmlEnumAttribute))).Name;

        [Fact]
        public void Invoice_SerialisesToFa3Xml_AndItsLinkCarriesNipDateAndXmlHash()
        {
            // The README's example: an FA(3) invoice filled through KSeFHelper's mappings, its XML and its link.
            var issued = new DateTime(2025, 10, 15);
            var fa = new FakturaFa { KodWaluty = KSeFHelper.ISOtoTKodWaluty("PLN"), P1 = issued, P2 = "FV/1/2025", P15 = 246m, RodzajFaktury = TRodzajFaktury.Vat, Adnotacje = new FakturaFaAdnotacje { P16 = TWybor12.Item2 } };
            fa.FaWiersz.Add(new FakturaFaFaWiersz { NrWierszaFa = 1, P7 = "Kabel", P11 = 200m, P11Specified = true, P12 = KSeFHelper.VatRateCodeToTStawkaPodatku(23m, "23"), P12Specified = true });
            var faktura = new Faktura
            {
                Naglowek = new TNaglowek { KodFormularza = new TNaglowekKodFormularza { Value = TKodFormularza.Fa }, WariantFormularza = TNaglowekWariantFormularza.Item3, DataWytworzeniaFa = issued, SystemInfo = "SubSync2" },
                Podmiot1 = new FakturaPodmiot1 { DaneIdentyfikacyjne = new TPodmiot1 { Nip = "5261040828", Nazwa = "Sklep" }, Adres = new TAdres { KodKraju = KSeFHelper.ISOtoTKodKraju("PL"), AdresL1 = "ul. Prosta 1, 00-001 Warszawa" } },
                Podmiot2 = new FakturaPodmiot2 { DaneIdentyfikacyjne = new TPodmiot2 { Nip = "7740001454", Nazwa = "Jan Kowalski" }, Adres = new TAdres { KodKraju = KSeFHelper.ISOtoTKodKraju("UK"), AdresL1 = "1 High Street, London" } },
                Fa = fa,
            };

            string xml = faktura.ToXml();

            Assert.Contains("xmlns=\"http://crd.gov.pl/wzor/2025/06/25/13775/\"", xml);
            Assert.Contains("<KodFormularza kodSystemowy=\"FA (3)\" wersjaSchemy=\"1-0E\">FA</KodFormularza>", xml);
            Assert.Contains("<WariantFormularza>3</WariantFormularza>", xml);
            Assert.Contains("<P_1>2025-10-15</P_1>", xml);
            Assert.Contains("<KodKraju>GB</KodKraju>", xml);
            // Schema order inside Fa: the totals stand before Adnotacje, the lines after RodzajFaktury.
            Assert.True(xml.IndexOf("<P_15>") < xml.IndexOf("<Adnotacje>"));
            Assert.True(xml.IndexOf("<RodzajFaktury>VAT</RodzajFaktury>") < xml.IndexOf("<FaWiersz>"));

            // The UTF-8 bytes that are sent read back as the same invoice.
            Faktura back;
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
                back = (Faktura)new XmlSerializer(typeof(Faktura)).Deserialize(stream);
            Assert.Equal((TKodWaluty.Pln, issued, 246m), (back.Fa.KodWaluty, back.Fa.P1, back.Fa.P15));
            Assert.Equal((TStawkaPodatku.Item23, 200m), (back.Fa.FaWiersz[0].P12, back.Fa.FaWiersz[0].P11));

            byte[] hash;
            using (var sha = SHA256.Create())
                hash = sha.ComputeHash(Encoding.UTF8.GetBytes(xml));
            string url = KSeFHelper.GenerateURL("5261040828", issued, Convert.ToBase64String(hash));

            const string prefix = "https://qr.ksef.mf.gov.pl/invoice/5261040828/15-10-2025/";
            Assert.StartsWith(prefix, url);
            // The hash in URL-safe Base64 with no padding.
            string digest = url.Substring(prefix.Length);
            Assert.Equal(43, digest.Length);
            Assert.Equal(hash, Convert.FromBase64String(digest.Replace('-', '+').Replace('_', '/') + "="));
        }

        [Fact]
        public void InvoiceXml_StartsWithItsDeclaration_AndKeepsTheEoriNumbers()
        {
            var faktura = new Faktura { Podmiot2 = new FakturaPodmiot2 { NrEori = "PL7740001454" } };
            faktura.Podmiot3.Add(new FakturaPodmiot3 { NrEori = "PL5261040828" });

            string xml = faktura.ToXml();

            // No byte-order mark before the declaration.
            Assert.Equal('<', xml[0]);
            Assert.Contains("<NrEORI>PL7740001454</NrEORI>", xml);
            Assert.Contains("<NrEORI>PL5261040828</NrEORI>", xml);
        }

        [Fact]
        public void Mappings_TwoDigitGtuCode_AndAnUnlistedVatRate()
        {
            Assert.Equal(Tgtu.Gtu01, KSeFHelper.GTUtoTGtu("GTU_01"));
            Assert.Equal(Tgtu.Gtu10, KSeFHelper.GTUtoTGtu("GTU_10"));
            Assert.Equal(Tgtu.Gtu13, KSeFHelper.GTUtoTGtu("gtu13"));
            // 12 % is no Polish rate: refused rather than read as the member numbered 12 ("np I").
            Assert.Throws<ArgumentException>(() => KSeFHelper.VatRateCodeToTStawkaPodatku(12m, "12"));
        }

        [Fact]
        public void Mappings_CurrencyAndVatRateCode_GiveTheSchemaValues_OrRefuse()
        {
            Assert.Equal(TKodWaluty.Pln, KSeFHelper.ISOtoTKodWaluty("pln"));
            Assert.Throws<ArgumentException>(() => KSeFHelper.ISOtoTKodWaluty("ABC"));

            // A positive rate is chosen by its value, zero by the code.
            Assert.Equal("8", Xml(KSeFHelper.VatRateCodeToTStawkaPodatku(8m, "23")));
            Assert.Equal("zw", Xml(KSeFHelper.VatRateCodeToTStawkaPodatku(0m, "zw.")));
            Assert.Equal("np II", Xml(KSeFHelper.VatRateCodeToTStawkaPodatku(0m, "NPII")));
            Assert.Throws<Exception>(() => KSeFHelper.VatRateCodeToTStawkaPodatku(0m, "xx"));
        }
    }
}
