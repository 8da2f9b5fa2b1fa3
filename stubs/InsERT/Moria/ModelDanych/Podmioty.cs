// Stand-in for the ERP SDK's party data model (InsERT.Moria.ModelDanych): customers and companies, their addresses, contacts and groups, countries and currencies.
namespace InsERT.Moria.ModelDanych
{
    using System.Collections.Generic;
    using System.Linq;
    using InsERT.Mox.DataAccess.EntityFramework;

    /// <summary>A party: a person or a company.</summary>
    public class Podmiot : EntityDataObjectBase
    {
        public int Id { get; internal set; }

        public Sygnatura Sygnatura { get; } = new Sygnatura();

        public string NazwaSkrocona { get; set; }

        public bool Aktywny { get; set; } = true;

        /// <summary>1 for a person, 2 for a company.</summary>
        public int Typ { get; internal set; }

        public int Podtyp { get; internal set; }

        public Osoba Osoba { get; internal set; }

        public Firma Firma { get; internal set; }

        public bool JestOsoba() => Osoba != null;

        public string NIPSformatowany { get; set; }

        /// <summary>The tax number without separators.</summary>
        public string NIP => NIPSformatowany == null ? null : new string(NIPSformatowany.Where(char.IsLetterOrDigit).ToArray());

        public string NIPUE { get; set; }

        public int RodzajKontrahenta { get; set; }

        public bool Kontrahent { get; set; }

        public int? TerminPlatnosciSprzedaz { get; set; }

        public TransakcjaHandlowa DomyslnaTransakcjaHandlowaSprzedaz { get; set; }

        public Waluta DomyslnaWalutaSprzedazy { get; set; }

        public PoziomCen PoziomCen { get; set; }

        public Panstwo PanstwoRejestracji { get; set; }

        public AdresPodmiotu AdresPodstawowy { get; set; }

        public ICollection<AdresPodmiotu> Adresy { get; } = new List<AdresPodmiotu>();

        public ICollection<Kontakt> Kontakty { get; } = new List<Kontakt>();

        public ICollection<Grupa> Grupy { get; } = new List<Grupa>();
    }

    /// <summary>A party as recorded on a document.</summary>
    public class PodmiotHistoria
    {
        internal PodmiotHistoria(Podmiot podmiot)
        {
            PodmiotDlaKtoregoHistoria = podmiot;
            NIPSformatowany = podmiot.NIPSformatowany;
            NIPUE = podmiot.NIPUE;
        }

        public Podmiot PodmiotDlaKtoregoHistoria { get; }

        public string NIPSformatowany { get; }

        public string NIPUE { get; }
    }

    public class Osoba
    {
        public string Imie { get; set; }

        public string Nazwisko { get; set; }
    }

    public class Firma
    {
        public string Nazwa { get; set; }
    }

    public class AdresPodmiotu : EntityDataObjectBase
    {
        public int Id { get; internal set; }

        public string Nazwa { get; set; }

        public AdresSzczegoly Szczegoly { get; set; } = new AdresSzczegoly();

        public Panstwo Panstwo { get; set; }

        public int? Panstwo_Id => Panstwo?.Id;

        internal TypAdresu Typ { get; set; }
    }

    public class AdresSzczegoly
    {
        public string Ulica { get; set; }

        public string KodPocztowy { get; set; }

        public string Miejscowosc { get; set; }
    }

    /// <summary>An address as recorded on a document.</summary>
    public class AdresHistoria
    {
        public string Nazwa { get; set; }

        public string Linia1 { get; set; }

        public string Linia2 { get; set; }

        public string Linia3 { get; set; }

        public Panstwo Panstwo { get; set; }
    }

    public class TypAdresu : EntityDataObjectBase
    {
        internal string Nazwa { get; set; }
    }

    public class Kontakt
    {
        public RodzajKontaktu Rodzaj { get; set; }

        public string Wartosc { get; set; }

        public bool Podstawowy { get; set; }
    }

    /// <summary>A kind of contact, e.g. e-mail ("EM") or telephone ("TE").</summary>
    public class RodzajKontaktu : EntityDataObjectBase
    {
        internal string Symbol { get; set; }

        internal string Nazwa { get; set; }
    }

    /// <summary>A group of parties.</summary>
    public class Grupa : EntityDataObjectBase
    {
        public int Id { get; internal set; }

        public string Nazwa { get; set; }

        public int TypPodmiotu { get; set; }
    }

    public class Panstwo : EntityDataObjectBase
    {
        public int Id { get; internal set; }

        public string KodPanstwaUE { get; set; }
    }

    public class Waluta : EntityDataObjectBase
    {
        internal const string Krajowa = "PLN";

        public string Symbol { get; set; }
    }
}
