// Stand-in for the ERP's COM automation (namespace InsERT): the enumerations, with the members the program uses; numbers the program does not read are the stand-in's own.
namespace InsERT
{
    public enum TypProduktu
    {
        gtaProduktGT = 1
    }

    public enum TypWersji
    {
        gtaWersja20xx = 1
    }

    public enum TypZapisywalnyDziennik
    {
        zdPrzenoszenie = 1
    }

    public enum AutentykacjaEnum
    {
        gtaAutentykacjaWindows = 0,
        gtaAutentykacjaMieszana = 1
    }

    public enum KontrahentTypEnum
    {
        gtaKontrahentTypDostawca = 1,
        gtaKontrahentTypOdbiorca = 2
    }

    public enum KontrahentParamWyszukEnum
    {
        gtaKontrahentWgSymbolu = 1
    }

    public enum TowarParamWyszukEnum
    {
        gtaTowarWgSymbolu = 1
    }

    /// <summary>Goods are 1 and services 2 (the numbers the program compares with); a kit is 8.</summary>
    public enum TowarRodzajEnum
    {
        gtaTowarRodzajKomplet = 8
    }

    public enum FiltrTowarRodzajEnum
    {
        prTowaryTylkoWarunekSprzedazy = 1
    }

    public enum SubiektDokumentStatusEnum
    {
        gtaSubiektDokumentStatusWycofany = 5
    }

    public enum KontrolaRezerwacjiTowaruEnum
    {
        gtaKontrolaRezerwacjiBlokuj = 1
    }

    public enum FormaDokumentuEnum
    {
        gtaFormaDokumentuFakturaTradycyjna = 0,
        gtaFormaDokumentuFakturaKSeF = 1
    }

    /// <summary>1 marks a tax number (NIP), as the program writes it.</summary>
    public enum SuDokumentIdNabywcyTypEnum
    {
        gtaSuDokumentIdNabywcyTypNIP = 1
    }

    /// <summary>0 means no status; the program compares with 0.</summary>
    public enum StatusKSeFEnum
    {
        gtaStatusKSeFDoWyslania = 1
    }

    public enum TrybOczekiwaniaNaNrKSeFEnum
    {
        gtaTrybOczekiwaniaNaNrKSeFNie = 0,
        gtaTrybOczekiwaniaNaNrKSeFTak = 1
    }

    public enum TypPlikuEnum
    {
        gtaTypPlikuPDF = 1
    }

    public enum DrukujDokumentHandlowyParametr
    {
        gtaDrukujDokumentHandlowyParametrPusty = 0
    }

    public enum WydrukDokumentuHandlowegoMetoda
    {
        gtaWydrukDokumentuHandlowegoMetodaPDF = 1
    }

    public enum OznaczenieJpkVatEnum
    {
        gtaOznaczJpkVat01_NapojeAlk = 1,
        gtaOznaczJpkVat02_Paliwa,
        gtaOznaczJpkVat03_OlejeOpal,
        gtaOznaczJpkVat04_Tyton,
        gtaOznaczJpkVat05_Odpady,
        gtaOznaczJpkVat06_UrzElektr,
        gtaOznaczJpkVat07_Pojazdy,
        gtaOznaczJpkVat08_MetSzla,
        gtaOznaczJpkVat09_Leki,
        gtaOznaczJpkVat10_Budynki,
        gtaOznaczJpkVat11_UslPrzenoUprGaz,
        gtaOznaczJpkVat12_UslNiemat,
        gtaOznaczJpkVat13_UslTransIMag,
        gtaOznaczJpkVatSW,
        gtaOznaczJpkVatEE,
        gtaOznaczJpkVatTP,
        gtaOznaczJpkVatTT_WNT,
        gtaOznaczJpkVatTT_D,
        gtaOznaczJpkVatMR_T,
        gtaOznaczJpkVatMR_UZ,
        gtaOznaczJpkVatI_42,
        gtaOznaczJpkVatI_63,
        gtaOznaczJpkVatB_SPV,
        gtaOznaczJpkVatB_SPV_DOSTAWA,
        gtaOznaczJpkVatB_MPV_PROWIZJA,
        gtaOznaczJpkVatMPP,
        gtaOznaczJpkVatIED,
        gtaOznaczJpkVatWSTO_EE
    }
}
