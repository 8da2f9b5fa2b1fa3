// Stand-in for the ERP's database: the in-memory store behind one connection, made with the dictionaries every new database has.
namespace InsERT.Moria.Sfera
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using InsERT.Moria.Asortymenty;
    using InsERT.Moria.Dokumenty.Logistyka;
    using InsERT.Moria.Klienci;
    using InsERT.Moria.ModelDanych;
    using InsERT.Mox.Core;
    using InsERT.Mox.DataAccess.EntityFramework;

    internal sealed class BazaDanych
    {
        private readonly List<object> encje = new List<object>();
        private readonly Dictionary<Type, int> ostatnieId = new Dictionary<Type, int>();
        private readonly Dictionary<string, HashSet<int>> zajeteNumery = new Dictionary<string, HashSet<int>>();

        /// <summary>A new database whose only operator is the one who created it.</summary>
        internal BazaDanych(string login, string haslo)
        {
            Dodaj(new Uzytkownik { Login = login, Haslo = haslo });
            Magazyn = Dodaj(new Magazyn { Symbol = "MAG", Nazwa = "Magazyn" });
            Dodaj(new Centrala()).MiejscaSprzedazy.Add(new MiejsceSprzedazy { Nazwa = "Sprzedaż" });

            Konfiguracje = new KonfiguracjeDaneDomyslne
            {
                ZamowienieOdKlienta = NowaKonfiguracja("ZO", 1, false, false),
                FakturaVAT = NowaKonfiguracja("FS", 2, true, true),
                FakturaDetaliczna = NowaKonfiguracja("FD", 3, true, true),
                FakturaProForma = NowaKonfiguracja("PRO", 4, true, false),
                FakturaUproszczona = NowaKonfiguracja("FU", 5, true, true),
                FakturaVATMarza = NowaKonfiguracja("FM", 6, true, true),
                FakturaVATZaliczkowa = NowaKonfiguracja("FZAL", 7, true, true),
                Paragon = NowaKonfiguracja("PA", 8, true, false),
                ParagonFiskalny = NowaKonfiguracja("PAF", 9, true, false),
                ParagonImienny = NowaKonfiguracja("PAI", 10, true, false),
                WydanieZewnetrzne = NowaKonfiguracja("WZ", 11, false, false),
                WydanieZewnetrzneZVAT = NowaKonfiguracja("WZV", 12, false, false),
                WydanieMiedzymagazynowe = NowaKonfiguracja("MM", 13, false, false),
                RozchodWewnetrzny = NowaKonfiguracja("RW", 14, false, false),
                ZlecenieProdukcyjneMontowania = NowaKonfiguracja("ZPM", 15, false, false)
            };
            StatusyDokumentow = new StatusyDokumentowDomyslne
            {
                ZamowienieOdKlienta_RezerwacjaStanu = NowyStatus("Zamówienie z rezerwacją stanu"),
                ZamowienieOdKlienta_BezRezerwacji = NowyStatus("Zamówienie bez rezerwacji"),
                ZamowienieOdKlienta_Anulowane = NowyStatus("Zamówienie anulowane"),
                Rozchod_Odlozony = NowyStatus("Rozchód odłożony"),
                Sprzedaz_OdlozoneWykonanie = NowyStatus("Sprzedaż z odłożonym wykonaniem"),
                Sprzedaz_WydanoWykonano = NowyStatus("Sprzedaż wydana/wykonana")
            };

            foreach (var kod in "PL AT BE BG CY CZ DE DK EE ES FI FR GR HR HU IE IT LT LU LV MT NL PT RO SE SI SK GB CH NO UA US".Split(' '))
                Dodaj(new Panstwo { KodPanstwaUE = kod });
            Panstwa = new PanstwaDaneDomyslne { PL = Wszystkie<Panstwo>().First() };
            foreach (var symbol in Waluty)
                Dodaj(new Waluta { Symbol = symbol });

            var sztuka = Dodaj(new JednostkaMiary { Symbol = "szt." });
            JednostkiMiar = new JednostkiMiarDaneDomyslne { Sztuka = sztuka };
            RodzajeAsortymentu = new RodzajeAsortymentuDaneDomyslne
            {
                Towar = Dodaj(new RodzajAsortymentu { Typ = RodzajAsortymentu.TypTowar, Nazwa = "Towar" })
            };
            Dodaj(new RodzajAsortymentu { Typ = RodzajAsortymentu.TypUsluga, Nazwa = "Usługa" });
            RodzajeAsortymentu.Komplet = Dodaj(new RodzajAsortymentu { Typ = RodzajAsortymentu.TypKomplet, Nazwa = "Komplet" });
            foreach (var stawka in new[] { 23m, 8m, 5m, 0m })
                Dodaj(new StawkaVat { Symbol = stawka.ToString(), Wartosc = stawka / 100m });
            SzablonyAsortymentu = new SzablonyAsortymentuDaneDomyslne
            {
                Towar = new SzablonAsortymentu { Rodzaj = RodzajeAsortymentu.Towar, JednostkaMiary = sztuka, StawkaVat = Wszystkie<StawkaVat>().First() }
            };
            Dodaj(new Cennik { Nazwa = "Cennik podstawowy", Bazowy = true, PoziomCen = Dodaj(new PoziomCen { Nazwa = "Cena detaliczna" }) });

            Dodaj(new FormaPlatnosci { Nazwa = "Gotówka" });
            Dodaj(new FormaPlatnosci { Nazwa = "Karta" });
            var przelew = Dodaj(new FormaPlatnosci { Nazwa = "Przelew", TypPlatnosci = { Odroczony = true } });
            przelew.HarmonogramSplat.Add(new PozycjaHarmonogramuSplat { Procent = 100m, LiczbaDni = 14 });
            foreach (var symbol in new[] { "KRAJ", "WDT", "EXP", "WSTO" })
                Dodaj(new TransakcjaHandlowa { Symbol = symbol });
            SposobyDostaw = new SposobyDostawDaneDomyslne { Kurier = Dodaj(new SposobDostawy { Nazwa = "Kurier", Operator = "Kurier", WidocznyAdresDostawy = true, WidocznyNumerPrzesylki = 1 }) };
            Dodaj(new SposobDostawy { Nazwa = "Odbiór osobisty", Operator = "" });
            TypyAdresu = new TypyAdresuDaneDomyslne
            {
                Glowny = Dodaj(new TypAdresu { Nazwa = "Główny" }),
                DoWysylki = Dodaj(new TypAdresu { Nazwa = "Do wysyłki" })
            };
            Dodaj(new RodzajKontaktu { Symbol = "EM", Nazwa = "E-mail" });
            Dodaj(new RodzajKontaktu { Symbol = "TE", Nazwa = "Telefon" });
        }

        /// <summary>The currencies every database knows, the home currency first.</summary>
        internal static readonly string[] Waluty = { Waluta.Krajowa, "EUR", "USD", "GBP", "CHF", "CZK", "SEK", "NOK", "DKK", "HUF" };

        internal Magazyn Magazyn { get; }

        internal KonfiguracjeDaneDomyslne Konfiguracje { get; }

        internal IStatusyDokumentowDaneDomyslne StatusyDokumentow { get; }

        internal PanstwaDaneDomyslne Panstwa { get; }

        internal JednostkiMiarDaneDomyslne JednostkiMiar { get; }

        internal RodzajeAsortymentuDaneDomyslne RodzajeAsortymentu { get; }

        internal SzablonyAsortymentuDaneDomyslne SzablonyAsortymentu { get; }

        internal SposobyDostawDaneDomyslne SposobyDostaw { get; }

        internal TypyAdresuDaneDomyslne TypyAdresu { get; }

        internal bool Zaloguj(string login, string haslo) => Wszystkie<Uzytkownik>().Any(u => u.Login == login && u.Haslo == haslo);

        internal IQueryable<T> Wszystkie<T>()
        {
            lock (encje)
                return encje.OfType<T>().ToList().AsQueryable();
        }

        internal bool Zawiera(object encja)
        {
            lock (encje)
                return encje.Contains(encja);
        }

        /// <summary>Stores the entity, giving it an Id when it has none yet.</summary>
        internal void Zapisz(object encja)
        {
            lock (encje)
            {
                NadajId(encja);
                if (!encje.Contains(encja))
                    encje.Add(encja);
            }
        }

        internal bool Usun(object encja)
        {
            lock (encje)
                return encje.Remove(encja);
        }

        /// <summary>A new, unsaved document of the configuration, in the default warehouse and the home currency.</summary>
        internal T NowyDokument<T>(Konfiguracja konfiguracja) where T : Dokument, new()
        {
            var dokument = new T
            {
                Konfiguracja = konfiguracja,
                Symbol = (typeof(T) == typeof(DokumentKDS) ? "K" : "") + konfiguracja?.Symbol,
                Definicja = konfiguracja?.Definicja ?? 0,
                Magazyn = Magazyn,
                Waluta = Wszystkie<Waluta>().First(w => w.Symbol == Waluta.Krajowa),
                Baza = this
            };
            if (typeof(T) != typeof(DokumentKDS))
                dokument.Typ = konfiguracja?.Typ ?? 0;
            return dokument;
        }

        /// <summary>
        /// Gives the document its number within its symbol and year, e.g. "FS 12/2025", or
        /// "FS 12/SKL/2025" with a number extension; zajmij marks the number as used.
        /// </summary>
        internal void Numeruj(Dokument dokument, bool zajmij)
        {
            lock (encje)
            {
                var numery = Numery(dokument);
                var sygnatura = dokument.NumerWewnetrzny;
                if (sygnatura.Numer == 0)
                    sygnatura.Numer = numery.Count == 0 ? 1 : numery.Max() + 1;
                if (zajmij)
                    numery.Add(sygnatura.Numer);
                var rok = dokument.DataWprowadzenia.Year;
                sygnatura.PelnaSygnatura = string.IsNullOrEmpty(sygnatura.RozszerzenieNumeru)
                    ? $"{dokument.Symbol} {sygnatura.Numer}/{rok}"
                    : $"{dokument.Symbol} {sygnatura.Numer}/{sygnatura.RozszerzenieNumeru}/{rok}";
            }
        }

        internal bool NumerZajety(Dokument dokument, int numer)
        {
            lock (encje)
                return Numery(dokument).Contains(numer);
        }

        private HashSet<int> Numery(Dokument dokument)
        {
            var klucz = dokument.Symbol + "/" + dokument.DataWprowadzenia.Year;
            if (!zajeteNumery.TryGetValue(klucz, out var numery))
                zajeteNumery[klucz] = numery = new HashSet<int>();
            return numery;
        }

        /// <summary>Ids are counted per kind of entity, so all documents share one sequence.</summary>
        private void NadajId(object encja)
        {
            var id = encja.GetType().GetProperty("Id");
            if (id == null)
                return;
            if (id.PropertyType == typeof(Guid))
            {
                if ((Guid)id.GetValue(encja) == Guid.Empty)
                    id.SetValue(encja, Guid.NewGuid());
                return;
            }
            if ((int)id.GetValue(encja) != 0)
                return;
            var rodzaj = encja.GetType();
            while (rodzaj.BaseType != typeof(EntityDataObjectBase))
                rodzaj = rodzaj.BaseType;
            ostatnieId.TryGetValue(rodzaj, out var ostatnie);
            ostatnieId[rodzaj] = ++ostatnie;
            id.SetValue(encja, ostatnie);
        }

        private T Dodaj<T>(T encja)
        {
            Zapisz(encja);
            return encja;
        }

        private Konfiguracja NowaKonfiguracja(string symbol, int definicja, bool sprzedaz, bool faktura) => Dodaj(new Konfiguracja
        {
            Symbol = symbol,
            Definicja = definicja,
            Nazwa = NazwaKonfiguracji.Rodzaj,
            Obiekt = sprzedaz ? TypObiektuBiznesowego.DokumentSprzedazy : 0,
            Typ = faktura ? TypDokumentu.FZ : 0
        });

        private StatusDokumentu NowyStatus(string nazwa) => Dodaj(new StatusDokumentu { Nazwa = nazwa });

        private sealed class StatusyDokumentowDomyslne : IStatusyDokumentowDaneDomyslne
        {
            public StatusDokumentu ZamowienieOdKlienta_RezerwacjaStanu { get; set; }

            public StatusDokumentu ZamowienieOdKlienta_BezRezerwacji { get; set; }

            public StatusDokumentu ZamowienieOdKlienta_Anulowane { get; set; }

            public StatusDokumentu Rozchod_Odlozony { get; set; }

            public StatusDokumentu Sprzedaz_OdlozoneWykonanie { get; set; }

            public StatusDokumentu Sprzedaz_WydanoWykonano { get; set; }
        }
    }
}
