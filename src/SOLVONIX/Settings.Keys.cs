using App.Resources2;

namespace SOLVONIX
{
    // Setting keys of the ERP layer, hidden like the program's other keys (placeholders only).
    public partial class Settings
    {
        public static string AlternatywnyStatus => StringTable.Cache[9440] ?? StringTable.DecodeAndCache(9440, 0, 0);
        public static string Bool_WpiszDodatkowePolaRozliczenia => StringTable.Cache[9441] ?? StringTable.DecodeAndCache(9441, 0, 0);
        public static string DB_SYMBOL_EMPTY => StringTable.Cache[9442] ?? StringTable.DecodeAndCache(9442, 0, 0);
        public static string DefDokZamowienie => StringTable.Cache[9443] ?? StringTable.DecodeAndCache(9443, 0, 0);
        public static string SFERA_INNER_PREFILTER => StringTable.Cache[9444] ?? StringTable.DecodeAndCache(9444, 0, 0);
        public static string SFERA_INNER_SYMBOL => StringTable.Cache[9445] ?? StringTable.DecodeAndCache(9445, 0, 0);
        public static string SFERA_INNER_SYMBOL_DEFAULT => StringTable.Cache[9446] ?? StringTable.DecodeAndCache(9446, 0, 0);
        public static string SFERA_SEARCH_ARCHIVAL_PRODUCTS => StringTable.Cache[9447] ?? StringTable.DecodeAndCache(9447, 0, 0);
        public static string SFERA_SERVICE_ID_FIELD_DEFAULT => StringTable.Cache[9448] ?? StringTable.DecodeAndCache(9448, 0, 0);
        public static string SFERA_STOCK => StringTable.Cache[9449] ?? StringTable.DecodeAndCache(9449, 0, 0);
        public static string SFERA_STOCK_NAME_ID_PAIR => StringTable.Cache[9450] ?? StringTable.DecodeAndCache(9450, 0, 0);
        public static string SOXT_CLEAR_PRODUCT_NAME => StringTable.Cache[9451] ?? StringTable.DecodeAndCache(9451, 0, 0);
        public static string SOXT_PRIMARY_MODEL_DETECT => StringTable.Cache[9452] ?? StringTable.DecodeAndCache(9452, 0, 0);
        public static string STOCK_MAPPING => StringTable.Cache[9453] ?? StringTable.DecodeAndCache(9453, 0, 0);
        public static string STOCK_SET_IGNORE_ZEROS => StringTable.Cache[9454] ?? StringTable.DecodeAndCache(9454, 0, 0);
        public static string WWW_WZEjakoPrzyjetyZwiazany => StringTable.Cache[9455] ?? StringTable.DecodeAndCache(9455, 0, 0);
        public static string WWW_ZkJakoRef => StringTable.Cache[9456] ?? StringTable.DecodeAndCache(9456, 0, 0);
        public static string WypelniajIdPlatnosci => StringTable.Cache[9457] ?? StringTable.DecodeAndCache(9457, 0, 0);
        public static string kopiujDoSchowka => StringTable.Cache[9458] ?? StringTable.DecodeAndCache(9458, 0, 0);
        public static string nieWypelniajPlatnosci => StringTable.Cache[9459] ?? StringTable.DecodeAndCache(9459, 0, 0);

        public static class Key
        {
            public static string DocumentFilter_Default => StringTable.Cache[9460] ?? StringTable.DecodeAndCache(9460, 0, 0);
        }

        /// <summary>
        /// Drops the cached values, so the ERP server and login are read again from the file.
        /// </summary>
        public static void ReloadServerDbLoginData() => ClearCache();
    }
}
