// Stand-in for the ERP's COM automation (namespace InsERT): the print of a document to a PDF file, one page of plain text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace InsERT
{
    internal static class WydrukPdf
    {
        /// <summary>Writes the document's number, dates, positions and total to a one-page PDF.</summary>
        internal static void Zapisz(SuDokument dokument, string sciezka, string wzorzec)
        {
            if (string.IsNullOrEmpty(sciezka))
            {
                throw new ArgumentException("Nie podano ścieżki pliku wydruku.");
            }

            var wiersze = new List<string>
            {
                string.IsNullOrEmpty(dokument.NumerPelny) ? dokument.rodzaj.Symbol : dokument.NumerPelny,
                "Data wystawienia: " + dokument.DataWystawienia.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
            };
            if (!string.IsNullOrEmpty(wzorzec))
            {
                wiersze.Add("Wzorzec: " + wzorzec);
            }
            if (!string.IsNullOrEmpty(dokument.Podtytul))
            {
                wiersze.Add(dokument.Podtytul);
            }
            wiersze.Add("");
            foreach (object pozycja in dokument.pozycje)
            {
                if (pozycja is SuPozycja p)
                {
                    wiersze.Add(string.Format(CultureInfo.InvariantCulture, "{0}. {1} {2}  {3} {4}  {5:0.00}", p.Lp, p.TowarSymbol, p.Nazwa, p.IloscJm, p.Jm, p.WartoscBruttoPoRabacie));
                }
                else if (pozycja is SuPozycjaKorekty k)
                {
                    wiersze.Add(string.Format(CultureInfo.InvariantCulture, "{0}. {1}  {2} -> {3}", k.Lp, k.TowarSymbol, k.IloscJm, k.IloscJmPoKorekcie));
                }
            }
            wiersze.Add("");
            wiersze.Add(string.Format(CultureInfo.InvariantCulture, "Razem brutto: {0:0.00} {1}", dokument.WartoscBrutto, dokument.WalutaSymbol));

            var tresc = new StringBuilder("BT /F1 10 Tf 50 800 Td 14 TL\n");
            foreach (string wiersz in wiersze.Take(55))
            {
                tresc.Append('(').Append(Tekst(wiersz)).Append(") Tj T*\n");
            }
            tresc.Append("ET");

            string[] obiekty =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                "<< /Length " + tresc.Length + " >>\nstream\n" + tresc + "\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
            };

            var pdf = new StringBuilder("%PDF-1.4\n");
            var przesuniecia = new List<int>();
            for (int i = 0; i < obiekty.Length; i++)
            {
                przesuniecia.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(obiekty[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(obiekty.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int przesuniecie in przesuniecia)
            {
                pdf.Append(przesuniecie.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
            }
            pdf.Append("trailer\n<< /Size ").Append(obiekty.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");

            File.WriteAllBytes(sciezka, Encoding.ASCII.GetBytes(pdf.ToString()));
        }

        /// <summary>Plain ASCII with PDF string escapes; Polish letters lose their marks.</summary>
        private static string Tekst(string tekst)
        {
            string bezZnakow = new string((tekst ?? "").Replace('ł', 'l').Replace('Ł', 'L').Normalize(NormalizationForm.FormD)
                .Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                .Select(c => c < 32 || c > 126 ? '?' : c).ToArray());
            return bezZnakow.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
        }
    }
}
