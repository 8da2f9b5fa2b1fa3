// Stand-in for the ERP SDK's party services (InsERT.Moria.Klienci, InsERT.Moria.PodmiotyGospodarcze): customers and companies, countries, contact kinds, address types and groups.
namespace InsERT.Moria.Klienci
{
    using System.Linq;
    using InsERT.Moria.ModelDanych;
    using InsERT.Moria.Sfera;
    using InsERT.Mox.ObiektyBiznesowe;

    public interface IPodmiot : IObiektBiznesowy<Podmiot>
    {
        string Blad();

        string BladyWWalidacji();

        AdresPodmiotu DodajAdres(TypAdresu typ);

        void UsunAdres(AdresPodmiotu adres);
    }

    public interface IPodmioty : IObiektyBiznesowe<IPodmiot, Podmiot, IDane<Podmiot>>
    {
        IPodmiot UtworzFirme();

        IPodmiot UtworzOsobe();
    }

    public interface IPanstwa : IObiektyBiznesowe<Panstwo, IDane<Panstwo>>
    {
        PanstwaDaneDomyslne DaneDomyslne { get; }
    }

    public class PanstwaDaneDomyslne
    {
        public Panstwo PL { get; internal set; }
    }

    public interface IRodzajeKontaktu
    {
        /// <summary>The contact kind with the symbol, e.g. "EM" or "TE"; null when there is none.</summary>
        IObiektBiznesowy<RodzajKontaktu> Znajdz(string symbol);
    }

    public interface ITypyAdresu
    {
        TypyAdresuDaneDomyslne DaneDomyslne { get; }
    }

    public class TypyAdresuDaneDomyslne
    {
        public TypAdresu Glowny { get; internal set; }

        public TypAdresu DoWysylki { get; internal set; }
    }

    internal sealed class PodmiotWBazie : ObiektBiznesowy<Podmiot>, IPodmiot
    {
        internal PodmiotWBazie(BazaDanych baza, Podmiot dane)
            : base(baza, dane)
        {
        }

        public string Blad() => A();

        public string BladyWWalidacji() => A();

        public AdresPodmiotu DodajAdres(TypAdresu typ)
        {
            var adres = new AdresPodmiotu { Typ = typ };
            Dane.Adresy.Add(adres);
            return adres;
        }

        public void UsunAdres(AdresPodmiotu adres)
        {
            Dane.Adresy.Remove(adres);
            if (Dane.AdresPodstawowy == adres)
                Dane.AdresPodstawowy = null;
            Baza.Usun(adres);
        }

        /// <summary>The party's addresses are stored with it.</summary>
        public override bool Zapisz()
        {
            foreach (var adres in Dane.Adresy)
                Baza.Zapisz(adres);
            if (Dane.AdresPodstawowy != null)
                Baza.Zapisz(Dane.AdresPodstawowy);
            return base.Zapisz();
        }
    }

    internal sealed class PodmiotyWBazie : Obiekty<IPodmiot, Podmiot, IDane<Podmiot>>, IPodmioty
    {
        internal PodmiotyWBazie(BazaDanych baza)
            : base(baza, new Zbior<Podmiot>(baza), p => new PodmiotWBazie(baza, p))
        {
        }

        /// <summary>A company is of type 2, subtype 7.</summary>
        public IPodmiot UtworzFirme() => Znajdz(new Podmiot { Typ = 2, Podtyp = 7, Firma = new Firma() });

        /// <summary>A person is of type 1, subtype 3.</summary>
        public IPodmiot UtworzOsobe() => Znajdz(new Podmiot { Typ = 1, Podtyp = 3, Osoba = new Osoba() });
    }

    internal sealed class PanstwaWBazie : Slownik<Panstwo>, IPanstwa
    {
        internal PanstwaWBazie(BazaDanych baza)
            : base(baza)
        {
        }

        public PanstwaDaneDomyslne DaneDomyslne => Baza.Panstwa;
    }

    internal sealed class RodzajeKontaktuWBazie : IRodzajeKontaktu
    {
        private readonly BazaDanych baza;

        internal RodzajeKontaktuWBazie(BazaDanych baza)
        {
            this.baza = baza;
        }

        public IObiektBiznesowy<RodzajKontaktu> Znajdz(string symbol)
        {
            var rodzaj = baza.Wszystkie<RodzajKontaktu>().FirstOrDefault(r => r.Symbol == symbol);
            return rodzaj == null ? null : new ObiektBiznesowy<RodzajKontaktu>(baza, rodzaj);
        }
    }

    internal sealed class TypyAdresuWBazie : ITypyAdresu
    {
        internal TypyAdresuWBazie(BazaDanych baza)
        {
            DaneDomyslne = baza.TypyAdresu;
        }

        public TypyAdresuDaneDomyslne DaneDomyslne { get; }
    }
}

namespace InsERT.Moria.PodmiotyGospodarcze
{
    using InsERT.Moria.ModelDanych;
    using InsERT.Moria.Sfera;
    using InsERT.Mox.ObiektyBiznesowe;

    public interface IGrupa : IObiektBiznesowy<Grupa>
    {
    }

    /// <summary>The groups of parties.</summary>
    public interface IGrupy : IObiektyBiznesowe<IGrupa, Grupa, IDane<Grupa>>
    {
        IGrupa Utworz();
    }

    internal sealed class GrupyWBazie : Obiekty<IGrupa, Grupa, IDane<Grupa>>, IGrupy
    {
        internal GrupyWBazie(BazaDanych baza)
            : base(baza, new Zbior<Grupa>(baza), g => new GrupaWBazie(baza, g))
        {
        }

        public IGrupa Utworz() => Znajdz(new Grupa());

        private sealed class GrupaWBazie : ObiektBiznesowy<Grupa>, IGrupa
        {
            internal GrupaWBazie(BazaDanych baza, Grupa dane)
                : base(baza, dane)
            {
            }
        }
    }
}
