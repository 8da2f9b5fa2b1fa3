// Stand-in for the ERP's COM automation (namespace InsERT): goods, their prices, features, photos and components, and their manager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace InsERT
{
    public class TowaryManager
    {
        private readonly Subiekt sesja;

        internal TowaryManager(Subiekt sesja)
        {
            this.sesja = sesja;
        }

        public Towar DodajTowar() => new Towar(sesja.Otwarta(), RodzajTowaru.Towar);

        public Towar DodajKomplet() => new Towar(sesja.Otwarta(), (RodzajTowaru)TowarRodzajEnum.gtaTowarRodzajKomplet);

        /// <summary>Loads a saved product by its identifier, or by its symbol when given text; null when there is none.</summary>
        public Towar Wczytaj(object towar)
        {
            BazaDanych b = sesja.Otwarta();
            lock (b.Blokada)
            {
                if (towar is string symbol && !int.TryParse(symbol, out _))
                {
                    return PoSymbolu(b, symbol)?.Kopia();
                }
                return b.Towary.TryGetValue(BazaDanych.Klucz(towar, "towaru"), out Towar zapisany) ? zapisany.Kopia() : null;
            }
        }

        public bool IstniejeWg(object wartosc, TowarParamWyszukEnum parametr)
        {
            BazaDanych b = sesja.Otwarta();
            lock (b.Blokada)
            {
                return PoSymbolu(b, Convert.ToString(wartosc)) != null;
            }
        }

        public OknoWyboruTowarow Wybierz()
        {
            sesja.Otwarta();
            return new OknoWyboruTowarow();
        }

        internal static Towar PoSymbolu(BazaDanych b, string symbol)
        {
            return b.Towary.Values.FirstOrDefault(t => string.Equals(t.Symbol, symbol?.Trim(), StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>The kind of a product: goods are 1 (services would be 2), a kit is TowarRodzajEnum.gtaTowarRodzajKomplet.</summary>
    internal enum RodzajTowaru
    {
        Towar = 1
    }

    /// <summary>
    /// A product. The sale flags take a bool or a number; prices come in a fixed number of levels.
    /// </summary>
    public class Towar
    {
        internal const int LiczbaPoziomowCen = 10;

        private BazaDanych baza;
        internal RodzajTowaru rodzaj;
        internal int? id;
        internal List<TwCena> ceny;
        internal List<TwCecha> cechy = new List<TwCecha>();
        internal List<TwZdjecie> zdjecia = new List<TwZdjecie>();
        internal List<TwSkladnik> skladniki = new List<TwSkladnik>();
        internal Dictionary<string, object> PolaWlasne = new Dictionary<string, object>();
        private bool doSerwisuAukcyjnego;
        private bool doSklepuInternetowego;
        private bool doSprzedazyMobilnej;

        internal Towar(BazaDanych baza, RodzajTowaru rodzaj)
        {
            this.baza = baza;
            this.rodzaj = rodzaj;
            ceny = Enumerable.Range(1, LiczbaPoziomowCen).Select(i => new TwCena(i)).ToList();
            KodyKreskowe = new TwKodyKreskowe();
        }

        /// <summary>DBNull until the product is saved.</summary>
        public dynamic Identyfikator => BazaDanych.Id(id);
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public string Opis { get; set; }
        public string Uwagi { get; set; }
        public string WWW { get; set; }
        public string Charakterystyka { get; set; }
        public string Pole1 { get; set; }
        public string Pole2 { get; set; }
        public string Pole3 { get; set; }
        public string Pole4 { get; set; }
        public string Pole5 { get; set; }
        public string Pole6 { get; set; }
        public string Pole7 { get; set; }
        public string Pole8 { get; set; }
        internal string Jm { get; set; } = "szt.";
        public decimal CenaKartotekowa { get; set; }
        public bool CenaOtwarta { get; set; }
        public int CzasDostawy { get; set; }
        public int DniWaznosci { get; set; }
        public decimal Masa { get; set; }
        public int SprzedazVatId { get; set; }
        public int ZakupVatId { get; set; }
        public bool VatZakJakPrzySp { get; set; }

        /// <summary>Identifiers that may be empty: null when not set.</summary>
        public dynamic GrupaId { get; set; }
        public dynamic ProducentId { get; set; }
        public dynamic DostawcaId { get; set; }

        public dynamic DoSerwisuAukcyjnego
        {
            get => doSerwisuAukcyjnego;
            set => doSerwisuAukcyjnego = Convert.ToBoolean((object)value);
        }

        public dynamic DoSklepuInternetowego
        {
            get => doSklepuInternetowego;
            set => doSklepuInternetowego = Convert.ToBoolean((object)value);
        }

        public dynamic DoSprzedazyMobilnej
        {
            get => doSprzedazyMobilnej;
            set => doSprzedazyMobilnej = Convert.ToBoolean((object)value);
        }

        /// <summary>The value of a user field by its name; null when it is not set.</summary>
        public dynamic this[string pole] => PolaWlasne.TryGetValue(pole, out object wartosc) ? wartosc : null;

        public TwKodyKreskowe KodyKreskowe { get; private set; }
        public TwCeny Ceny => new TwCeny(this);
        public TwCechy Cechy => new TwCechy(this);

        /// <summary>The feature values of the product: the same features as Cechy.</summary>
        public TwCechy CechyWartosci => Cechy;
        public TwZdjecia Zdjecia => new TwZdjecia(this);
        public TwSkladniki Skladniki => new TwSkladniki(this);

        /// <summary>
        /// Stores the product; the first save gives it its identifier. A symbol that another
        /// product already has is refused.
        /// </summary>
        public void Zapisz()
        {
            lock (baza.Blokada)
            {
                Towar inny = string.IsNullOrWhiteSpace(Symbol) ? null : TowaryManager.PoSymbolu(baza, Symbol);
                if (inny != null && inny.id != id)
                {
                    throw new InvalidOperationException("Istnieje już towar o symbolu " + Symbol + ".");
                }
                if (!id.HasValue)
                {
                    id = baza.NoweId();
                }
                baza.Towary[id.Value] = Kopia();
            }
        }

        public void Zamknij()
        {
        }

        internal BazaDanych Baza() => baza;

        internal Towar Kopia()
        {
            Towar kopia = (Towar)MemberwiseClone();
            kopia.ceny = ceny.Select(c => c.Kopia()).ToList();
            kopia.cechy = cechy.Select(c => c.Kopia(kopia)).ToList();
            kopia.zdjecia = zdjecia.Select(z => z.Kopia(kopia)).ToList();
            kopia.skladniki = skladniki.Select(s => s.Kopia()).ToList();
            kopia.PolaWlasne = new Dictionary<string, object>(PolaWlasne);
            kopia.KodyKreskowe = new TwKodyKreskowe { Podstawowy = KodyKreskowe.Podstawowy };
            return kopia;
        }
    }

    public class TwKodyKreskowe
    {
        public string Podstawowy { get; set; }
    }

    /// <summary>The price levels of a product, counted from 1.</summary>
    public class TwCeny : IEnumerable
    {
        private readonly Towar towar;

        internal TwCeny(Towar towar)
        {
            this.towar = towar;
        }

        public int Liczba => towar.ceny.Count;
        public TwCena this[int numer] => towar.ceny[numer - 1];
        public IEnumerator GetEnumerator() => towar.ceny.ToList().GetEnumerator();
    }

    public class TwCena
    {
        internal TwCena(int id)
        {
            Id = id;
        }

        public int Id { get; private set; }
        public decimal Netto { get; set; }
        public decimal Brutto { get; set; }
        public decimal Marza { get; set; }
        public decimal Narzut { get; set; }
        public string Waluta { get; set; } = "PLN";

        internal TwCena Kopia() => (TwCena)MemberwiseClone();
    }

    /// <summary>The features given to a product, counted from 1.</summary>
    public class TwCechy : IEnumerable
    {
        private readonly Towar towar;

        internal TwCechy(Towar towar)
        {
            this.towar = towar;
        }

        public int Liczba => towar.cechy.Count;
        public TwCecha this[int numer] => towar.cechy[numer - 1];

        public TwCecha Dodaj(int idCechy)
        {
            TwCecha cecha = new TwCecha(towar, idCechy);
            towar.cechy.Add(cecha);
            return cecha;
        }

        public IEnumerator GetEnumerator() => towar.cechy.ToList().GetEnumerator();
    }

    public class TwCecha
    {
        private Towar towar;

        internal TwCecha(Towar towar, int id)
        {
            this.towar = towar;
            Id = id;
        }

        public int Id { get; private set; }

        public void Usun()
        {
            towar.cechy.Remove(this);
        }

        internal TwCecha Kopia(Towar nowy)
        {
            TwCecha kopia = (TwCecha)MemberwiseClone();
            kopia.towar = nowy;
            return kopia;
        }
    }

    /// <summary>The photos of a product, counted from 1.</summary>
    public class TwZdjecia : IEnumerable
    {
        private readonly Towar towar;

        internal TwZdjecia(Towar towar)
        {
            this.towar = towar;
        }

        public int Liczba => towar.zdjecia.Count;
        public TwZdjecie this[int numer] => towar.zdjecia[numer - 1];

        public TwZdjecie Dodaj(byte[] zdjecie)
        {
            TwZdjecie nowe = new TwZdjecie(towar, zdjecie);
            towar.zdjecia.Add(nowe);
            return nowe;
        }

        public IEnumerator GetEnumerator() => towar.zdjecia.ToList().GetEnumerator();
    }

    public class TwZdjecie
    {
        private Towar towar;
        private bool glowne;

        internal TwZdjecie(Towar towar, byte[] zdjecie)
        {
            this.towar = towar;
            Zdjecie = zdjecie;
        }

        public byte[] Zdjecie { get; private set; }

        /// <summary>One photo at most is the main one: setting it clears the flag on the others.</summary>
        public bool Glowne
        {
            get => glowne;
            set
            {
                if (value)
                {
                    towar.zdjecia.ForEach(z => z.glowne = false);
                }
                glowne = value;
            }
        }

        public void Usun()
        {
            towar.zdjecia.Remove(this);
        }

        internal TwZdjecie Kopia(Towar nowy)
        {
            TwZdjecie kopia = (TwZdjecie)MemberwiseClone();
            kopia.towar = nowy;
            return kopia;
        }
    }

    /// <summary>The components of a kit.</summary>
    public class TwSkladniki
    {
        private readonly Towar towar;

        internal TwSkladniki(Towar towar)
        {
            this.towar = towar;
        }

        /// <summary>Adds a saved product as a component, one unit of it.</summary>
        public TwSkladnik Dodaj(object towarId)
        {
            BazaDanych b = towar.Baza();
            Towar skladowy = b.Towar(towarId);
            TwSkladnik skladnik = new TwSkladnik((int)skladowy.id) { Ilosc = 1 };
            towar.skladniki.Add(skladnik);
            return skladnik;
        }
    }

    public class TwSkladnik
    {
        internal TwSkladnik(int towarId)
        {
            TowarId = towarId;
        }

        internal int TowarId { get; }
        public decimal Ilosc { get; set; }

        internal TwSkladnik Kopia() => (TwSkladnik)MemberwiseClone();
    }

    /// <summary>
    /// The product selection window. Without a display no one can pick, so after Wyswietl the
    /// selection stays empty.
    /// </summary>
    public class OknoWyboruTowarow
    {
        private readonly List<int> zaznaczone = new List<int>();

        public bool MultiSelekcja { get; set; }
        public FiltrTowarRodzajEnum FiltrRodzaj { get; set; }

        /// <summary>The condition on product ids that the selection makes.</summary>
        public string TransformWhere => zaznaczone.Count == 0 ? "" : "tw_Id IN (" + string.Join(",", zaznaczone) + ")";

        public void Wyswietl()
        {
        }

        public ZaznaczoneTowary ZaznaczoneId() => new ZaznaczoneTowary(zaznaczone);
    }

    public class ZaznaczoneTowary : IEnumerable
    {
        private readonly List<int> id;

        internal ZaznaczoneTowary(IEnumerable<int> id)
        {
            this.id = id.ToList();
        }

        public int LiczbaElementow => id.Count;

        public IEnumerator GetEnumerator() => id.GetEnumerator();
    }
}
