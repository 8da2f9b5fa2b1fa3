// Stand-in for the ERP SDK's dictionary services: price lists, VAT rates, currencies, flags, transaction kinds, warehouses, branches and users.
namespace InsERT.Moria.CennikiICeny
{
    using InsERT.Moria.ModelDanych;
    using InsERT.Moria.Sfera;
    using InsERT.Mox.ObiektyBiznesowe;

    public interface ICennikiDane : IDane<Cennik>
    {
    }

    public interface ICenniki : IObiektyBiznesowe<Cennik, ICennikiDane>
    {
    }

    public interface IPozycjeCennikaDane : IDane<PozycjaCennika>
    {
    }

    public interface IPozycjaCennika : IObiektBiznesowy<PozycjaCennika>
    {
    }

    public interface IPozycjeCennika : IObiektyBiznesowe<IPozycjaCennika, PozycjaCennika, IPozycjeCennikaDane>
    {
    }

    public interface IPoziomyCen : IObiektyBiznesowe<PoziomCen, IDane<PoziomCen>>
    {
    }

    internal sealed class CennikiWBazie : ICenniki
    {
        internal CennikiWBazie(BazaDanych baza)
        {
            Dane = new ZbiorCennikow(baza);
        }

        public ICennikiDane Dane { get; }

        private sealed class ZbiorCennikow : Zbior<Cennik>, ICennikiDane
        {
            internal ZbiorCennikow(BazaDanych baza)
                : base(baza)
            {
            }
        }
    }

    internal sealed class PozycjeCennikaWBazie : Obiekty<IPozycjaCennika, PozycjaCennika, IPozycjeCennikaDane>, IPozycjeCennika
    {
        internal PozycjeCennikaWBazie(BazaDanych baza)
            : base(baza, new ZbiorPozycji(baza), p => new PozycjaCennikaWBazie(baza, p))
        {
        }

        private sealed class ZbiorPozycji : Zbior<PozycjaCennika>, IPozycjeCennikaDane
        {
            internal ZbiorPozycji(BazaDanych baza)
                : base(baza)
            {
            }
        }

        private sealed class PozycjaCennikaWBazie : ObiektBiznesowy<PozycjaCennika>, IPozycjaCennika
        {
            internal PozycjaCennikaWBazie(BazaDanych baza, PozycjaCennika dane)
                : base(baza, dane)
            {
            }
        }
    }

    internal sealed class PoziomyCenWBazie : Slownik<PoziomCen>, IPoziomyCen
    {
        internal PoziomyCenWBazie(BazaDanych baza)
            : base(baza)
        {
        }
    }
}

namespace InsERT.Moria.Slowniki
{
    using InsERT.Moria.ModelDanych;
    using InsERT.Moria.Sfera;
    using InsERT.Mox.ObiektyBiznesowe;

    public interface IStawkiVat : IObiektyBiznesowe<StawkaVat, IDane<StawkaVat>>
    {
    }

    internal sealed class StawkiVatWBazie : Slownik<StawkaVat>, IStawkiVat
    {
        internal StawkiVatWBazie(BazaDanych baza)
            : base(baza)
        {
        }
    }
}

namespace InsERT.Moria.Waluty
{
    using InsERT.Moria.ModelDanych;
    using InsERT.Moria.Sfera;
    using InsERT.Mox.ObiektyBiznesowe;

    public interface IWaluty : IObiektyBiznesowe<Waluta, IDane<Waluta>>
    {
    }

    internal sealed class WalutyWBazie : Slownik<Waluta>, IWaluty
    {
        internal WalutyWBazie(BazaDanych baza)
            : base(baza)
        {
        }
    }
}

namespace InsERT.Moria.Flagi
{
    using InsERT.Moria.ModelDanych;
    using InsERT.Moria.Sfera;
    using InsERT.Mox.ObiektyBiznesowe;

    public interface IFlagiWlasne : IObiektyBiznesowe<FlagaWlasna, IDane<FlagaWlasna>>
    {
    }

    internal sealed class FlagiWlasneWBazie : Slownik<FlagaWlasna>, IFlagiWlasne
    {
        internal FlagiWlasneWBazie(BazaDanych baza)
            : base(baza)
        {
        }
    }
}

namespace InsERT.Moria.Logistyka
{
    using InsERT.Moria.ModelDanych;
    using InsERT.Moria.Sfera;
    using InsERT.Mox.ObiektyBiznesowe;

    public interface ITransakcjeHandlowe : IObiektyBiznesowe<TransakcjaHandlowa, IDane<TransakcjaHandlowa>>
    {
    }

    internal sealed class TransakcjeHandloweWBazie : Slownik<TransakcjaHandlowa>, ITransakcjeHandlowe
    {
        internal TransakcjeHandloweWBazie(BazaDanych baza)
            : base(baza)
        {
        }
    }
}

namespace InsERT.Moria.ModelOrganizacyjny
{
    using InsERT.Moria.ModelDanych;
    using InsERT.Moria.Sfera;
    using InsERT.Mox.ObiektyBiznesowe;

    public interface IMagazynyDane : IDane<Magazyn>
    {
    }

    public interface IMagazyny : IObiektyBiznesowe<Magazyn, IMagazynyDane>
    {
    }

    public interface IOddzialy : IObiektyBiznesowe<Oddzial, IDane<Oddzial>>
    {
    }

    public interface ICentrale : IObiektyBiznesowe<Centrala, IDane<Centrala>>
    {
    }

    internal sealed class MagazynyWBazie : IMagazyny
    {
        internal MagazynyWBazie(BazaDanych baza)
        {
            Dane = new ZbiorMagazynow(baza);
        }

        public IMagazynyDane Dane { get; }

        private sealed class ZbiorMagazynow : Zbior<Magazyn>, IMagazynyDane
        {
            internal ZbiorMagazynow(BazaDanych baza)
                : base(baza)
            {
            }
        }
    }

    internal sealed class OddzialyWBazie : Slownik<Oddzial>, IOddzialy
    {
        internal OddzialyWBazie(BazaDanych baza)
            : base(baza)
        {
        }
    }

    internal sealed class CentraleWBazie : Slownik<Centrala>, ICentrale
    {
        internal CentraleWBazie(BazaDanych baza)
            : base(baza)
        {
        }
    }
}

namespace InsERT.Moria.Uzytkownicy
{
    using InsERT.Moria.ModelDanych;
    using InsERT.Moria.Sfera;
    using InsERT.Mox.ObiektyBiznesowe;

    public interface IUzytkownicy : IObiektyBiznesowe<Uzytkownik, IDane<Uzytkownik>>
    {
    }

    internal sealed class UzytkownicyWBazie : Slownik<Uzytkownik>, IUzytkownicy
    {
        internal UzytkownicyWBazie(BazaDanych baza)
            : base(baza)
        {
        }
    }
}
