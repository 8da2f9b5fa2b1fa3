using App.Resources2;

namespace SOLVONIX
{
    // Setting keys kept beside the enums they choose between, hidden like the program's other keys.
    public partial class ConfigEnums
    {
        public static string EnforceKSeFCustomerByNIP => StringTable.Cache[9472] ?? StringTable.DecodeAndCache(9472, 0, 0);
        public static string PobierzKodPrzewoznikaJakoRejestracja => StringTable.Cache[9473] ?? StringTable.DecodeAndCache(9473, 0, 0);
        public static string CountryClientOtherNumber => StringTable.Cache[9474] ?? StringTable.DecodeAndCache(9474, 0, 0);
        public static string AutoAnulujDokumentRealizacji => StringTable.Cache[9475] ?? StringTable.DecodeAndCache(9475, 0, 0);
        public static string PrzeniesUwagiJakoPodtytul => StringTable.Cache[9476] ?? StringTable.DecodeAndCache(9476, 0, 0);
        public static string DocDelayFVD => StringTable.Cache[9477] ?? StringTable.DecodeAndCache(9477, 0, 0);
        public static string SetFVDStatus => StringTable.Cache[9478] ?? StringTable.DecodeAndCache(9478, 0, 0);
        public static string NumerDokObcy => StringTable.Cache[9479] ?? StringTable.DecodeAndCache(9479, 0, 0);
    }
}
