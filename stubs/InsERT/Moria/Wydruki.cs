// Stand-in for the ERP SDK's printouts (InsERT.Moria.Wydruki, InsERT.Moria.Wydruki.Enums, InsERT.Moria.Urzadzenia): a document is exported to a file or sent to a printer.
namespace InsERT.Moria.Wydruki
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using InsERT.Moria.ModelDanych;
    using InsERT.Moria.Urzadzenia;
    using InsERT.Moria.Wydruki.Enums;

    public interface IWydruki
    {
        IWydruk Utworz(TypWzorcaWydruku typ);
    }

    public interface IWydruk : IDisposable
    {
        /// <summary>The document to print.</summary>
        object ObiektDoWydruku { get; set; }

        WydrukParametryDrukowania ParametryDrukowania { get; }

        /// <summary>Writes the printout to SciezkaEksportu, named NazwaDokumentuUzytkownika followed by FormatEksportu.</summary>
        void Eksport();

        void Drukuj(bool bezPodgladu);

        /// <summary>The problems of the last export or print; empty when it succeeded.</summary>
        IEnumerable<string> PobierzListeBledow();
    }

    public class WydrukParametryDrukowania
    {
        public static class FormatyEksportu
        {
            public const string Pdf = ".pdf";
        }

        public IEnumerable<WzorzecWydruku> DostepneWzorce { get; internal set; }

        public WzorzecWydruku WybranyWzorzec { get; set; }

        public IEnumerable<IDrukarka> ListaDostepnychDrukarek { get; internal set; }

        public IDrukarka DrukarkaWybrana { get; set; }

        public bool DrukujWszystkie { get; set; }

        public string FormatEksportu { get; set; }

        public string NazwaDokumentuUzytkownika { get; set; }

        public string SciezkaEksportu { get; set; }
    }

    public class WzorzecWydruku
    {
        public string Nazwa { get; internal set; }

        public TypWzorcaWydruku Rodzaj { get; internal set; }

        public bool Dostepny { get; internal set; }
    }

    internal sealed class WydrukiWBazie : IWydruki
    {
        public IWydruk Utworz(TypWzorcaWydruku typ) => new Wydruk(typ);

        /// <summary>Each kind of printout has one standard template; the printers are those installed.</summary>
        private sealed class Wydruk : IWydruk
        {
            private readonly List<string> bledy = new List<string>();

            internal Wydruk(TypWzorcaWydruku typ)
            {
                ParametryDrukowania.DostepneWzorce = new[] { new WzorzecWydruku { Nazwa = "Standardowy", Rodzaj = typ, Dostepny = true } };
                ParametryDrukowania.ListaDostepnychDrukarek = Drukarki();
            }

            public object ObiektDoWydruku { get; set; }

            public WydrukParametryDrukowania ParametryDrukowania { get; } = new WydrukParametryDrukowania();

            public IEnumerable<string> PobierzListeBledow() => bledy.ToList();

            /// <summary>A PDF for the ".pdf" format, plain text for any other.</summary>
            public void Eksport()
            {
                bledy.Clear();
                var linie = Tresc();
                if (linie == null)
                    return;
                if (string.IsNullOrEmpty(ParametryDrukowania.SciezkaEksportu))
                {
                    bledy.Add("Nie wskazano katalogu eksportu.");
                    return;
                }
                var plik = Path.Combine(ParametryDrukowania.SciezkaEksportu, ParametryDrukowania.NazwaDokumentuUzytkownika ?? ((Dokument)ObiektDoWydruku).Id.ToString()) + ParametryDrukowania.FormatEksportu;
                try
                {
                    if (string.Equals(ParametryDrukowania.FormatEksportu, WydrukParametryDrukowania.FormatyEksportu.Pdf, StringComparison.OrdinalIgnoreCase))
                        File.WriteAllBytes(plik, Pdf(linie));
                    else
                        File.WriteAllLines(plik, linie);
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
                {
                    bledy.Add(ex.Message);
                }
            }

            public void Drukuj(bool bezPodgladu)
            {
                bledy.Clear();
                var linie = Tresc();
                if (linie == null)
                    return;
                var drukarka = ParametryDrukowania.DrukarkaWybrana ?? ParametryDrukowania.ListaDostepnychDrukarek.FirstOrDefault();
                if (drukarka == null)
                {
                    bledy.Add("Brak drukarki.");
                    return;
                }
                try
                {
                    using (var druk = new PrintDocument())
                    using (var czcionka = new Font(FontFamily.GenericMonospace, 10f))
                    {
                        druk.PrinterSettings.PrinterName = drukarka.Nazwa;
                        druk.PrintPage += (nadawca, strona) =>
                        {
                            var y = (float)strona.MarginBounds.Top;
                            foreach (var linia in linie)
                            {
                                strona.Graphics.DrawString(linia, czcionka, Brushes.Black, strona.MarginBounds.Left, y);
                                y += czcionka.GetHeight(strona.Graphics);
                            }
                        };
                        druk.Print();
                    }
                }
                catch (Exception ex)
                {
                    bledy.Add(ex.Message);
                }
            }

            public void Dispose()
            {
            }

            /// <summary>The lines of the printout: number, date, counterparty, positions and total.</summary>
            private List<string> Tresc()
            {
                if (!(ObiektDoWydruku is Dokument dokument))
                {
                    bledy.Add("Nie wskazano dokumentu do wydruku.");
                    return null;
                }
                if (ParametryDrukowania.WybranyWzorzec?.Dostepny == false)
                {
                    bledy.Add("Wzorzec wydruku " + ParametryDrukowania.WybranyWzorzec.Nazwa + " jest niedostępny.");
                    return null;
                }
                var kultura = CultureInfo.InvariantCulture;
                var linie = new List<string>
                {
                    dokument.NumerWewnetrzny.PelnaSygnatura,
                    "Data: " + dokument.DataWprowadzenia.ToString("yyyy-MM-dd", kultura),
                    "Kontrahent: " + dokument.Podmiot?.NazwaSkrocona
                };
                foreach (var pozycja in dokument.Pozycje)
                    linie.Add(string.Format(kultura, "{0}. {1} {2} x {3:0.00} = {4:0.00}", pozycja.LP, pozycja.AsortymentWybrany?.Nazwa, pozycja.Ilosc, pozycja.Cena.BruttoPoRabacie, pozycja.Wartosc.BruttoPoRabacie));
                linie.Add(string.Format(kultura, "Razem: {0:0.00}", dokument.KwotaDoZaplaty));
                return linie;
            }

            private static IEnumerable<IDrukarka> Drukarki()
            {
                try
                {
                    return PrinterSettings.InstalledPrinters.Cast<string>().Select(n => new Drukarka(n)).ToList();
                }
                catch (Exception)
                {
                    return new List<IDrukarka>();
                }
            }

            /// <summary>A one-page PDF with the lines in a standard font, letters without diacritics.</summary>
            private static byte[] Pdf(IEnumerable<string> linie)
            {
                var tekst = new StringBuilder("BT /F1 10 Tf 50 800 Td 14 TL\n");
                foreach (var linia in linie)
                    tekst.Append('(').Append(BezZnakowDiakrytycznych(linia).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") '\n");
                tekst.Append("ET");
                var obiekty = new[]
                {
                    "<< /Type /Catalog /Pages 2 0 R >>",
                    "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                    "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                    "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                    "<< /Length " + tekst.Length + " >>\nstream\n" + tekst + "\nendstream"
                };
                var pdf = new StringBuilder("%PDF-1.4\n");
                var polozenia = new List<int>();
                for (var i = 0; i < obiekty.Length; i++)
                {
                    polozenia.Add(pdf.Length);
                    pdf.Append(i + 1).Append(" 0 obj\n").Append(obiekty[i]).Append("\nendobj\n");
                }
                var xref = pdf.Length;
                pdf.Append("xref\n0 ").Append(obiekty.Length + 1).Append("\n0000000000 65535 f \n");
                foreach (var polozenie in polozenia)
                    pdf.Append(polozenie.ToString("D10")).Append(" 00000 n \n");
                pdf.Append("trailer\n<< /Size ").Append(obiekty.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
                return Encoding.ASCII.GetBytes(pdf.ToString());
            }

            private static string BezZnakowDiakrytycznych(string tekst)
            {
                var znaki = (tekst ?? "").Replace('ł', 'l').Replace('Ł', 'L').Normalize(NormalizationForm.FormD)
                    .Where(z => CharUnicodeInfo.GetUnicodeCategory(z) != UnicodeCategory.NonSpacingMark && z < 128);
                return new string(znaki.ToArray());
            }

            private sealed class Drukarka : IDrukarka
            {
                internal Drukarka(string nazwa)
                {
                    Nazwa = nazwa;
                }

                public string Nazwa { get; }
            }
        }
    }
}

namespace InsERT.Moria.Wydruki.Enums
{
    /// <summary>The kinds of printout templates.</summary>
    public enum TypWzorcaWydruku
    {
        DowolnyDokument = 100,
        ListaWartosciowa = 200,
        Etykieta = 300,
        Raport = 400,
        DokumentKDS = 5000
    }
}

namespace InsERT.Moria.Urzadzenia
{
    using System;
    using InsERT.Moria.ModelDanych;

    public interface IDrukarka
    {
        string Nazwa { get; }
    }

    /// <summary>Fiscalises documents on a fiscal printer.</summary>
    public interface IFiskalizacjaDokumentu
    {
        void Fiskalizuj(DokumentDS dokument);
    }

    /// <summary>There is no fiscal printer here: a saved document is recorded as fiscalised.</summary>
    internal sealed class FiskalizacjaDokumentu : IFiskalizacjaDokumentu
    {
        public void Fiskalizuj(DokumentDS dokument)
        {
            if (dokument.Id == 0)
                throw new InvalidOperationException("Dokument nie został zapisany.");
            dokument.Zafiskalizowany = true;
        }
    }
}
