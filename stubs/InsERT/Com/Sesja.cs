// Stand-in for the ERP's COM automation (namespace InsERT): the GT and Subiekt session objects and their helper objects.
using System;
using System.Collections.Generic;

namespace InsERT
{
    /// <summary>
    /// What the GT and Subiekt objects share: the connection settings made before logging in, and
    /// the message and journal options.
    /// </summary>
    public abstract class SesjaSfery
    {
        internal BazaDanych baza;
        internal bool niewidoczne;

        public TypProduktu Produkt { get; set; }
        public string Serwer { get; set; }
        public TypWersji Wersja { get; set; }
        public bool WyprowadzajKomunikaty { get; set; } = true;
        public TypZapisywalnyDziennik AutoZapisywalnyDziennik { get; set; }
        public Dzienniki AutoDzienniki { get; } = new Dzienniki();

        /// <summary>Windows opened later by this session stay hidden.</summary>
        public void AutoUstawNiewidoczne()
        {
            niewidoczne = true;
        }

        /// <summary>
        /// Opens the database named on the server set in Serwer; returns 0 when there is no server
        /// or database to open, 1 when logged in.
        /// </summary>
        internal int Otworz(string nazwaBazy, string operatorNazwa, AutentykacjaEnum autentykacja, string uzytkownik)
        {
            BazaDanych otwarta = BazaDanych.Otworz(Serwer, nazwaBazy);
            if (otwarta == null)
            {
                return 0;
            }

            lock (otwarta.Blokada)
            {
                otwarta.Operator = operatorNazwa;
                otwarta.Autentykacja = autentykacja;
                otwarta.Uzytkownik = uzytkownik;
            }
            baza = otwarta;
            return 1;
        }

        internal BazaDanych Polaczenie()
        {
            return baza ?? throw new InvalidOperationException("Sesja nie jest zalogowana.");
        }
    }

    /// <summary>The journals a session writes its messages to.</summary>
    public class Dzienniki
    {
        private readonly List<string> nazwy = new List<string>();

        internal bool Bezposredni { get; private set; }
        internal IReadOnlyList<string> Nazwy => nazwy;

        public void Utworz(string nazwa)
        {
            nazwy.Add(nazwa);
        }

        public void UstawBezposrednie()
        {
            Bezposredni = true;
        }
    }

    /// <summary>The GT object: a workstation login, the configuration and a single loaded product.</summary>
    public class GT : SesjaSfery
    {
        private Towar wczytany;

        public GtNarzedzia CDNUtils { get; }

        public GT()
        {
            CDNUtils = new GtNarzedzia(this);
        }

        /// <summary>Sets up the workstation; 0 means it failed.</summary>
        public int UstawStanowisko(string nazwaBazy, string operatorNazwa, string hasloOperatora, string katalogRoboczy)
        {
            return Otworz(nazwaBazy, operatorNazwa, AutentykacjaEnum.gtaAutentykacjaWindows, null);
        }

        /// <summary>Loads a product by the named key field; "twID" is the product's identifier.</summary>
        public void WczytajTowar(object wartosc, string pole)
        {
            if (!string.Equals(pole, "twID", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Nieznane pole wyszukiwania towaru: " + pole);
            }
            BazaDanych b = Polaczenie();
            Towar towar = b.Towar(wartosc);
            lock (b.Blokada)
            {
                wczytany = towar.Kopia();
            }
        }

        /// <summary>The product loaded by the last WczytajTowar.</summary>
        public Towar PobierzTowar()
        {
            return wczytany ?? throw new InvalidOperationException("Nie wczytano towaru.");
        }
    }

    public class GtNarzedzia
    {
        internal GtNarzedzia(GT gt)
        {
            Get = new GtKonfiguracja(gt);
        }

        public GtKonfiguracja Get { get; }
    }

    public class GtKonfiguracja
    {
        private readonly GT gt;

        internal GtKonfiguracja(GT gt)
        {
            this.gt = gt;
        }

        /// <summary>The configuration of the installation the session is logged in to: its server and database.</summary>
        public string Konfig
        {
            get
            {
                BazaDanych b = gt.Polaczenie();
                return b.Serwer + "\\" + b.Nazwa;
            }
        }
    }

    /// <summary>The Subiekt object: the operator's login and the managers of documents, goods and contractors.</summary>
    public class Subiekt : SesjaSfery
    {
        private bool zakonczony;

        public int MagazynId { get; set; } = 1;

        public string WersjaTekst => "Sfera " + typeof(Subiekt).Assembly.GetName().Version;

        /// <summary>0 means the login failed.</summary>
        public int Zaloguj(string nazwaBazy, string operatorNazwa, string hasloOperatora, string katalogRoboczy)
        {
            return Otworz(nazwaBazy, operatorNazwa, AutentykacjaEnum.gtaAutentykacjaWindows, null);
        }

        public void Zakoncz()
        {
            zakonczony = true;
            baza = null;
        }

        internal BazaDanych Otwarta()
        {
            if (zakonczony)
            {
                throw new InvalidOperationException("Sesja została zakończona.");
            }
            return Polaczenie();
        }

        public SuDokumentyManager SuDokumentyManager => new SuDokumentyManager(this);
        public TowaryManager TowaryManager => new TowaryManager(this);
        public KontrahenciManager KontrahenciManager => new KontrahenciManager(this);
        public EFakturyKSeFManager EFakturyKSeFManager => new EFakturyKSeFManager(this);

        /// <summary>The licences of the installation. The stand-in holds none.</summary>
        public LicencjePodmiotu DanePodmiotu { get; } = new LicencjePodmiotu();

        /// <summary>Shows the product's window. Without a display nothing is shown.</summary>
        public void OknoTowaru(Towar towar)
        {
            if (towar == null)
            {
                throw new ArgumentNullException(nameof(towar));
            }
        }

        /// <summary>Sets a user flag of a group on an object; the value is kept in the database.</summary>
        public void UstawFlageWlasna(int idGrupy, int idObiektu, string flaga, string komentarz)
        {
            BazaDanych b = Otwarta();
            lock (b.Blokada)
            {
                b.FlagiWlasne[idGrupy + "/" + idObiektu] = flaga + "\n" + komentarz;
            }
        }

        /// <summary>Sets a user field of an open product; it is stored with the product on Zapisz.</summary>
        public void UstawPoleWlasne(Towar towar, object pole, object wartosc)
        {
            if (towar == null)
            {
                throw new ArgumentNullException(nameof(towar));
            }
            towar.PolaWlasne[Convert.ToString(pole)] = wartosc;
        }
    }

    public class LicencjePodmiotu
    {
        private readonly List<LicencjaProduktu> licencje = new List<LicencjaProduktu>();

        public int LiczbaLicencji => licencje.Count;

        /// <summary>Counted from 1.</summary>
        public LicencjaProduktu this[int numer] => licencje[numer - 1];
    }

    public class LicencjaProduktu
    {
        public string Produkt { get; internal set; }
    }

    /// <summary>
    /// The Navireo object. It is a Subiekt too (the code casts it to one), logged in with the role
    /// and operator instead of a workstation.
    /// </summary>
    public class Navireo : Subiekt
    {
        public NavireoBaza Baza { get; private set; } = new NavireoBaza();

        public string OperatorNazwa { get; private set; }

        public new string Wersja => WersjaTekst;

        /// <summary>Starts the program on a database opened before by some session, and reads its login data.</summary>
        public void Uruchom(string nazwaBazy)
        {
            BazaDanych b = BazaDanych.Znajdz(nazwaBazy) ?? throw new ArgumentException("Nie znaleziono bazy danych " + nazwaBazy + ".");
            lock (b.Blokada)
            {
                Baza = new NavireoBaza { Serwer = b.Serwer, Nazwa = b.Nazwa, Autentykacja = b.Autentykacja, Uzytkownik = b.Uzytkownik };
                OperatorNazwa = b.Operator;
            }
        }

        /// <summary>Throws when there is no server or database to log in to.</summary>
        public int Zaloguj(string serwer, AutentykacjaEnum autentykacja, string uzytkownik, string haslo, string nazwaBazy,
            string rola, string hasloRoli, AutentykacjaEnum autentykacjaRoli, int idOperatora, string hasloOperatora)
        {
            Serwer = serwer;
            if (Otworz(nazwaBazy, idOperatora.ToString(), autentykacja, uzytkownik) == 0)
            {
                throw new InvalidOperationException("Nie udało się zalogować do bazy " + nazwaBazy + " na serwerze " + serwer + ".");
            }
            Baza = new NavireoBaza { Serwer = serwer, Nazwa = nazwaBazy, Autentykacja = autentykacja, Uzytkownik = uzytkownik };
            OperatorNazwa = idOperatora.ToString();
            return 1;
        }
    }

    public class NavireoBaza
    {
        public string Serwer { get; internal set; }
        public string Nazwa { get; internal set; }
        public AutentykacjaEnum Autentykacja { get; internal set; }
        public string Uzytkownik { get; internal set; }
    }
}
