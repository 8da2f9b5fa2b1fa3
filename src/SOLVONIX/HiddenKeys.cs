// Keys, SQL and texts that the program keeps hidden like the StringTable entries: each member reads its
// own StringTable slot (placeholder only, nothing decoded).
using App.Resources2;

namespace SOLVONIX
{
    internal static class SqlQueries
    {
        internal static class Generic
        {
            public static string BrakObslugiPola => StringTable.Cache[9000] ?? StringTable.DecodeAndCache(9000, 0, 0);
            public static string KoniecWarunku => StringTable.Cache[9001] ?? StringTable.DecodeAndCache(9001, 0, 0);
            public static string ListSeparator => StringTable.Cache[9002] ?? StringTable.DecodeAndCache(9002, 0, 0);
            public static string ListSeparatorBreakL => StringTable.Cache[9003] ?? StringTable.DecodeAndCache(9003, 0, 0);
            public static string PriceGroupSeparator => StringTable.Cache[9004] ?? StringTable.DecodeAndCache(9004, 0, 0);
            public static string ProszeUzupelnicSlownikStawekVat => StringTable.Cache[9005] ?? StringTable.DecodeAndCache(9005, 0, 0);
            public static string PustySymbol => StringTable.Cache[9006] ?? StringTable.DecodeAndCache(9006, 0, 0);
            public static string SymbolProduktuJestPoleNieokreslone => StringTable.Cache[9007] ?? StringTable.DecodeAndCache(9007, 0, 0);
        }
        internal static class SferaGT
        {
            internal static class Cenniki
            {
                public static string From(params object[] args) => Format(StringTable.Cache[9008] ?? StringTable.DecodeAndCache(9008, 0, 0), args);
                public static string Id_ceny_nie_mozna_ustawic => StringTable.Cache[9009] ?? StringTable.DecodeAndCache(9009, 0, 0);
                public static string Kolumny(params object[] args) => Format(StringTable.Cache[9010] ?? StringTable.DecodeAndCache(9010, 0, 0), args);
                public static string List(params object[] args) => Format(StringTable.Cache[9011] ?? StringTable.DecodeAndCache(9011, 0, 0), args);
                public static string WarunekTowaru => StringTable.Cache[9012] ?? StringTable.DecodeAndCache(9012, 0, 0);
                public static string brutto_id_val(params object[] args) => Format(StringTable.Cache[9013] ?? StringTable.DecodeAndCache(9013, 0, 0), args);
                public static string currency_name_id_val(params object[] args) => Format(StringTable.Cache[9014] ?? StringTable.DecodeAndCache(9014, 0, 0), args);
                public static string netto_id_val(params object[] args) => Format(StringTable.Cache[9015] ?? StringTable.DecodeAndCache(9015, 0, 0), args);
                private static string Format(string text, object[] args) => args.Length == 0 ? text : string.Format(text, args);
            }
            internal static class Generic
            {
                public static string PrefiksSymbolu => StringTable.Cache[9016] ?? StringTable.DecodeAndCache(9016, 0, 0);
                public static string ProductFilter => StringTable.Cache[9017] ?? StringTable.DecodeAndCache(9017, 0, 0);
                public static string SferaSymbol => StringTable.Cache[9018] ?? StringTable.DecodeAndCache(9018, 0, 0);
                public static string SymbolZRemoteId => StringTable.Cache[9019] ?? StringTable.DecodeAndCache(9019, 0, 0);
                public static string TowarBezZwirtualizowanegoStanu => StringTable.Cache[9020] ?? StringTable.DecodeAndCache(9020, 0, 0);
                public static string TowaryStanyMagazynoweAlternatywne => StringTable.Cache[9021] ?? StringTable.DecodeAndCache(9021, 0, 0);
                public static string UnitMapping => StringTable.Cache[9022] ?? StringTable.DecodeAndCache(9022, 0, 0);
                public static string UrlStanyMagazynowe => StringTable.Cache[9023] ?? StringTable.DecodeAndCache(9023, 0, 0);
                public static string cena_brutto => StringTable.Cache[9024] ?? StringTable.DecodeAndCache(9024, 0, 0);
                public static string grupy_cenowe => StringTable.Cache[9025] ?? StringTable.DecodeAndCache(9025, 0, 0);
                public static string sprzedaz_walutowa => StringTable.Cache[9026] ?? StringTable.DecodeAndCache(9026, 0, 0);
            }
            internal static class Pola
            {
                public static string RowUnitEmpty => StringTable.Cache[9027] ?? StringTable.DecodeAndCache(9027, 0, 0);
                internal static class RozszerzonePolaWlasne
                {
                    public static string All => StringTable.Cache[9028] ?? StringTable.DecodeAndCache(9028, 0, 0);
                    public static string Id => StringTable.Cache[9029] ?? StringTable.DecodeAndCache(9029, 0, 0);
                    public static string KoniecListy => StringTable.Cache[9030] ?? StringTable.DecodeAndCache(9030, 0, 0);
                    public static string Name => StringTable.Cache[9031] ?? StringTable.DecodeAndCache(9031, 0, 0);
                    public static string Type => StringTable.Cache[9032] ?? StringTable.DecodeAndCache(9032, 0, 0);
                    public static string Unit => StringTable.Cache[9033] ?? StringTable.DecodeAndCache(9033, 0, 0);
                }
            }
            internal static class StanMagazynowy
            {
                public static string Rezerwacja => StringTable.Cache[9034] ?? StringTable.DecodeAndCache(9034, 0, 0);
                public static string Stan => StringTable.Cache[9035] ?? StringTable.DecodeAndCache(9035, 0, 0);
                public static string TowarNieIstniejeZapytanie => StringTable.Cache[9036] ?? StringTable.DecodeAndCache(9036, 0, 0);
                public static string TowarStan => StringTable.Cache[9037] ?? StringTable.DecodeAndCache(9037, 0, 0);
                public static string TowarZestawStan => StringTable.Cache[9038] ?? StringTable.DecodeAndCache(9038, 0, 0);
                public static string ZawIlosc => StringTable.Cache[9039] ?? StringTable.DecodeAndCache(9039, 0, 0);
            }
            internal static class Towary
            {
                public static string DaneTowaru => StringTable.Cache[9040] ?? StringTable.DecodeAndCache(9040, 0, 0);
                public static string Licz => StringTable.Cache[9041] ?? StringTable.DecodeAndCache(9041, 0, 0);
                internal static class Parameters
                {
                    public static string List(params object[] args) => Format(StringTable.Cache[9042] ?? StringTable.DecodeAndCache(9042, 0, 0), args);
                    public static string Wartosc => StringTable.Cache[9043] ?? StringTable.DecodeAndCache(9043, 0, 0);
                    public static string iw_TwPrzelicznikL1 => StringTable.Cache[9044] ?? StringTable.DecodeAndCache(9044, 0, 0);
                    private static string Format(string text, object[] args) => args.Length == 0 ? text : string.Format(text, args);
                }
                public static string PustaNazwa => StringTable.Cache[9045] ?? StringTable.DecodeAndCache(9045, 0, 0);
                internal static class Symbol
                {
                    public static string EAN => StringTable.Cache[9046] ?? StringTable.DecodeAndCache(9046, 0, 0);
                    public static string Pusty => StringTable.Cache[9047] ?? StringTable.DecodeAndCache(9047, 0, 0);
                    public static string Standard => StringTable.Cache[9048] ?? StringTable.DecodeAndCache(9048, 0, 0);
                }
                public static string TowarJuzIstnieje => StringTable.Cache[9049] ?? StringTable.DecodeAndCache(9049, 0, 0);
                public static string WarunekIdOryginalu => StringTable.Cache[9050] ?? StringTable.DecodeAndCache(9050, 0, 0);
                public static string WarunekSymbolu => StringTable.Cache[9051] ?? StringTable.DecodeAndCache(9051, 0, 0);
                public static string tw_IdTyp => StringTable.Cache[9052] ?? StringTable.DecodeAndCache(9052, 0, 0);
                public static string tw_JednStUzKod => StringTable.Cache[9053] ?? StringTable.DecodeAndCache(9053, 0, 0);
                public static string tw_SprzedazMultiplikat => StringTable.Cache[9054] ?? StringTable.DecodeAndCache(9054, 0, 0);
            }
            internal static class UrzadzeniaFiskalne
            {
                public static string All(params object[] args) => Format(StringTable.Cache[9055] ?? StringTable.DecodeAndCache(9055, 0, 0), args);
                public static string id => StringTable.Cache[9056] ?? StringTable.DecodeAndCache(9056, 0, 0);
                public static string name => StringTable.Cache[9057] ?? StringTable.DecodeAndCache(9057, 0, 0);
                private static string Format(string text, object[] args) => args.Length == 0 ? text : string.Format(text, args);
            }
        }
    }
    internal static class SettingsNames
    {
        internal static class FormaPlatnosci
        {
            public static string PobieraniePojedynczejCeny => StringTable.Cache[9058] ?? StringTable.DecodeAndCache(9058, 0, 0);
            public static string PrzekazywanieCenNaZamowieniu => StringTable.Cache[9059] ?? StringTable.DecodeAndCache(9059, 0, 0);
        }
        internal static class atrybuty
        {
            public static string BlednaOpcj_WartosciWartosci => StringTable.Cache[9060] ?? StringTable.DecodeAndCache(9060, 0, 0);
            public static string PrzepiszPolaWlasneToWariantu => StringTable.Cache[9061] ?? StringTable.DecodeAndCache(9061, 0, 0);
            public static string SeparatorListyWartosci => StringTable.Cache[9062] ?? StringTable.DecodeAndCache(9062, 0, 0);
            public static string ToroweWlasnosciWartosci => StringTable.Cache[9063] ?? StringTable.DecodeAndCache(9063, 0, 0);
            public static string ZrodloWartosciProducenta => StringTable.Cache[9064] ?? StringTable.DecodeAndCache(9064, 0, 0);
        }
        internal static class bazyDanych
        {
            public static string WylaczenieSprawdzaniaUprawnien => StringTable.Cache[9065] ?? StringTable.DecodeAndCache(9065, 0, 0);
        }
        internal static class ceny
        {
            public static string IloscJednSprzPomnozycPrzezPrzelicznikCeny_Nexo => StringTable.Cache[9066] ?? StringTable.DecodeAndCache(9066, 0, 0);
            public static string Mapowanie => StringTable.Cache[9067] ?? StringTable.DecodeAndCache(9067, 0, 0);
            public static string Mapowanie_Items => StringTable.Cache[9068] ?? StringTable.DecodeAndCache(9068, 0, 0);
            public static string ObliczNettoZBrutto => StringTable.Cache[9069] ?? StringTable.DecodeAndCache(9069, 0, 0);
            public static string PrefixNazwyCenaDetaliczna => StringTable.Cache[9070] ?? StringTable.DecodeAndCache(9070, 0, 0);
            public static string UsunVatZeWszystkichCen => StringTable.Cache[9071] ?? StringTable.DecodeAndCache(9071, 0, 0);
        }
        internal static class ilosc
        {
            public static string FiltrowanieDostepnosciStanowMagazynowych => StringTable.Cache[9072] ?? StringTable.DecodeAndCache(9072, 0, 0);
            public static string Poziomy => StringTable.Cache[9073] ?? StringTable.DecodeAndCache(9073, 0, 0);
            public static string StanProp_Json => StringTable.Cache[9074] ?? StringTable.DecodeAndCache(9074, 0, 0);
            public static string WWW => StringTable.Cache[9075] ?? StringTable.DecodeAndCache(9075, 0, 0);
            public static string WarunekPustejIlosci => StringTable.Cache[9076] ?? StringTable.DecodeAndCache(9076, 0, 0);
        }
        internal static class me
        {
            public static string PoPobraniuTowarowLubInne => StringTable.Cache[9077] ?? StringTable.DecodeAndCache(9077, 0, 0);
        }
        internal static class towary
        {
            public static string AvailableDescription => StringTable.Cache[9078] ?? StringTable.DecodeAndCache(9078, 0, 0);
            public static string FormatowanieNazwyTowaru => StringTable.Cache[9079] ?? StringTable.DecodeAndCache(9079, 0, 0);
            public static string KrotkiOpis => StringTable.Cache[9080] ?? StringTable.DecodeAndCache(9080, 0, 0);
            public static string ModeleJakoWariantyTowaru => StringTable.Cache[9081] ?? StringTable.DecodeAndCache(9081, 0, 0);
            public static string PobieraniePoleXMLDostawy => StringTable.Cache[9082] ?? StringTable.DecodeAndCache(9082, 0, 0);
            public static string Pobieranie_Zalacznikow => StringTable.Cache[9083] ?? StringTable.DecodeAndCache(9083, 0, 0);
            public static string WyczyscHtmlEncode => StringTable.Cache[9084] ?? StringTable.DecodeAndCache(9084, 0, 0);
            public static string ZnakNowaLiniaFormatowaniaNazw_Nexo => StringTable.Cache[9085] ?? StringTable.DecodeAndCache(9085, 0, 0);
            public static string ZnakSpacjiFormatowaniaNazw_Nexo => StringTable.Cache[9086] ?? StringTable.DecodeAndCache(9086, 0, 0);
        }
        internal static class tt
        {
            public static string Indeks => StringTable.Cache[9087] ?? StringTable.DecodeAndCache(9087, 0, 0);
        }
    }
    internal static class SferaGTKey
    {
        public static string CenyMapowanie => StringTable.Cache[9088] ?? StringTable.DecodeAndCache(9088, 0, 0);
        public static string DopiszNotatkePrzyZmianieCen => StringTable.Cache[9089] ?? StringTable.DecodeAndCache(9089, 0, 0);
        public static string IstniejacyNazwaDuza => StringTable.Cache[9090] ?? StringTable.DecodeAndCache(9090, 0, 0);
        public static string KopiujCene => StringTable.Cache[9091] ?? StringTable.DecodeAndCache(9091, 0, 0);
        public static string KopiujCenyMapowanie => StringTable.Cache[9092] ?? StringTable.DecodeAndCache(9092, 0, 0);
        public static string TowarAktualizujCenaMetoda => StringTable.Cache[9093] ?? StringTable.DecodeAndCache(9093, 0, 0);
        public static string UstawAtrybuty => StringTable.Cache[9094] ?? StringTable.DecodeAndCache(9094, 0, 0);
        public static string UstawOpis => StringTable.Cache[9095] ?? StringTable.DecodeAndCache(9095, 0, 0);
        public static string UstawSymbolTowaruNa => StringTable.Cache[9096] ?? StringTable.DecodeAndCache(9096, 0, 0);
        public static string WyczyscHtml => StringTable.Cache[9097] ?? StringTable.DecodeAndCache(9097, 0, 0);
    }
    internal static class SettingKeys
    {
        public static string BOOL_KAT_OBSLUGA_WARIANTOW_TOWARU => StringTable.Cache[9098] ?? StringTable.DecodeAndCache(9098, 0, 0);
        public static string BOOL_MAGAZYNY_SUMOWANIE_PRODUKTOW => StringTable.Cache[9099] ?? StringTable.DecodeAndCache(9099, 0, 0);
        public static string BOOL_MAGAZYNY_WIELOMAGAZYNOWOSC => StringTable.Cache[9100] ?? StringTable.DecodeAndCache(9100, 0, 0);
        public static string BOOL_TOWARY_TYLKO_AKTYWNE => StringTable.Cache[9101] ?? StringTable.DecodeAndCache(9101, 0, 0);
        public static string INT_ARTYKUL_CECHA => StringTable.Cache[9102] ?? StringTable.DecodeAndCache(9102, 0, 0);
        public static string STR_ARTYKUL_CECHA => StringTable.Cache[9103] ?? StringTable.DecodeAndCache(9103, 0, 0);
        public static string STR_MAGAZYNY_DEFAULT_ID => StringTable.Cache[9104] ?? StringTable.DecodeAndCache(9104, 0, 0);
        public static string STR_TOWARY_RODZAJE => StringTable.Cache[9105] ?? StringTable.DecodeAndCache(9105, 0, 0);
    }
    internal static class CommonStrings
    {
        public static string dok_Id => StringTable.Cache[9106] ?? StringTable.DecodeAndCache(9106, 0, 0);
        public static string dok__Dokument => StringTable.Cache[9107] ?? StringTable.DecodeAndCache(9107, 0, 0);
        public static string empty => StringTable.Cache[9108] ?? StringTable.DecodeAndCache(9108, 0, 0);
        public static string selectNazwaZWlasnyche => StringTable.Cache[9109] ?? StringTable.DecodeAndCache(9109, 0, 0);
        public static string selectwlasne_kod => StringTable.Cache[9110] ?? StringTable.DecodeAndCache(9110, 0, 0);
        public static string updatewlasne_kod => StringTable.Cache[9111] ?? StringTable.DecodeAndCache(9111, 0, 0);
        public static string v2 => StringTable.Cache[9112] ?? StringTable.DecodeAndCache(9112, 0, 0);
        public static string wherekod_wlasny => StringTable.Cache[9113] ?? StringTable.DecodeAndCache(9113, 0, 0);
        public static string wlasne_id_typu_dokumentu => StringTable.Cache[9114] ?? StringTable.DecodeAndCache(9114, 0, 0);
        public static string wlasne_kod_dokumentu => StringTable.Cache[9115] ?? StringTable.DecodeAndCache(9115, 0, 0);
        public static string wlasne_origin_system => StringTable.Cache[9116] ?? StringTable.DecodeAndCache(9116, 0, 0);
    }
    internal static class ConfigNames
    {
        public static string Arbaspec => StringTable.Cache[9117] ?? StringTable.DecodeAndCache(9117, 0, 0);
        public static string EANMode => StringTable.Cache[9118] ?? StringTable.DecodeAndCache(9118, 0, 0);
        public static string EanModeAdd => StringTable.Cache[9119] ?? StringTable.DecodeAndCache(9119, 0, 0);
        public static string FillDescrFromName => StringTable.Cache[9120] ?? StringTable.DecodeAndCache(9120, 0, 0);
        public static string InsertCategory => StringTable.Cache[9121] ?? StringTable.DecodeAndCache(9121, 0, 0);
        public static string PriceId => StringTable.Cache[9122] ?? StringTable.DecodeAndCache(9122, 0, 0);
        public static string PriceUpdateMapping => StringTable.Cache[9123] ?? StringTable.DecodeAndCache(9123, 0, 0);
        public static string ProducentZrodlo => StringTable.Cache[9124] ?? StringTable.DecodeAndCache(9124, 0, 0);
        public static string ToDescription => StringTable.Cache[9125] ?? StringTable.DecodeAndCache(9125, 0, 0);
    }
    internal static class SferaGTStatus
    {
        public static string SymbolTowaruNaKod => StringTable.Cache[9126] ?? StringTable.DecodeAndCache(9126, 0, 0);
        public static string SymbolTowaruNaOff => StringTable.Cache[9127] ?? StringTable.DecodeAndCache(9127, 0, 0);
    }
    internal static class DBQueries
    {
        public static string KomponentyKomplecuPoID => StringTable.Cache[9128] ?? StringTable.DecodeAndCache(9128, 0, 0);
        public static string NazwaSkladnikowKomplecieCecha => StringTable.Cache[9129] ?? StringTable.DecodeAndCache(9129, 0, 0);
        public static string PaczkiZNumeracja => StringTable.Cache[9130] ?? StringTable.DecodeAndCache(9130, 0, 0);
        public static string ReturnSqlSeparator => StringTable.Cache[9131] ?? StringTable.DecodeAndCache(9131, 0, 0);
    }
    internal static class Tokens_SubSync2
    {
        internal static class Settings
        {
            public static string Bool_RezerwacjaTylkoKrajowe => StringTable.Cache[9132] ?? StringTable.DecodeAndCache(9132, 0, 0);
            public static string Rezerwacja => StringTable.Cache[9133] ?? StringTable.DecodeAndCache(9133, 0, 0);
            public static string Uwagi => StringTable.Cache[9134] ?? StringTable.DecodeAndCache(9134, 0, 0);
            public static string WypelnijKategoriaKHSprzedawca => StringTable.Cache[9135] ?? StringTable.DecodeAndCache(9135, 0, 0);
            public static string rabatWaluta => StringTable.Cache[9136] ?? StringTable.DecodeAndCache(9136, 0, 0);
            public static string statusNadp => StringTable.Cache[9137] ?? StringTable.DecodeAndCache(9137, 0, 0);
            public static string zaplata0 => StringTable.Cache[9138] ?? StringTable.DecodeAndCache(9138, 0, 0);
        }
    }
    internal static class Stale
    {
        public static string CECHA_KOMPLETU => StringTable.Cache[9139] ?? StringTable.DecodeAndCache(9139, 0, 0);
        public static string COMPLETATION_ID => StringTable.Cache[9140] ?? StringTable.DecodeAndCache(9140, 0, 0);
        public static string DOCUMENT_ID => StringTable.Cache[9141] ?? StringTable.DecodeAndCache(9141, 0, 0);
        public static string IS_PARAGON => StringTable.Cache[9142] ?? StringTable.DecodeAndCache(9142, 0, 0);
        public static string PARAGON_CODE => StringTable.Cache[9143] ?? StringTable.DecodeAndCache(9143, 0, 0);
        public static string V_DOKUMENTY_ID => StringTable.Cache[9144] ?? StringTable.DecodeAndCache(9144, 0, 0);
    }
    internal static class PropertyConstants
    {
        public static string B__InfoMessageEx => StringTable.Cache[9145] ?? StringTable.DecodeAndCache(9145, 0, 0);
        public static string B__bladUslugi => StringTable.Cache[9146] ?? StringTable.DecodeAndCache(9146, 0, 0);
        public static string OpisPozycjiDoSync => StringTable.Cache[9147] ?? StringTable.DecodeAndCache(9147, 0, 0);
    }
    internal static class ModelDanychMethodName
    {
        public static string KredytKupieckiTermin => StringTable.Cache[9148] ?? StringTable.DecodeAndCache(9148, 0, 0);
        public static string NazwaWydruku => StringTable.Cache[9149] ?? StringTable.DecodeAndCache(9149, 0, 0);
    }
    internal static class DocumentPricesPrefix
    {
        public static string ComponentsList => StringTable.Cache[9150] ?? StringTable.DecodeAndCache(9150, 0, 0);
        public static string ComponentsNumeration => StringTable.Cache[9151] ?? StringTable.DecodeAndCache(9151, 0, 0);
        public static string NumberingOfNamesComponentInPack => StringTable.Cache[9152] ?? StringTable.DecodeAndCache(9152, 0, 0);
        public static string PackNumeration => StringTable.Cache[9153] ?? StringTable.DecodeAndCache(9153, 0, 0);
        public static string SYMBOL => StringTable.Cache[9154] ?? StringTable.DecodeAndCache(9154, 0, 0);
    }
    internal static class SqlNexoBh
    {
        public static string KategorieJakoCechyBezWyroznikaMapowaniaKategorii => StringTable.Cache[9155] ?? StringTable.DecodeAndCache(9155, 0, 0);
        public static string PobierzCechy => StringTable.Cache[9156] ?? StringTable.DecodeAndCache(9156, 0, 0);
        public static string PobierzCechyJakoKategorie => StringTable.Cache[9157] ?? StringTable.DecodeAndCache(9157, 0, 0);
        public static string PobierzCechyTowaruJakoWlasciwosciModelu => StringTable.Cache[9158] ?? StringTable.DecodeAndCache(9158, 0, 0);
        public static string PobierzGrupy => StringTable.Cache[9159] ?? StringTable.DecodeAndCache(9159, 0, 0);
        internal static class PobierzKolumne
        {
            public static string CechyDefinicje_cd_ceo_Nazwa => StringTable.Cache[9160] ?? StringTable.DecodeAndCache(9160, 0, 0);
            public static string CechyDefinicje_cd_ceo_Wartosc => StringTable.Cache[9161] ?? StringTable.DecodeAndCache(9161, 0, 0);
            public static string CentC_CentraleCenowe_bc_WartDomyslna => StringTable.Cache[9162] ?? StringTable.DecodeAndCache(9162, 0, 0);
            public static string CentC_CentraleCenowe_bc_WartDomyslnaBrutto => StringTable.Cache[9163] ?? StringTable.DecodeAndCache(9163, 0, 0);
            public static string GlobalTablePodmiot_glt_Foreign => StringTable.Cache[9164] ?? StringTable.DecodeAndCache(9164, 0, 0);
            public static string GlobalTablePodmiot_glt_NazwaPelna => StringTable.Cache[9165] ?? StringTable.DecodeAndCache(9165, 0, 0);
            public static string GlobalXl_KodyKreskowe_KodKreskowy => StringTable.Cache[9166] ?? StringTable.DecodeAndCache(9166, 0, 0);
            public static string asortymenty_CenaBruttoPodstawowa => StringTable.Cache[9167] ?? StringTable.DecodeAndCache(9167, 0, 0);
            public static string asortymenty_CenaNettoPodstawowa => StringTable.Cache[9168] ?? StringTable.DecodeAndCache(9168, 0, 0);
            public static string asortymenty_KomentarzHandlowy => StringTable.Cache[9169] ?? StringTable.DecodeAndCache(9169, 0, 0);
            public static string asortymenty_Mobile => StringTable.Cache[9170] ?? StringTable.DecodeAndCache(9170, 0, 0);
            public static string asortymenty_Opis => StringTable.Cache[9171] ?? StringTable.DecodeAndCache(9171, 0, 0);
            public static string asortymenty_PodstawowaJednostkaMiary => StringTable.Cache[9172] ?? StringTable.DecodeAndCache(9172, 0, 0);
            public static string asortymenty_PosiadaOpakowaniaZbiorcze => StringTable.Cache[9173] ?? StringTable.DecodeAndCache(9173, 0, 0);
            public static string asortymenty_SerwisAukcyjny => StringTable.Cache[9174] ?? StringTable.DecodeAndCache(9174, 0, 0);
            public static string asortymenty_StawkaVAT => StringTable.Cache[9175] ?? StringTable.DecodeAndCache(9175, 0, 0);
            public static string asortymenty_WWW => StringTable.Cache[9176] ?? StringTable.DecodeAndCache(9176, 0, 0);
            public static string asortymenty_Waga => StringTable.Cache[9177] ?? StringTable.DecodeAndCache(9177, 0, 0);
            public static string asortymenty_asId => StringTable.Cache[9178] ?? StringTable.DecodeAndCache(9178, 0, 0);
            public static string asortymenty_asNazwa => StringTable.Cache[9179] ?? StringTable.DecodeAndCache(9179, 0, 0);
            public static string asortymenty_asSymbol => StringTable.Cache[9180] ?? StringTable.DecodeAndCache(9180, 0, 0);
            public static string partnerzy_RabatDomyslny => StringTable.Cache[9181] ?? StringTable.DecodeAndCache(9181, 0, 0);
        }
        public static string PobierzKomentarz => StringTable.Cache[9182] ?? StringTable.DecodeAndCache(9182, 0, 0);
        public static string PobierzKomentarzTowaru => StringTable.Cache[9183] ?? StringTable.DecodeAndCache(9183, 0, 0);
        public static string PobierzProducentaJakoAtrybut => StringTable.Cache[9184] ?? StringTable.DecodeAndCache(9184, 0, 0);
        public static string PobierzSqlFiltrDomyslny(params object[] args) => Format(StringTable.Cache[9185] ?? StringTable.DecodeAndCache(9185, 0, 0), args);
        public static string PobierzSqlFiltrWylaczenieSprawdzaniaUprawnien(params object[] args) => Format(StringTable.Cache[9186] ?? StringTable.DecodeAndCache(9186, 0, 0), args);
        public static string PobierzSqlTowarNexo => StringTable.Cache[9187] ?? StringTable.DecodeAndCache(9187, 0, 0);
        public static string PobierzZwizanegoPodmiotu => StringTable.Cache[9188] ?? StringTable.DecodeAndCache(9188, 0, 0);
        internal static class PosiadaOpakowaniaZbiorcze
        {
            public static string Posiada => StringTable.Cache[9189] ?? StringTable.DecodeAndCache(9189, 0, 0);
        }
        private static string Format(string text, object[] args) => args.Length == 0 ? text : string.Format(text, args);
    }
    internal static class SGT
    {
        public static string gs_nie_podano_powiazania_sposobu_platnosci_za_pomoca_zdefiniowanego_identyfikatora_formy_platnosci_w_nazwie_ktory_wyglada_nastepujaco_nazwa_formy_platnosci_id_formy_platnosci_atrybuty => StringTable.Cache[9190] ?? StringTable.DecodeAndCache(9190, 0, 0);
        public static string gs_nie_znaleziono_formy_platnosci_ustalonej_dla_zamowienia_bez_rozliczenia_payment_method => StringTable.Cache[9191] ?? StringTable.DecodeAndCache(9191, 0, 0);
    }
    internal static class EntityUtils
    {
        public static string InpostPaymentControlMethodAttribute_Nazwa => StringTable.Cache[9192] ?? StringTable.DecodeAndCache(9192, 0, 0);
    }
}

namespace SOLVONIX
{
    internal static class SqlNexoSledzenie
    {
        /// <summary>{0} tracker suffix, {1} mask bits to clear, {2} comma list of item ids.</summary>
        public static string WyczyscMaske(params object[] args) => string.Format(StringTable.Cache[9430] ?? StringTable.DecodeAndCache(9430, 0, 0), args);
    }
}
