// Stand-in for the ERP SDK's document data model (InsERT.Moria.ModelDanych): documents, their positions, payments and configurations.
namespace InsERT.Moria.ModelDanych
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using InsERT.Moria.Sfera;
    using InsERT.Mox.DataAccess.EntityFramework;

    public class Dokument : EntityDataObjectBase
    {
        public int Id { get; internal set; }

        public string Symbol { get; set; }

        public int Definicja { get; set; }

        public Konfiguracja Konfiguracja { get; set; }

        public Guid? KonfiguracjaId => Konfiguracja?.Id;

        public Sygnatura NumerWewnetrzny { get; } = new Sygnatura();

        public string NumerZewnetrzny { get; set; }

        public string NumerPrzesylki { get; set; }

        public string Podtytul { get; set; }

        public string Uwagi { get; set; }

        public string Odebral { get; set; }

        public DateTime DataWprowadzenia { get; set; } = DateTime.Now;

        public DateTime? TerminRealizacji { get; set; }

        public StanDokumentu Stan { get; set; }

        public StatusDokumentu StatusDokumentu { get; set; }

        public Magazyn Magazyn { get; set; }

        public int? MagazynId => Magazyn?.Id;

        public JednostkaOrganizacyjna MiejsceWprowadzenia { get; set; }

        public string MiejsceWprowadzeniaTekst { get; set; }

        public MiejsceSprzedazy MiejsceSprzedazy { get; set; }

        public Podmiot Podmiot { get; set; }

        /// <summary>The buyer of a sale; the same party as Podmiot.</summary>
        public Podmiot NabywcaSprzedawca => Podmiot;

        public Podmiot Odbiorca => Podmiot;

        /// <summary>The payer as recorded on the document.</summary>
        public PodmiotHistoria Platnik => Podmiot == null ? null : new PodmiotHistoria(Podmiot);

        public AdresHistoria MiejsceDostawy { get; set; }

        public byte MiejsceDostawyTyp { get; set; }

        public SposobDostawy SposobDostawy { get; set; }

        public TransakcjaHandlowa TransakcjaHandlowa { get; set; }

        public Waluta Waluta { get; set; }

        public FlagaWlasna FlagaWlasna { get; set; }

        public KategoriaDokumentu KategoriaDokumentu { get; set; }

        public int? KategoriaDokumentuId => KategoriaDokumentu?.Id;

        public Guid OperacjePrzeliczaniaPozycji { get; set; }

        public int ProceduryJpkVat { get; set; }

        public int GrupyAsortymentuJpkVat { get; set; }

        public ICollection<PozycjaDokumentu> Pozycje { get; internal set; } = new List<PozycjaDokumentu>();

        public ICollection<PlatnoscDokumentu> PlatnosciDokumentow { get; internal set; } = new List<PlatnoscDokumentu>();

        /// <summary>The gross value of all positions after discounts.</summary>
        public virtual decimal KwotaDoZaplaty => Pozycje.Sum(p => p.Wartosc.BruttoPoRabacie);

        public virtual DateTime DataWystawienia() => DataWprowadzenia;

        public bool DokumentObslugujeZnacznikiJpkVat() => this is DokumentHandlowy;

        /// <summary>Documents made from this one or that this one was made from, of the given type.</summary>
        public IEnumerable<Dokument> PodajPowiazaneDokumenty(TypDokumentu typ) => Powiazane.Where(d => d.Typ == typ).ToList();

        internal TypDokumentu Typ { get; set; }

        internal List<Dokument> Powiazane { get; } = new List<Dokument>();

        /// <summary>The documents this one is being made from; they are linked to it when it is saved.</summary>
        internal List<Dokument> Zrodla { get; } = new List<Dokument>();

        /// <summary>The database the document was created in, for the operations that look up other data.</summary>
        internal BazaDanych Baza { get; set; }

        internal void Powiaz(Dokument inny)
        {
            if (!Powiazane.Contains(inny))
                Powiazane.Add(inny);
            if (!inny.Powiazane.Contains(this))
                inny.Powiazane.Add(this);
        }

        /// <summary>A copy of the document with its own position and payment lists.</summary>
        internal Dokument Kopia()
        {
            var kopia = (Dokument)MemberwiseClone();
            kopia.Pozycje = new List<PozycjaDokumentu>(Pozycje);
            kopia.PlatnosciDokumentow = new List<PlatnoscDokumentu>(PlatnosciDokumentow);
            return kopia;
        }
    }

    /// <summary>A trade document: one that names its counterparty.</summary>
    public class DokumentHandlowy : Dokument
    {
        public byte SposobWskazaniaKontrahenta { get; set; }

        public string IdentyfikatorKontrahenta { get; set; }

        public DateTime? DataSprzedazy { get; set; }

        public string Wystawil { get; set; }

        public Osoba WystawilaOsoba { get; set; }

        public PodmiotyOblu PodmiotyOblu { get; } = new PodmiotyOblu();
    }

    /// <summary>A customer order.</summary>
    public class DokumentZK : DokumentHandlowy
    {
        public DateTime? DataWydaniaWystawienia { get; set; }

        public Konfiguracja KonfiguracjaRealizujacego { get; set; }

        public Podmiot Kontrahent => Podmiot;

        public StanRealizacjiZamowienia StanRealizacjiZamowienia { get; } = new StanRealizacjiZamowienia();

        public override DateTime DataWystawienia() => DataWydaniaWystawienia ?? DataWprowadzenia;
    }

    /// <summary>A sales document: invoice or receipt.</summary>
    public class DokumentDS : DokumentHandlowy
    {
        public DateTime? DataMagazynowa { get; set; }

        internal bool Zafiskalizowany { get; set; }

        /// <summary>A saved invoice is sent to the national e-invoice system.</summary>
        public bool CzyDokumentDoWyslaniaDoKSeF() => Id != 0 && Typ == TypDokumentu.FZ;

        /// <summary>
        /// Sets the counterparty and takes over the positions of its saved customer orders that no
        /// document has fulfilled yet and that are not cancelled; they count as fulfilled by this
        /// document once it is saved.
        /// </summary>
        public void WypelnijDlaKontrahenta(Podmiot kontrahent, ref Osoba osoba)
        {
            Podmiot = kontrahent;
            if (osoba == null)
                osoba = kontrahent?.Osoba;
            if (kontrahent == null || Baza == null)
                return;
            var anulowany = Baza.StatusyDokumentow.ZamowienieOdKlienta_Anulowane;
            foreach (var zamowienie in Baza.Wszystkie<DokumentZK>().Where(z => z.Podmiot == kontrahent && z.StatusDokumentu != anulowany && string.IsNullOrEmpty(z.StanRealizacjiZamowienia.NumeryDokumentowRealizujacych)).ToList())
            {
                foreach (var pozycja in zamowienie.Pozycje)
                    Pozycje.Add(pozycja.Kopia(Pozycje.Count + 1));
                Zrodla.Add(zamowienie);
            }
        }
    }

    /// <summary>A correction of a sales document.</summary>
    public class DokumentKDS : DokumentHandlowy
    {
        private DokumentDS dokumentKorygowany;

        /// <summary>Setting the corrected document takes over its counterparty, warehouse and currency.</summary>
        public DokumentDS DokumentKorygowany
        {
            get => dokumentKorygowany;
            set
            {
                dokumentKorygowany = value;
                if (value == null)
                    return;
                Podmiot = value.Podmiot;
                Magazyn = value.Magazyn;
                Waluta = value.Waluta;
            }
        }

        /// <summary>The change in value: each correction position against the position it corrects.</summary>
        public override decimal KwotaDoZaplaty => Pozycje.Sum(p => p.Wartosc.BruttoPoRabacie - (p.OpcjeAsortymentu?.Wartosc.BruttoPoRabacie ?? 0m));
    }

    /// <summary>An external stock issue.</summary>
    public class DokumentWZ : Dokument
    {
        public DateTime? DataWydaniaWystawienia { get; set; }

        public DateTime? TerminFakturowania { get; set; }
    }

    /// <summary>An assembly order: components are issued and the kit is received.</summary>
    public class DokumentZPM : Dokument
    {
        public Magazyn MagazynSkladnikow { get; set; }

        public DateTime DataPrzychodu { get; set; }

        public DateTime DataRozchodu { get; set; }

        public PozycjaDokumentu PozycjaKomplet { get; set; }
    }

    public class PodmiotyOblu
    {
        public Osoba Kontrahent { get; set; }
    }

    public class StanRealizacjiZamowienia
    {
        public string NumeryDokumentowRealizujacych { get; set; }
    }

    /// <summary>A document number or a party's signature.</summary>
    public class Sygnatura
    {
        public string PelnaSygnatura { get; set; }

        public string RozszerzenieNumeru { get; set; }

        internal int Numer { get; set; }
    }
}
