using System;
using App.Resources2;
using InsERT;

namespace SOLVONIX
{
    // Constants, hidden column names and print-template keys shared by SferaGT's files.
    public partial class SferaGT
    {
        // JPK_VAT codes as the shop's tagged assortments carry them (the same codes SferaNexo
        // reads: SW, WSTO_EE, MR_T, MR_UZ, I_42, I_63, TP); the GTU groups as GTU_01..GTU_13.
        private const string MPT = "SW";
        private const string WSTO = "WSTO_EE";
        private const string IDE = "IED";
        private const string EE = "EE";
        private const string TP = "TP";
        private const string TT_WNT = "TT_WNT";
        private const string TT_D = "TT_D";
        private const string MR_T = "MR_T";
        private const string MR_UZ = "MR_UZ";
        private const string I_42 = "I_42";
        private const string I_63 = "I_63";
        private const string B_SPV = "B_SPV";
        private const string B_SPV_DOSTAWA = "B_SPV_DOSTAWA";
        private const string B_MPV_PROWIZJA = "B_MPV_PROWIZJA";
        private const string MPP = "MPP";
        private const string W01_NapojeAlk = "GTU_01";
        private const string W02_Paliwa = "GTU_02";
        private const string W03_OlejeOpal = "GTU_03";
        private const string W04_Tyton = "GTU_04";
        private const string W05_Odpady = "GTU_05";
        private const string W06_UrzElektr = "GTU_06";
        private const string W07_Pojazdy = "GTU_07";
        private const string W08_MetSzla = "GTU_08";
        private const string W09_Leki = "GTU_09";
        private const string W10_Budynki = "GTU_10";
        private const string W11_UslPrzenoUprGaz = "GTU_11";
        private const string W12_UslNiemat = "GTU_12";
        private const string W13_UslTransIMag = "GTU_13";

        /// <summary>The prefix of a tagged assortment that carries a pharmacy tax office code.</summary>
        private static string APTEKA_CODE_PREFIX => StringTable.Cache[9435] ?? StringTable.DecodeAndCache(9435, 0, 0);

        // Column names of the paid-document queries, hidden like the queries.
        private static string KOL_DokumentZaplaconyTypDefinicji => StringTable.Cache[9436] ?? StringTable.DecodeAndCache(9436, 0, 0);
        private static string KOL_DokId => StringTable.Cache[9437] ?? StringTable.DecodeAndCache(9437, 0, 0);
        private static string KOL_NrPelny => StringTable.Cache[9438] ?? StringTable.DecodeAndCache(9438, 0, 0);
        private static string KOL_DokZwiazane_Dokument2ID => StringTable.Cache[9439] ?? StringTable.DecodeAndCache(9439, 0, 0);

        /// <summary>The schema prefix of the ERP's document views (KSeF state).</summary>
        private static string DST_END => StringTable.Cache[9461] ?? StringTable.DecodeAndCache(9461, 0, 0);

        /// <summary>The print template the return corrections are printed with.</summary>
        private static string NazwaSzablonuWydrukuBazowego => StringTable.Cache[9462] ?? StringTable.DecodeAndCache(9462, 0, 0);

        /// <summary>The session's document manager.</summary>
        private SuDokumentyManager kontroler => Subiekt.Value.SuDokumentyManager;

        /// <summary>Setting keys of the print templates, per document kind.</summary>
        private static class Wydruki
        {
            internal static string RachunekA4 => StringTable.Cache[9463] ?? StringTable.DecodeAndCache(9463, 0, 0);
            internal static string RachunekFS => StringTable.Cache[9464] ?? StringTable.DecodeAndCache(9464, 0, 0);
            internal static string ParagonPAi => StringTable.Cache[9465] ?? StringTable.DecodeAndCache(9465, 0, 0);
            internal static string ParagonPA => StringTable.Cache[9466] ?? StringTable.DecodeAndCache(9466, 0, 0);
            internal static string WydrukWZ => StringTable.Cache[9467] ?? StringTable.DecodeAndCache(9467, 0, 0);
            internal static string PrefiksNazwaWydruku => StringTable.Cache[9468] ?? StringTable.DecodeAndCache(9468, 0, 0);
        }

        private static class NumeracjaZwrotow
        {
            /// <summary>{0}: the correction's full number.</summary>
            internal static string WYROD_JAK_KRD => StringTable.Cache[9469] ?? StringTable.DecodeAndCache(9469, 0, 0);
        }

        private static class ErrorCodes
        {
            /// <summary>{0}: the corrected document's id.</summary>
            internal static string NIE_ODNALEZIONO_POZYCJI_KORYGOWANEGO => StringTable.Cache[9470] ?? StringTable.DecodeAndCache(9470, 0, 0);
        }

        private static class WindowHelper
        {
            /// <summary>The process whose dialogs are brought to the front while a print waits.</summary>
            internal static string WindowTitle_Wait_1sec => StringTable.Cache[9471] ?? StringTable.DecodeAndCache(9471, 0, 0);
        }

        /// <summary>The relation columns of the GT documents, named only through nameof.</summary>
        private sealed class GTDocument
        {
            public int? Eti_DsunId { get; set; }
            public int? Eti_WzunId { get; set; }
        }
    }

    internal static class SuDokumentPdfPrinter
    {
        /// <summary>
        /// Loads the document, prints it with the template to a PDF file and closes it.
        /// </summary>
        internal static void PrintToPdf(Func<SuDokument> load, string template, string path)
        {
            SuDokument document = load();
            try
            {
                document.DrukujDokumentHandlowy(template, DrukujDokumentHandlowyParametr.gtaDrukujDokumentHandlowyParametrPusty, true, "", "",
                    0, "", WydrukDokumentuHandlowegoMetoda.gtaWydrukDokumentuHandlowegoMetodaPDF, path);
            }
            finally
            {
                document.Zamknij();
            }
        }
    }
}
