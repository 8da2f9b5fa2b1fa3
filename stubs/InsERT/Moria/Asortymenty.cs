// Stand-in for the ERP SDK's goods services (InsERT.Moria.Asortymenty, InsERT.Moria.Zdjecia, InsERT.Moria.Cechy): goods, one-off services, models, groups, features and photos.
namespace InsERT.Moria.Asortymenty
{
    using System.Collections.Generic;
    using System.Linq;
    using InsERT.Moria.ModelDanych;
    using InsERT.Moria.Sfera;
    using InsERT.Moria.Zdjecia;
    using InsERT.Mox.ObiektyBiznesowe;

    public interface IAsortymentyDane : IDane<Asortyment>
    {
    }

    public interface IAsortymenty : IObiektyBiznesowe<IAsortyment, Asortyment, IAsortymentyDane>
    {
        IAsortyment Utworz();
    }

    public interface IAsortyment : IObiektBiznesowy<Asortyment>
    {
        IDostawcyAsortymentu Dostawcy { get; }

        IGaleriaZdjecObiektu PobierzGalerieZdjec();

        /// <summary>Sets the kind, base unit, VAT rates and an entry on every price list from the template.</summary>
        void WypelnijNaPodstawieSzablonu(SzablonAsortymentu szablon);
    }

    /// <summary>The parties linked to a goods item.</summary>
    public interface IDostawcyAsortymentu
    {
        DaneAsortymentuDlaPodmiotu Dodaj(Podmiot podmiot, string kod = null, string nazwa = null);

        void Usun(Podmiot podmiot);
    }

    public enum RolaPodmiotu
    {
        Dostawca = 1,
        Producent = 2
    }

    public interface IAsortymentyJednorazowe
    {
        IAsortymentJednorazowy Utworz();
    }

    /// <summary>A one-off service, made for a single document position.</summary>
    public interface IAsortymentJednorazowy : IObiektBiznesowy<AsortymentHistoria>
    {
        string Blad();

        void UstawJednostkeMiary(JednostkaMiary jednostka);
    }

    public interface ISzablonyAsortymentu
    {
        SzablonyAsortymentuDaneDomyslne DaneDomyslne { get; }
    }

    public class SzablonyAsortymentuDaneDomyslne
    {
        public SzablonAsortymentu Towar { get; internal set; }
    }

    public interface IRodzajeAsortymentu
    {
        RodzajeAsortymentuDaneDomyslne DaneDomyslne { get; }
    }

    public class RodzajeAsortymentuDaneDomyslne
    {
        public RodzajAsortymentu Towar { get; internal set; }

        public RodzajAsortymentu Komplet { get; internal set; }
    }

    public interface IJednostkiMiar
    {
        JednostkiMiarDaneDomyslne DaneDomyslne { get; }
    }

    public class JednostkiMiarDaneDomyslne
    {
        public JednostkaMiary Sztuka { get; internal set; }
    }

    public interface IGrupyAsortymentuDane : IDane<GrupaAsortymentu>
    {
    }

    public interface IGrupyAsortymentu : IObiektyBiznesowe<GrupaAsortymentu, IGrupyAsortymentuDane>
    {
    }

    public interface IModel : IObiektBiznesowy<Model>
    {
    }

    public interface IModele : IObiektyBiznesowe<IModel, Model, IDane<Model>>
    {
        IModel Utworz();
    }

    /// <summary>The window that lists goods.</summary>
    public interface IAsortymentOkno
    {
        DaneOknaAsortymentu Dane { get; }

        void Pokaz(IAsortyment asortyment);

        /// <summary>The id of the goods the operator chose; 0 when the window was closed without a choice.</summary>
        long SelectWindow();

        /// <summary>The id of the operator's choice of several goods; 0 when nothing was chosen.</summary>
        long SelectMultWindow();
    }

    public class DaneOknaAsortymentu
    {
        /// <summary>The goods of a choice made in the window; the stand-in's window makes no choices, so there are none.</summary>
        public Dictionary<long, int?> PobierzSlownikIdIdTowaru(long idWyboru) => new Dictionary<long, int?>();
    }

    internal sealed class AsortymentWBazie : ObiektBiznesowy<Asortyment>, IAsortyment
    {
        internal AsortymentWBazie(BazaDanych baza, Asortyment dane)
            : base(baza, dane)
        {
        }

        public IDostawcyAsortymentu Dostawcy => new DostawcyAsortymentu(Dane);

        public IGaleriaZdjecObiektu PobierzGalerieZdjec() => new GaleriaZdjec(Dane);

        public void WypelnijNaPodstawieSzablonu(SzablonAsortymentu szablon)
        {
            var jednostka = new JednostkaMiaryAsortymentu { JednostkaMiary = szablon.JednostkaMiary };
            Dane.Rodzaj = szablon.Rodzaj;
            Dane.JednostkiMiar.Add(jednostka);
            Dane.PodstawowaJednostkaMiaryAsortymentu = Dane.JednostkaSprzedazy = Dane.JednostkaMagazynowa = jednostka;
            Dane.StawkaVatSprzedaz = Dane.StawkaVatKupno = szablon.StawkaVat;
            foreach (var cennik in Baza.Wszystkie<Cennik>().Where(c => Dane.PozycjeCennika.All(p => p.Cennik != c)))
                Dane.PozycjeCennika.Add(new PozycjaCennika { Asortyment = Dane, Cennik = cennik });
        }

        /// <summary>The goods' price list entries are stored with them.</summary>
        public override bool Zapisz()
        {
            base.Zapisz();
            foreach (var pozycja in Dane.PozycjeCennika)
            {
                pozycja.Asortyment = Dane;
                Baza.Zapisz(pozycja);
            }
            return true;
        }

        private sealed class DostawcyAsortymentu : IDostawcyAsortymentu
        {
            private readonly Asortyment asortyment;

            internal DostawcyAsortymentu(Asortyment asortyment)
            {
                this.asortyment = asortyment;
            }

            public DaneAsortymentuDlaPodmiotu Dodaj(Podmiot podmiot, string kod = null, string nazwa = null)
            {
                var dane = new DaneAsortymentuDlaPodmiotu { Podmiot = podmiot, Kod = kod, Nazwa = nazwa };
                asortyment.DaneAsortymentuDlaPodmiotow.Add(dane);
                return dane;
            }

            public void Usun(Podmiot podmiot)
            {
                foreach (var dane in asortyment.DaneAsortymentuDlaPodmiotow.Where(d => d.Podmiot == podmiot).ToList())
                    asortyment.DaneAsortymentuDlaPodmiotow.Remove(dane);
            }
        }

        private sealed class GaleriaZdjec : IGaleriaZdjecObiektu
        {
            private readonly Asortyment asortyment;

            internal GaleriaZdjec(Asortyment asortyment)
            {
                this.asortyment = asortyment;
            }

            /// <summary>The first photo of the goods becomes its main one.</summary>
            public void DodajZdjecie(string nazwa, string rozszerzenie, byte[] dane)
            {
                asortyment.MediaDokumenty.Add(new MediaDokumentElement_Asortyment
                {
                    MediaDokument = new MediaDokument
                    {
                        Nazwa = nazwa + (rozszerzenie.StartsWith(".") ? rozszerzenie : "." + rozszerzenie),
                        DokumentZawartosc = new DokumentZawartosc { Dane = dane }
                    },
                    CzyNaglowek = asortyment.MediaDokumenty.Count == 0,
                    Kolejnosc = asortyment.MediaDokumenty.Count + 1
                });
            }
        }
    }

    internal sealed class AsortymentyWBazie : Obiekty<IAsortyment, Asortyment, IAsortymentyDane>, IAsortymenty
    {
        internal AsortymentyWBazie(BazaDanych baza)
            : base(baza, new ZbiorAsortymentow(baza), a => new AsortymentWBazie(baza, a))
        {
        }

        public IAsortyment Utworz() => Znajdz(new Asortyment());

        private sealed class ZbiorAsortymentow : Zbior<Asortyment>, IAsortymentyDane
        {
            internal ZbiorAsortymentow(BazaDanych baza)
                : base(baza)
            {
            }
        }
    }

    internal sealed class AsortymentyJednorazoweWBazie : IAsortymentyJednorazowe
    {
        private readonly BazaDanych baza;

        internal AsortymentyJednorazoweWBazie(BazaDanych baza)
        {
            this.baza = baza;
        }

        public IAsortymentJednorazowy Utworz() => new AsortymentJednorazowy(baza);

        private sealed class AsortymentJednorazowy : ObiektBiznesowy<AsortymentHistoria>, IAsortymentJednorazowy
        {
            internal AsortymentJednorazowy(BazaDanych baza)
                : base(baza, new AsortymentHistoria())
            {
            }

            public string Blad() => A();

            public void UstawJednostkeMiary(JednostkaMiary jednostka) => Dane.JednostkaMiary = jednostka;
        }
    }

    internal sealed class DaneDomyslneAsortymentow : ISzablonyAsortymentu, IRodzajeAsortymentu, IJednostkiMiar
    {
        private readonly BazaDanych baza;

        internal DaneDomyslneAsortymentow(BazaDanych baza)
        {
            this.baza = baza;
        }

        SzablonyAsortymentuDaneDomyslne ISzablonyAsortymentu.DaneDomyslne => baza.SzablonyAsortymentu;

        RodzajeAsortymentuDaneDomyslne IRodzajeAsortymentu.DaneDomyslne => baza.RodzajeAsortymentu;

        JednostkiMiarDaneDomyslne IJednostkiMiar.DaneDomyslne => baza.JednostkiMiar;
    }

    internal sealed class GrupyAsortymentuWBazie : IGrupyAsortymentu
    {
        internal GrupyAsortymentuWBazie(BazaDanych baza)
        {
            Dane = new ZbiorGrup(baza);
        }

        public IGrupyAsortymentuDane Dane { get; }

        private sealed class ZbiorGrup : Zbior<GrupaAsortymentu>, IGrupyAsortymentuDane
        {
            internal ZbiorGrup(BazaDanych baza)
                : base(baza)
            {
            }
        }
    }

    internal sealed class ModeleWBazie : Obiekty<IModel, Model, IDane<Model>>, IModele
    {
        internal ModeleWBazie(BazaDanych baza)
            : base(baza, new Zbior<Model>(baza), m => new ModelWBazie(baza, m))
        {
        }

        public IModel Utworz() => Znajdz(new Model());

        private sealed class ModelWBazie : ObiektBiznesowy<Model>, IModel
        {
            internal ModelWBazie(BazaDanych baza, Model dane)
                : base(baza, dane)
            {
            }
        }
    }

    /// <summary>The goods window. The stand-in has no user interface: the window closes at once without a choice.</summary>
    internal sealed class AsortymentOkno : IAsortymentOkno
    {
        public DaneOknaAsortymentu Dane { get; } = new DaneOknaAsortymentu();

        public void Pokaz(IAsortyment asortyment)
        {
        }

        public long SelectWindow() => 0;

        public long SelectMultWindow() => 0;
    }
}

namespace InsERT.Moria.Zdjecia
{
    /// <summary>The photos of a stored object.</summary>
    public interface IGaleriaZdjecObiektu
    {
        void DodajZdjecie(string nazwa, string rozszerzenie, byte[] dane);
    }
}

namespace InsERT.Moria.Cechy
{
    using InsERT.Moria.ModelDanych;
    using InsERT.Moria.Sfera;
    using InsERT.Mox.ObiektyBiznesowe;

    public interface ICechyAsortymentuDane : IDane<CechaAsortymentu>
    {
    }

    public interface ICechyAsortymentu : IObiektyBiznesowe<CechaAsortymentu, ICechyAsortymentuDane>
    {
    }

    internal sealed class CechyAsortymentuWBazie : ICechyAsortymentu
    {
        internal CechyAsortymentuWBazie(BazaDanych baza)
        {
            Dane = new ZbiorCech(baza);
        }

        public ICechyAsortymentuDane Dane { get; }

        private sealed class ZbiorCech : Zbior<CechaAsortymentu>, ICechyAsortymentuDane
        {
            internal ZbiorCech(BazaDanych baza)
                : base(baza)
            {
            }
        }
    }
}
