// Stand-in for the ERP SDK's document dictionaries (InsERT.Moria.ModelDanych): configurations, categories, statuses and the enums documents use.
namespace InsERT.Moria.ModelDanych
{
    using System;
    using System.Collections.Generic;
    using InsERT.Mox.Core;
    using InsERT.Mox.DataAccess.EntityFramework;

    /// <summary>A document configuration: what kind of document is made and how it is numbered.</summary>
    public class Konfiguracja : EntityDataObjectBase
    {
        public Guid Id { get; internal set; }

        /// <summary>The symbol the documents of this configuration get, e.g. "FS".</summary>
        public string Symbol { get; set; }

        public TypObiektuBiznesowego Obiekt { get; set; }

        public int Definicja { get; set; }

        public NazwaKonfiguracji Nazwa { get; set; }

        public ICollection<KategoriaDokumentu> KategorieDokumentu { get; } = new List<KategoriaDokumentu>();

        internal TypDokumentu Typ { get; set; }
    }

    public enum NazwaKonfiguracji
    {
        Rodzaj = 1
    }

    public class KategoriaDokumentu : EntityDataObjectBase
    {
        public int Id { get; internal set; }

        public string Nazwa { get; set; }

        public ICollection<Konfiguracja> Konfiguracje { get; } = new List<Konfiguracja>();
    }

    public class StatusDokumentu : EntityDataObjectBase
    {
        internal string Nazwa { get; set; }
    }

    /// <summary>The statuses every database has.</summary>
    public interface IStatusyDokumentowDaneDomyslne
    {
        StatusDokumentu ZamowienieOdKlienta_RezerwacjaStanu { get; }

        StatusDokumentu ZamowienieOdKlienta_BezRezerwacji { get; }

        StatusDokumentu ZamowienieOdKlienta_Anulowane { get; }

        StatusDokumentu Rozchod_Odlozony { get; }

        StatusDokumentu Sprzedaz_OdlozoneWykonanie { get; }

        StatusDokumentu Sprzedaz_WydanoWykonano { get; }
    }

    public class SposobDostawy : EntityDataObjectBase
    {
        public int Id { get; internal set; }

        public string Nazwa { get; set; }

        public string Operator { get; set; }

        public bool WidocznyAdresDostawy { get; set; }

        public int WidocznyNumerPrzesylki { get; set; }
    }

    public class FlagaWlasna : EntityDataObjectBase
    {
        public int Id { get; internal set; }

        internal string Nazwa { get; set; }
    }

    public class TransakcjaHandlowa : EntityDataObjectBase
    {
        public string Symbol { get; set; }
    }

    public enum TypDokumentu
    {
        /// <summary>An invoice.</summary>
        FZ = 64
    }

    public enum StanDokumentu
    {
        Zatwierdzony = 1
    }

    public enum MiejsceDostawyTyp : byte
    {
        Brak = 0
    }

    [Flags]
    public enum ProceduryJpkVat
    {
        None = 0,
        WstoEe = 1 << 0,
        ArtCzynnosciProste = 1 << 1,
        MrT = 1 << 2,
        ArtRolnicze = 1 << 3,
        BenzynySilnikowe = 1 << 4,
        Wyroby = 1 << 5,
        Pojazdy = 1 << 6,
        BenzynySilnikoweBezalowiowe = 1 << 7,
        CzescCzlonPojazdSam = 1 << 8,
        MrUz = 1 << 9,
        I42 = 1 << 10,
        TelewizjaSatelitarna = 1 << 11,
        I63 = 1 << 12,
        Wdt = 1 << 13
    }

    [Flags]
    public enum GrupaAsortymentuJpkVat
    {
        None = 0,
        AlkoholEtylowy = 1 << 0,
        Sprzet = 1 << 1,
        Telefony = 1 << 2,
        Wew = 1 << 3,
        Wsto = 1 << 4,
        Tp = 1 << 5,
        Sw = 1 << 6,
        NapojeAlkoholowe = 1 << 7,
        Odpady = 1 << 8,
        GazZiemny = 1 << 9,
        BileteLotnicze = 1 << 10,
        OlejOpalowy = 1 << 11,
        OlejOpalowyDieslowskiMiesz = 1 << 12
    }
}
