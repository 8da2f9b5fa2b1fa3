// Stand-in for the ERP SDK's entry point (InsERT.Moria.Sfera): the connection manager logs on to a database, and the handle gives out the services working on it.
namespace InsERT.Moria.Sfera
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using InsERT.Moria.Asortymenty;
    using InsERT.Moria.BibliotekaZalacznikow;
    using InsERT.Moria.Cechy;
    using InsERT.Moria.CennikiICeny;
    using InsERT.Moria.Dokumenty;
    using InsERT.Moria.Dokumenty.Logistyka;
    using InsERT.Moria.Flagi;
    using InsERT.Moria.Kasa;
    using InsERT.Moria.Klienci;
    using InsERT.Moria.Logistyka;
    using InsERT.Moria.ModelDanych;
    using InsERT.Moria.ModelOrganizacyjny;
    using InsERT.Moria.Narzedzia.PolaWlasne2;
    using InsERT.Moria.PodmiotyGospodarcze;
    using InsERT.Moria.PolaWlasne2;
    using InsERT.Moria.Rozszerzanie;
    using InsERT.Moria.Slowniki;
    using InsERT.Moria.Urzadzenia;
    using InsERT.Moria.Uzytkownicy;
    using InsERT.Moria.Waluty;
    using InsERT.Moria.Wydruki;
    using InsERT.Mox.DataAccess.EntityFramework;

    /// <summary>Logs on to a database with the given settings.</summary>
    public sealed class MenedzerPolaczen
    {
        private static readonly Dictionary<string, BazaDanych> bazy = new Dictionary<string, BazaDanych>(StringComparer.OrdinalIgnoreCase);

        private readonly bool uwierzytelnianieWindows;
        private readonly string uzytkownikSql;
        private readonly string serwer;
        private readonly string baza;
        private readonly string nazwaOperatora;
        private readonly string hasloOperatora;

        public MenedzerPolaczen(bool uwierzytelnianieWindows, string uzytkownikSql, string hasloSql, string serwer, string baza, string nazwaOperatora, string hasloOperatora)
        {
            this.uwierzytelnianieWindows = uwierzytelnianieWindows;
            this.uzytkownikSql = uzytkownikSql;
            this.serwer = serwer;
            this.baza = baza;
            this.nazwaOperatora = nazwaOperatora;
            this.hasloOperatora = hasloOperatora ?? "";
        }

        public SerwerSQL SerwerSQL { get; private set; }

        /// <summary>The database of the last log-on; a handle works on it.</summary>
        internal static BazaDanych Biezaca { get; private set; }

        /// <summary>
        /// Logs on. The server, the database and the operator must be named, and a SQL user
        /// unless Windows authentication is used. The first log-on to a database makes it, with
        /// that operator as its user; a later one must give a user of the database and its password.
        /// </summary>
        public void Inicjuj()
        {
            if (string.IsNullOrWhiteSpace(serwer) || string.IsNullOrWhiteSpace(baza))
                throw new ArgumentException("Nie podano serwera lub bazy danych.");
            if (!uwierzytelnianieWindows && string.IsNullOrWhiteSpace(uzytkownikSql))
                throw new ArgumentException("Nie podano użytkownika serwera SQL.");
            if (string.IsNullOrWhiteSpace(nazwaOperatora))
                throw new ArgumentException("Nie podano operatora.");
            BazaDanych bazaDanych;
            lock (bazy)
            {
                var klucz = serwer + "/" + baza;
                if (!bazy.TryGetValue(klucz, out bazaDanych))
                    bazy[klucz] = bazaDanych = new BazaDanych(nazwaOperatora, hasloOperatora);
            }
            if (!bazaDanych.Zaloguj(nazwaOperatora, hasloOperatora))
                throw new UnauthorizedAccessException("Nieprawidłowa nazwa operatora lub hasło.");
            Biezaca = bazaDanych;
            SerwerSQL = new SerwerSQL(bazaDanych);
        }
    }

    /// <summary>The database server of a connection.</summary>
    public sealed class SerwerSQL
    {
        private readonly BazaDanych baza;

        internal SerwerSQL(BazaDanych baza)
        {
            this.baza = baza;
        }

        /// <summary>The warehouse with the given id, or null.</summary>
        public Magazyn PobierzMagazyn(int id) => baza.Wszystkie<Magazyn>().FirstOrDefault(m => m.Id == id);
    }

    /// <summary>The connection data of a handle.</summary>
    public sealed class DanePolaczenia
    {
    }

    /// <summary>The handle to the database of the current connection.</summary>
    public sealed class Uchwyt : IDisposable
    {
        private static readonly Dictionary<Type, Func<BazaDanych, object>> uslugi = new Dictionary<Type, Func<BazaDanych, object>>
        {
            [typeof(IAsortymenty)] = b => new AsortymentyWBazie(b),
            [typeof(IAsortymentyJednorazowe)] = b => new AsortymentyJednorazoweWBazie(b),
            [typeof(ISzablonyAsortymentu)] = b => new DaneDomyslneAsortymentow(b),
            [typeof(IRodzajeAsortymentu)] = b => new DaneDomyslneAsortymentow(b),
            [typeof(IJednostkiMiar)] = b => new DaneDomyslneAsortymentow(b),
            [typeof(IGrupyAsortymentu)] = b => new GrupyAsortymentuWBazie(b),
            [typeof(IModele)] = b => new ModeleWBazie(b),
            [typeof(ICechyAsortymentu)] = b => new CechyAsortymentuWBazie(b),
            [typeof(IAsortymentOkno)] = b => new AsortymentOkno(),
            [typeof(ICenniki)] = b => new CennikiWBazie(b),
            [typeof(IPozycjeCennika)] = b => new PozycjeCennikaWBazie(b),
            [typeof(IPoziomyCen)] = b => new PoziomyCenWBazie(b),
            [typeof(IStawkiVat)] = b => new StawkiVatWBazie(b),
            [typeof(IWaluty)] = b => new WalutyWBazie(b),
            [typeof(IFlagiWlasne)] = b => new FlagiWlasneWBazie(b),
            [typeof(ITransakcjeHandlowe)] = b => new TransakcjeHandloweWBazie(b),
            [typeof(IFormyPlatnosci)] = b => new FormyPlatnosciWBazie(b),
            [typeof(IMagazyny)] = b => new MagazynyWBazie(b),
            [typeof(IOddzialy)] = b => new OddzialyWBazie(b),
            [typeof(ICentrale)] = b => new CentraleWBazie(b),
            [typeof(IUzytkownicy)] = b => new UzytkownicyWBazie(b),
            [typeof(IPodmioty)] = b => new PodmiotyWBazie(b),
            [typeof(IPanstwa)] = b => new PanstwaWBazie(b),
            [typeof(IRodzajeKontaktu)] = b => new RodzajeKontaktuWBazie(b),
            [typeof(ITypyAdresu)] = b => new TypyAdresuWBazie(b),
            [typeof(IGrupy)] = b => new GrupyWBazie(b),
            [typeof(IProstePolaWlasne)] = b => new PolaWlasneWBazie(b),
            [typeof(IZaawansowanePolaWlasne)] = b => new PolaWlasneWBazie(b),
            [typeof(IPolaWlasneAdv2AccessorFactory)] = b => new PolaWlasneAdv2AccessorFactory(b),
            [typeof(IFabrykaFunkcjiRozdzielajacychRabatNaPozycje)] = b => new FabrykaFunkcjiRozdzielajacychRabatNaPozycje(),
            [typeof(IBibliotekaZalacznikow)] = b => new BibliotekaZalacznikowWBazie(b),
            [typeof(IWydruki)] = b => new WydrukiWBazie(),
            [typeof(IFiskalizacjaDokumentu)] = b => new FiskalizacjaDokumentu(),
            [typeof(IDokumenty)] = b => new DokumentyWBazie(b),
            [typeof(IZamowieniaOdKlientow)] = b => new ZamowieniaOdKlientowWBazie(b),
            [typeof(IDokumentySprzedazy)] = b => new DokumentySprzedazyWBazie(b),
            [typeof(IWydaniaZewnetrzne)] = b => new WydaniaZewnetrzneWBazie(b),
            [typeof(IKorektyDokumentowSprzedazy)] = b => new KorektyDokumentowSprzedazyWBazie(b),
            [typeof(IZleceniaProdukcyjneMontowania)] = b => new ZleceniaProdukcyjneMontowaniaWBazie(b),
            [typeof(IKonfiguracje)] = b => new KonfiguracjeWBazie(b),
            [typeof(IKategorieDokumentow)] = b => new KategorieDokumentowWBazie(b),
            [typeof(IStatusyDokumentow)] = b => new StatusyDokumentowWBazie(b),
            [typeof(ISposobyDostaw)] = b => new SposobyDostawWBazie(b),
            [typeof(IZamowienieOdKlientaOkno)] = b => new OknoDokumentu(),
            [typeof(IDokumentSprzedazyOkno)] = b => new OknoDokumentu(),
            [typeof(IWydanieZewnetrzneOkno)] = b => new OknoDokumentu(),
            [typeof(IKorektaDokumentuSprzedazyOkno)] = b => new OknoDokumentu()
        };

        private BazaDanych baza;
        private bool zamkniety;

        /// <summary>
        /// The service of the given interface, working on the database of the current connection;
        /// for a class with a parameterless constructor, a new instance of it.
        /// </summary>
        public T PodajObiektTypu<T>()
        {
            if (zamkniety)
                throw new ObjectDisposedException(nameof(Uchwyt));
            if (baza == null)
                baza = MenedzerPolaczen.Biezaca ?? throw new InvalidOperationException("Nie nawiązano połączenia z bazą danych.");
            if (uslugi.TryGetValue(typeof(T), out var usluga))
                return (T)usluga(baza);
            if (!typeof(T).IsAbstract && typeof(T).GetConstructor(Type.EmptyTypes) != null)
                return Activator.CreateInstance<T>();
            throw new NotSupportedException("Obiekt typu " + typeof(T).FullName + " nie jest dostępny.");
        }

        public void Dispose()
        {
            zamkniety = true;
        }
    }

    /// <summary>Shortcuts to the services of a handle.</summary>
    public static class UchwytRozszerzenia
    {
        public static IDokumenty Dokumenty(this Uchwyt uchwyt) => uchwyt.PodajObiektTypu<IDokumenty>();

        public static IDokumentySprzedazy DokumentySprzedazy(this Uchwyt uchwyt) => uchwyt.PodajObiektTypu<IDokumentySprzedazy>();

        public static IKorektyDokumentowSprzedazy KorektyDokumentowSprzedazy(this Uchwyt uchwyt) => uchwyt.PodajObiektTypu<IKorektyDokumentowSprzedazy>();

        public static IZamowieniaOdKlientow ZamowieniaOdKlientow(this Uchwyt uchwyt) => uchwyt.PodajObiektTypu<IZamowieniaOdKlientow>();

        public static IStatusyDokumentow StatusyDokumentow(this Uchwyt uchwyt) => uchwyt.PodajObiektTypu<IStatusyDokumentow>();

        public static IPodmioty Podmioty(this Uchwyt uchwyt) => uchwyt.PodajObiektTypu<IPodmioty>();

        public static IWydruki Wydruki(this Uchwyt uchwyt) => uchwyt.PodajObiektTypu<IWydruki>();

        public static IPolaWlasneAdv2Accessor UtworzPolaWlasneAdv2Accessor(this Uchwyt uchwyt, EntityDataObjectBase encja, bool doEdycji) =>
            uchwyt.PodajObiektTypu<IPolaWlasneAdv2AccessorFactory>().Utworz(encja, doEdycji);
    }
}
