using App.Resources2;

namespace SOLVONIX
{
    /// <summary>
    /// Setting keys and texts of the ERP layer. The connection keys are the ones SferaNexo.Init and
    /// SferaConnection read; the release key is the one Sfera.ImportedOrdersAndCategoryMapping.cs reads; the rest are hidden like
    /// the other keys of the program.
    /// </summary>
    internal static class Constants
    {
        public static string SferaServer => StringTable.TB();
        public static string SferaDatabase => StringTable.TA();
        public static string SferaAuthType => StringTable.Ss();
        public static string SferaDbUser => StringTable.Ut();
        public static string SferaDbPass => StringTable.UU();
        public const string NexoReleaseNum = "nexo_release";

        public static string TgWyswietlajKomunikaty => StringTable.Cache[9400] ?? StringTable.DecodeAndCache(9400, 0, 0);
        public static string TgLogowanieZapisywanieInformacji => StringTable.Cache[9401] ?? StringTable.DecodeAndCache(9401, 0, 0);
        public static string KhSymbole => StringTable.Cache[9402] ?? StringTable.DecodeAndCache(9402, 0, 0);
        public static string WykrywanieTypuDokumentuNum => StringTable.Cache[9403] ?? StringTable.DecodeAndCache(9403, 0, 0);
        public static string ZaokraglanieIlosci => StringTable.Cache[9404] ?? StringTable.DecodeAndCache(9404, 0, 0);
        public static string EXTENSION_FILE_PREFIX => StringTable.Cache[9405] ?? StringTable.DecodeAndCache(9405, 0, 0);
        public static string SCRIPT_PRZED_UTWORZENIEM_TOWARU => StringTable.Cache[9406] ?? StringTable.DecodeAndCache(9406, 0, 0);
        public static string SET_INSERT_PRODUCT_FILTERS => StringTable.Cache[9407] ?? StringTable.DecodeAndCache(9407, 0, 0);
        public static string SET_SFERA_UZYWANA_JAKO => StringTable.Cache[9408] ?? StringTable.DecodeAndCache(9408, 0, 0);
        public static string SFERA_UZYWANA_JAKO_SFERA => StringTable.Cache[9409] ?? StringTable.DecodeAndCache(9409, 0, 0);
        public static string SFERA_UZYWANA_JAKO_BUFOR => StringTable.Cache[9410] ?? StringTable.DecodeAndCache(9410, 0, 0);
        public static string SFERA_UZYWANA_JAKO_WAPRO => StringTable.Cache[9411] ?? StringTable.DecodeAndCache(9411, 0, 0);
        public static string SET_SYNCHRONIZUJ_ATRYBUTY_JAKO_CECHY => StringTable.Cache[9412] ?? StringTable.DecodeAndCache(9412, 0, 0);
        public static string SET_SYNCHRONIZUJ_NIEDODANIE_KATEGORI_JAKO_BLAD => StringTable.Cache[9413] ?? StringTable.DecodeAndCache(9413, 0, 0);
        public static string SET_ZAPISZ_KROTKI_OPIS_JAKO_OPIS => StringTable.Cache[9414] ?? StringTable.DecodeAndCache(9414, 0, 0);
        public static string SET_ZAWSZE_PROD_SYMBOL_NA_KARTOTECE_TOWARU => StringTable.Cache[9415] ?? StringTable.DecodeAndCache(9415, 0, 0);
        public static string NOT_APPLICABLE_FOR => StringTable.Cache[9416] ?? StringTable.DecodeAndCache(9416, 0, 0);
        public static string PRODUCT_SYMBOL_IS_TOO_LONG_MUST_BE_20_CHARS_OR_LESS => StringTable.Cache[9417] ?? StringTable.DecodeAndCache(9417, 0, 0);
    }
}
