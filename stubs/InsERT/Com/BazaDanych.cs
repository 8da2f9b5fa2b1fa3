// Stand-in for the ERP's COM automation (namespace InsERT): the in-memory database that the GT, Subiekt and Navireo sessions share.
using System;
using System.Collections.Generic;

namespace InsERT
{
    /// <summary>
    /// One database per server and database name, kept for the life of the process. Objects are
    /// stored as copies when saved and handed out as copies when loaded, so changes made to an
    /// open object stay out of the database until Zapisz.
    /// </summary>
    internal sealed class BazaDanych
    {
        private static readonly Dictionary<string, BazaDanych> bazy = new Dictionary<string, BazaDanych>(StringComparer.OrdinalIgnoreCase);

        internal readonly object Blokada = new object();
        internal readonly string Serwer;
        internal readonly string Nazwa;

        internal readonly Dictionary<int, SuDokument> Dokumenty = new Dictionary<int, SuDokument>();
        internal readonly Dictionary<int, Towar> Towary = new Dictionary<int, Towar>();
        internal readonly Dictionary<int, Kontrahent> Kontrahenci = new Dictionary<int, Kontrahent>();
        internal readonly Dictionary<string, string> FlagiWlasne = new Dictionary<string, string>();
        internal readonly HashSet<int> EFakturyKSeF = new HashSet<int>();
        private readonly Dictionary<string, int> numeracja = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        private int ostatnieId;

        /// <summary>Login data of the last session, read back by Navireo.Uruchom.</summary>
        internal AutentykacjaEnum Autentykacja;
        internal string Uzytkownik;
        internal string Operator;

        private BazaDanych(string serwer, string nazwa)
        {
            Serwer = serwer;
            Nazwa = nazwa;
        }

        /// <summary>Both names are needed: without a server or a database there is nothing to open.</summary>
        internal static BazaDanych Otworz(string serwer, string nazwa)
        {
            if (string.IsNullOrWhiteSpace(serwer) || string.IsNullOrWhiteSpace(nazwa))
            {
                return null;
            }

            lock (bazy)
            {
                string klucz = serwer.Trim() + "\\" + nazwa.Trim();
                if (!bazy.TryGetValue(klucz, out BazaDanych baza))
                {
                    baza = new BazaDanych(serwer.Trim(), nazwa.Trim());
                    bazy.Add(klucz, baza);
                }
                return baza;
            }
        }

        /// <summary>A database opened before under this name, on any server.</summary>
        internal static BazaDanych Znajdz(string nazwa)
        {
            lock (bazy)
            {
                foreach (BazaDanych baza in bazy.Values)
                {
                    if (string.Equals(baza.Nazwa, nazwa?.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        return baza;
                    }
                }
            }
            return null;
        }

        /// <summary>Identifiers are shared by all kinds of objects, so an id never names two things.</summary>
        internal int NoweId()
        {
            lock (Blokada)
            {
                return ++ostatnieId;
            }
        }

        /// <summary>The next number of a document symbol within a year, counted from 1.</summary>
        internal int NastepnyNumer(string symbol, int rok)
        {
            lock (Blokada)
            {
                string klucz = symbol + "/" + rok;
                numeracja.TryGetValue(klucz, out int numer);
                numeracja[klucz] = ++numer;
                return numer;
            }
        }

        internal SuDokument Dokument(object id)
        {
            int klucz = Klucz(id, "dokumentu");
            lock (Blokada)
            {
                if (Dokumenty.TryGetValue(klucz, out SuDokument dokument))
                {
                    return dokument;
                }
            }
            throw new ArgumentException("Nie znaleziono dokumentu o identyfikatorze " + id + ".");
        }

        internal Towar Towar(object id)
        {
            int klucz = Klucz(id, "towaru");
            lock (Blokada)
            {
                if (Towary.TryGetValue(klucz, out Towar towar))
                {
                    return towar;
                }
            }
            throw new ArgumentException("Nie znaleziono towaru o identyfikatorze " + id + ".");
        }

        internal static int Klucz(object id, string czego)
        {
            try
            {
                return Convert.ToInt32(id);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                throw new ArgumentException("Niepoprawny identyfikator " + czego + ": " + id, ex);
            }
        }

        internal static object Id(int? id) => id.HasValue ? (object)id.Value : DBNull.Value;
    }
}
