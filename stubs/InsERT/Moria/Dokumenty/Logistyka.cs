// Stand-in for the ERP SDK's document services (InsERT.Moria.Dokumenty.Logistyka): orders, sales documents, issues, corrections and their dictionaries.
namespace InsERT.Moria.Dokumenty.Logistyka
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using InsERT.Moria.Kasa;
    using InsERT.Moria.KSeF.Delegaty.Dzialalnosc.Handlowa;
    using InsERT.Moria.ModelDanych;
    using InsERT.Moria.Numeracja;
    using InsERT.Mox.ObiektyBiznesowe;

    /// <summary>A document being edited, with its positions.</summary>
    public interface IDokumentZPozycjami
    {
        Dokument Dokument { get; }

        IPozycjeDokumentu Pozycje { get; }
    }

    public interface IPozycjeDokumentu
    {
        /// <summary>Adds stored goods in the given unit, priced from the base price list.</summary>
        PozycjaDokumentu Dodaj(Asortyment asortyment, decimal ilosc, JednostkaMiaryAsortymentu jednostka);

        /// <summary>Adds a saved one-off service.</summary>
        PozycjaDokumentu Dodaj(AsortymentHistoria asortyment, decimal ilosc);

        /// <summary>Adds stored goods under another name, or a free-text position when asortyment is null.</summary>
        PozycjaDokumentu Dodaj(Asortyment asortyment, string nazwa, decimal ilosc, JednostkaMiary jednostka, int typ, string opis);

        /// <summary>On a correction: the corrected position with its quantity after the correction.</summary>
        PozycjaDokumentu Dodaj(PozycjaDokumentu korygowana, decimal ilosc);
    }

    /// <summary>Stock shortages of a document.</summary>
    public interface IBraki
    {
        bool PosiadaBraki { get; }

        IEnumerable<IBrakujacaPozycja> Lista { get; }
    }

    public interface IBrakujacaPozycja
    {
        PozycjaDokumentu Pozycja { get; }

        decimal IloscBrakujaca { get; }
    }

    public interface IZamowienieOdKlienta : IObiektBiznesowy<DokumentZK>, IDokumentZPozycjami, IObiektNumerowany
    {
        IBraki Braki { get; }

        /// <summary>Gives the document the number it will get when saved.</summary>
        string PodajPodgladNumeru();

        /// <summary>Brings the payments that cover the whole document up to its amount.</summary>
        void Przelicz();

        string SzczegolyBledowZPowodemNieudanejOperacji();

        IPlatnosciNaDokumencie Platnosci { get; }
    }

    public interface IZamowieniaOdKlientowDane : IDane<DokumentZK>
    {
    }

    public interface IZamowieniaOdKlientow : IObiektyBiznesoweDokumentow<IZamowienieOdKlienta, DokumentZK, IZamowieniaOdKlientowDane>
    {
        IZamowienieOdKlienta Znajdz(Expression<Func<DokumentZK, bool>> warunek);
    }

    public interface IDokumentSprzedazy : IObiektBiznesowy<DokumentDS>, IDokumentZPozycjami, IObiektNumerowany
    {
        IBraki Braki { get; }

        /// <summary>Gives the document the number it will get when saved.</summary>
        string PodajPodgladNumeru();

        /// <summary>Brings the payments that cover the whole document up to its amount.</summary>
        void Przelicz();

        string SzczegolyBledowZPowodemNieudanejOperacji();

        IPlatnosciNaDokumencie Platnosci { get; }

        IObslugaKSeF ObslugaKSeF { get; }

        /// <summary>Fills the document from saved sales documents, e.g. an invoice from receipts.</summary>
        void WypelnijNaPodstawieDS(DokumentDS[] zrodla, DokumentDS wzorzec, ParametryGrupowaniaDS parametry);
    }

    public interface IDokumentySprzedazy : IObiektyBiznesoweDokumentow<IDokumentSprzedazy, DokumentDS, IDane<DokumentDS>>
    {
    }

    public interface IWydanieZewnetrzne : IObiektBiznesowy<DokumentWZ>, IDokumentZPozycjami, IObiektNumerowany
    {
        IBraki Braki { get; }

        /// <summary>Gives the document the number it will get when saved.</summary>
        string PodajPodgladNumeru();

        /// <summary>Brings the payments that cover the whole document up to its amount.</summary>
        void Przelicz();

        string SzczegolyBledowZPowodemNieudanejOperacji();

        /// <summary>Fills the issue from positions of a customer order.</summary>
        void WypelnijNaPodstawieZK(IEnumerable<PozycjaDokumentu> pozycje, DokumentZK zamowienie);
    }

    public interface IWydaniaZewnetrzne : IObiektyBiznesoweDokumentow<IWydanieZewnetrzne, DokumentWZ, IDane<DokumentWZ>>
    {
    }

    public interface IKorektaDokumentuSprzedazy : IObiektBiznesowy<DokumentKDS>
    {
        IBraki Braki { get; }

        /// <summary>Gives the document the number it will get when saved.</summary>
        string PodajPodgladNumeru();

        /// <summary>Brings the payments that cover the whole document up to its amount.</summary>
        void Przelicz();

        string SzczegolyBledowZPowodemNieudanejOperacji();

        IPlatnosciNaDokumencie Platnosci { get; }

        IPozycjeDokumentu Pozycje { get; }

        DaneDokumentuKorygowanego DaneKorygowanego { get; }
    }

    /// <summary>The corrected document as it stood before the correction.</summary>
    public class DaneDokumentuKorygowanego
    {
        public DateTime DataKorygowanego { get; set; }

        public DokumentDS Dokument { get; internal set; }

        internal DokumentDS Zrodlo { get; set; }
    }

    public interface IKorektyDokumentowSprzedazyDane : IDane<DokumentKDS>
    {
    }

    public interface IKorektyDokumentowSprzedazy : IObiektyBiznesoweDokumentow<IKorektaDokumentuSprzedazy, DokumentKDS, IKorektyDokumentowSprzedazyDane>
    {
    }

    /// <summary>All documents, whatever their kind.</summary>
    public interface IDokumenty : IObiektyBiznesowe<IObiektBiznesowy, Dokument, IDane<Dokument>>
    {
    }

    /// <summary>Columns of the document lists.</summary>
    public enum DokumentyKolumny
    {
        StatusPlatnosciCzesciowaSprzedazy,
        StatusPlatnosciCalkowitaSprzedazy,
        StatusPlatnosciNieplaconaSprzedazy
    }

    public interface IKonfiguracje
    {
        KonfiguracjeDaneDomyslne DaneDomyslne { get; }
    }

    /// <summary>The document configurations every database has.</summary>
    public class KonfiguracjeDaneDomyslne
    {
        public Konfiguracja ZamowienieOdKlienta { get; internal set; }

        public Konfiguracja FakturaVAT { get; internal set; }

        public Konfiguracja FakturaDetaliczna { get; internal set; }

        public Konfiguracja FakturaProForma { get; internal set; }

        public Konfiguracja FakturaUproszczona { get; internal set; }

        public Konfiguracja FakturaVATMarza { get; internal set; }

        public Konfiguracja FakturaVATZaliczkowa { get; internal set; }

        public Konfiguracja Paragon { get; internal set; }

        public Konfiguracja ParagonFiskalny { get; internal set; }

        public Konfiguracja ParagonImienny { get; internal set; }

        public Konfiguracja WydanieZewnetrzne { get; internal set; }

        public Konfiguracja WydanieZewnetrzneZVAT { get; internal set; }

        public Konfiguracja WydanieMiedzymagazynowe { get; internal set; }

        public Konfiguracja RozchodWewnetrzny { get; internal set; }

        public Konfiguracja ZlecenieProdukcyjneMontowania { get; internal set; }
    }

    public interface IKategoriaDokumentu : IObiektBiznesowy<KategoriaDokumentu>
    {
        string BladOperacji();
    }

    public interface IKategorieDokumentow : IObiektyBiznesowe<IKategoriaDokumentu, KategoriaDokumentu, IDane<KategoriaDokumentu>>
    {
        IKategoriaDokumentu Utworz();
    }

    public interface IStatusyDokumentow
    {
        IStatusyDokumentowDaneDomyslne DaneDomyslne { get; }
    }

    public interface ISposobyDostaw : IObiektyBiznesowe<SposobDostawy, IDane<SposobDostawy>>
    {
        SposobyDostawDaneDomyslne DaneDomyslne { get; }

        IObiektBiznesowy<SposobDostawy> Utworz();
    }

    public class SposobyDostawDaneDomyslne
    {
        public SposobDostawy Kurier { get; internal set; }
    }

    /// <summary>How positions, payments, notes and attachments pass from source documents.</summary>
    public class ParametryGrupowaniaDS
    {
        public PrzenoszeniePrzedplat PrzeniesPrzedplaty { get; set; }

        public PrzenoszeniePlatnosciNatychmiastowych PrzeniesNatychmiastowe { get; set; }

        public MetodaPrzenoszeniaUwag MetodaPrzenoszeniaUwag { get; set; }

        public MetodaPrzenoszeniaZalacznikow MetodaPrzenoszeniaZalacznikow { get; set; }

        public MetodaGrupowaniaPozycji MetodaGrupowaniaPozycji { get; set; }
    }

    public enum PrzenoszeniePrzedplat
    {
        NIGDY,
        Przenos
    }

    public enum PrzenoszeniePlatnosciNatychmiastowych
    {
        NIGDY,
        Przenos
    }

    public enum MetodaPrzenoszeniaUwag
    {
        Brak,
        Standardowa
    }

    public enum MetodaPrzenoszeniaZalacznikow
    {
        Brak,
        Standardowa
    }

    public enum MetodaGrupowaniaPozycji
    {
        BezGrupowania,
        Standardowa
    }

    /// <summary>The window that shows a document and lets the operator save it.</summary>
    public interface IZamowienieOdKlientaOkno
    {
        void Wyswietl(IZamowienieOdKlienta dokument);
    }

    public interface IDokumentSprzedazyOkno
    {
        void Wyswietl(IDokumentSprzedazy dokument);
    }

    public interface IWydanieZewnetrzneOkno
    {
        void Wyswietl(IWydanieZewnetrzne dokument);
    }

    public interface IKorektaDokumentuSprzedazyOkno
    {
        void Wyswietl(IKorektaDokumentuSprzedazy dokument);
    }
}
