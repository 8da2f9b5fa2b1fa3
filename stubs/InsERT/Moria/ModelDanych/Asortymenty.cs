// Stand-in for the ERP SDK's goods data model (InsERT.Moria.ModelDanych): goods, units, barcodes, kits, price lists and VAT rates.
namespace InsERT.Moria.ModelDanych
{
    using System;
    using System.Collections.Generic;
    using InsERT.Mox.DataAccess.EntityFramework;

    public class Asortyment : EntityDataObjectBase
    {
        public int Id { get; internal set; }

        public string Symbol { get; set; }

        public string Nazwa { get; set; }

        public string Opis { get; set; }

        public string PelnaCharakterystyka { get; set; }

        public string Uwagi { get; set; }

        public string StronaWWW { get; set; }

        public decimal CenaEwidencyjna { get; set; }

        public bool SklepInternetowy { get; set; }

        public bool SerwisAukcyjny { get; set; }

        public bool SprzedazMobilna { get; set; }

        public RodzajAsortymentu Rodzaj { get; set; }

        public Model Model { get; set; }

        public GrupaAsortymentu Grupa { get; set; }

        public StawkaVat StawkaVatSprzedaz { get; set; }

        public StawkaVat StawkaVatKupno { get; set; }

        public JednostkaMiaryAsortymentu PodstawowaJednostkaMiaryAsortymentu { get; set; }

        public JednostkaMiaryAsortymentu JednostkaSprzedazy { get; set; }

        public JednostkaMiaryAsortymentu JednostkaMagazynowa { get; set; }

        public ICollection<JednostkaMiaryAsortymentu> JednostkiMiar { get; } = new List<JednostkaMiaryAsortymentu>();

        public ICollection<SkladnikKompletu> SkladnikiKompletu { get; } = new List<SkladnikKompletu>();

        public ICollection<PozycjaCennika> PozycjeCennika { get; } = new List<PozycjaCennika>();

        /// <summary>The quantity available in each warehouse; documents here do not move it.</summary>
        public IDictionary<Magazyn, decimal> StanyMagazynowe { get; } = new Dictionary<Magazyn, decimal>();

        public ICollection<MediaDokumentElement_Asortyment> MediaDokumenty { get; } = new List<MediaDokumentElement_Asortyment>();

        public ICollection<AtrybutPorownywarekInternetowych> AtrybutyPorownywarekInternetowych { get; } = new List<AtrybutPorownywarekInternetowych>();

        public ICollection<DaneAsortymentuDlaPodmiotu> DaneAsortymentuDlaPodmiotow { get; } = new List<DaneAsortymentuDlaPodmiotu>();

        public ICollection<CechaAsortymentu> Cechy { get; } = new List<CechaAsortymentu>();

        public PolaWlasneAsortymentu PolaWlasne { get; } = new PolaWlasneAsortymentu();
    }

    /// <summary>Goods as recorded on a document position: a copy of stored goods or a one-off service.</summary>
    public class AsortymentHistoria : EntityDataObjectBase
    {
        public int Id { get; internal set; }

        public string Symbol { get; set; }

        public string Nazwa { get; set; }

        public string Opis { get; set; }

        /// <summary>The kind of goods the position was made with; null for a one-off service.</summary>
        public byte? Typ { get; set; }

        internal JednostkaMiary JednostkaMiary { get; set; }

        internal static AsortymentHistoria Z(Asortyment asortyment) => new AsortymentHistoria
        {
            Id = asortyment.Id,
            Symbol = asortyment.Symbol,
            Nazwa = asortyment.Nazwa,
            Opis = asortyment.Opis,
            Typ = asortyment.Rodzaj?.Typ
        };
    }

    public class RodzajAsortymentu : EntityDataObjectBase
    {
        internal const byte TypTowar = 1, TypUsluga = 2, TypKomplet = 3;

        public bool CzyKomplet() => Typ == TypKomplet;

        public bool CzyTowar() => Typ == TypTowar;

        internal byte Typ { get; set; }

        internal string Nazwa { get; set; }
    }

    /// <summary>A unit of measure, such as pieces.</summary>
    public class JednostkaMiary : EntityDataObjectBase
    {
        internal string Symbol { get; set; }
    }

    /// <summary>A unit of measure of one goods item, with its conversion to the base unit.</summary>
    public class JednostkaMiaryAsortymentu
    {
        public ICollection<KodKreskowy> KodyKreskowe { get; } = new List<KodKreskowy>();

        public decimal? Masa { get; set; }

        public string Symbol() => JednostkaMiary?.Symbol;

        /// <summary>The price for one of this unit converted to the price for one of the given unit.</summary>
        public decimal PrzeliczCeneWJednostceMiary(decimal cena, JednostkaMiaryAsortymentu jednostka) =>
            Przelicznik == 0m ? cena : cena * (jednostka?.Przelicznik ?? 1m) / Przelicznik;

        internal JednostkaMiary JednostkaMiary { get; set; }

        /// <summary>How many base units one of this unit holds.</summary>
        internal decimal Przelicznik { get; set; } = 1m;
    }

    public class KodKreskowy
    {
        public string Kod { get; set; }

        public JednostkaMiaryAsortymentu JednostkaMiaryAsortymentuZKodemPodstawowym { get; set; }
    }

    /// <summary>One component of a kit.</summary>
    public class SkladnikKompletu
    {
        public Asortyment Skladnik { get; set; }

        public Asortyment Asortyment => Skladnik;

        public decimal Ilosc { get; set; }

        public JednostkaMiaryAsortymentu JednostkaMiaryAsortymentu { get; set; }
    }

    public class Cennik : EntityDataObjectBase
    {
        public int Id { get; internal set; }

        public bool Bazowy { get; set; }

        public PoziomCen PoziomCen { get; set; }

        public string Nazwa { get; set; }
    }

    public class PoziomCen : EntityDataObjectBase
    {
        public int Id { get; internal set; }

        internal string Nazwa { get; set; }
    }

    /// <summary>The prices of one goods item on one price list.</summary>
    public class PozycjaCennika : EntityDataObjectBase
    {
        public Asortyment Asortyment { get; set; }

        public Cennik Cennik { get; set; }

        public int IdListaCenowa => Cennik?.Id ?? 0;

        public decimal CenaNetto { get; set; }

        public decimal CenaBrutto { get; set; }
    }

    public class StawkaVat : EntityDataObjectBase
    {
        public Guid Id { get; internal set; }

        internal string Symbol { get; set; }

        /// <summary>The rate as a fraction, 0.23 for 23%.</summary>
        internal decimal Wartosc { get; set; }
    }

    public class Model : EntityDataObjectBase
    {
        public string Nazwa { get; set; }

        public Sygnatura Sygnatura { get; } = new Sygnatura();
    }

    public class AtrybutPorownywarekInternetowych
    {
        public int Typ { get; set; }

        public string Wartosc { get; set; }
    }

    public class MediaDokumentElement_Asortyment
    {
        public MediaDokument MediaDokument { get; set; }

        public bool CzyNaglowek { get; set; }

        public int Kolejnosc { get; set; }
    }

    public class MediaDokument
    {
        public DokumentZawartosc DokumentZawartosc { get; set; }

        public string Nazwa { get; set; }
    }

    public class DokumentZawartosc
    {
        public byte[] Dane { get; set; }
    }

    public class CechaAsortymentu : EntityDataObjectBase
    {
        public int Id { get; internal set; }

        internal string Nazwa { get; set; }
    }

    public class GrupaAsortymentu : EntityDataObjectBase
    {
        public int Id { get; internal set; }

        internal string Nazwa { get; set; }
    }

    /// <summary>A party linked to a goods item, in the role of supplier or producer.</summary>
    public class DaneAsortymentuDlaPodmiotu
    {
        public Podmiot Podmiot { get; set; }

        public byte Rola { get; set; }

        internal string Kod { get; set; }

        internal string Nazwa { get; set; }
    }

    /// <summary>A template new goods are filled from.</summary>
    public class SzablonAsortymentu
    {
        internal RodzajAsortymentu Rodzaj { get; set; }

        internal JednostkaMiary JednostkaMiary { get; set; }

        internal StawkaVat StawkaVat { get; set; }
    }

    /// <summary>The simple custom fields of goods; each property is one field, named by its Id.</summary>
    public class PolaWlasneAsortymentu
    {
        public string Pole1 { get; set; }

        public string Pole2 { get; set; }

        public string Pole3 { get; set; }
    }
}
