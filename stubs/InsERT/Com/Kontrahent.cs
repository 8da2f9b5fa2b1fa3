// Stand-in for the ERP's COM automation (namespace InsERT): contractors, their phones and e-mail addresses, and their manager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace InsERT
{
    public class KontrahenciManager
    {
        private readonly Subiekt sesja;

        internal KontrahenciManager(Subiekt sesja)
        {
            this.sesja = sesja;
        }

        public Kontrahent DodajKontrahenta() => new Kontrahent(sesja, false);

        public Kontrahent DodajKontrahentaJednorazowego() => new Kontrahent(sesja, true);

        /// <summary>Loads a saved contractor by its identifier; null when there is none.</summary>
        public Kontrahent Wczytaj(object kontrahent)
        {
            BazaDanych b = sesja.Otwarta();
            int id = BazaDanych.Klucz(kontrahent, "kontrahenta");
            lock (b.Blokada)
            {
                return b.Kontrahenci.TryGetValue(id, out Kontrahent zapisany) ? zapisany.Kopia(sesja) : null;
            }
        }

        /// <summary>Loads a saved contractor by its symbol; null when there is none.</summary>
        public Kontrahent WczytajKontrahentaWg(object wartosc, KontrahentParamWyszukEnum parametr)
        {
            BazaDanych b = sesja.Otwarta();
            string symbol = Convert.ToString(wartosc)?.Trim();
            lock (b.Blokada)
            {
                Kontrahent zapisany = b.Kontrahenci.Values.FirstOrDefault(k => !string.IsNullOrEmpty(symbol) && string.Equals(k.Symbol, symbol, StringComparison.OrdinalIgnoreCase));
                return zapisany?.Kopia(sesja);
            }
        }
    }

    /// <summary>
    /// A contractor. Region, country and group are identifiers that may be empty (null).
    /// </summary>
    public class Kontrahent
    {
        private Subiekt sesja;
        internal int? id;
        internal readonly bool jednorazowy;
        internal List<KhTelefon> telefony = new List<KhTelefon>();
        internal List<KhEmail> emaile = new List<KhEmail>();

        internal Kontrahent(Subiekt sesja, bool jednorazowy)
        {
            sesja.Otwarta();
            this.sesja = sesja;
            this.jednorazowy = jednorazowy;
        }

        /// <summary>DBNull until the contractor is saved.</summary>
        public dynamic Identyfikator => BazaDanych.Id(id);
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public string NazwaPelna { get; set; }
        public string NIP { get; set; }
        public string Ulica { get; set; }
        public string NrDomu { get; set; }
        public string NrLokalu { get; set; }
        public string KodPocztowy { get; set; }
        public string Miejscowosc { get; set; }
        public dynamic Wojewodztwo { get; set; }
        public dynamic Panstwo { get; set; }
        public dynamic GrupaId { get; set; }
        public KontrahentTypEnum Typ { get; set; }
        public bool Osoba { get; set; }
        public string OsobaImie { get; set; }
        public string OsobaNazwisko { get; set; }
        public bool PodatnikVatUE { get; set; }
        public bool CzynnyPodatnikVAT { get; set; }

        public bool AdresDostawy { get; set; }
        public string AdrDostNazwa { get; set; }
        public string AdrDostUlica { get; set; }
        public string AdrDostNrDomu { get; set; }
        public string AdrDostNrLokalu { get; set; }
        public string AdrDostKodPocztowy { get; set; }
        public string AdrDostMiejscowosc { get; set; }
        public dynamic AdrDostWojewodztwo { get; set; }
        public dynamic AdrDostPanstwo { get; set; }

        public string AnalitykaDostawcy { get; set; }
        public string AnalitykaOdbiorcy { get; set; }

        /// <summary>The main address: setting one makes it the main entry of Emaile, adding it when new.</summary>
        public string Email
        {
            get => emaile.FirstOrDefault(e => e.Podstawowy)?.Email;
            set
            {
                KhEmail email = emaile.FirstOrDefault(e => string.Equals(e.Email, value, StringComparison.OrdinalIgnoreCase));
                if (email == null)
                {
                    email = new KhEmail(this) { Email = value };
                    emaile.Add(email);
                }
                email.Podstawowy = true;
            }
        }

        public KhEmaile Emaile => new KhEmaile(this);
        public KhTelefony Telefony => new KhTelefony(this);

        /// <summary>Gives the contractor its analytic accounts, taken from its symbol, where it has none.</summary>
        public void AnalitykaNadaj()
        {
            if (string.IsNullOrEmpty(AnalitykaDostawcy))
            {
                AnalitykaDostawcy = Symbol;
            }
            if (string.IsNullOrEmpty(AnalitykaOdbiorcy))
            {
                AnalitykaOdbiorcy = Symbol;
            }
        }

        /// <summary>Stores the contractor; the first save gives it its identifier.</summary>
        public void Zapisz()
        {
            BazaDanych b = sesja.Otwarta();
            lock (b.Blokada)
            {
                if (!id.HasValue)
                {
                    id = b.NoweId();
                }
                b.Kontrahenci[id.Value] = Kopia(sesja);
            }
        }

        /// <summary>Removes the saved contractor; false when it was never saved.</summary>
        public bool Usun()
        {
            BazaDanych b = sesja.Otwarta();
            lock (b.Blokada)
            {
                return id.HasValue && b.Kontrahenci.Remove(id.Value);
            }
        }

        /// <summary>Shows the contractor's window. Without a display the window is accepted as it is, so an unsaved contractor is saved.</summary>
        public void Wyswietl(bool modalnie = true)
        {
            if (!id.HasValue)
            {
                Zapisz();
            }
        }

        public void Zamknij()
        {
        }

        internal Kontrahent Kopia(Subiekt nowaSesja)
        {
            Kontrahent kopia = (Kontrahent)MemberwiseClone();
            kopia.sesja = nowaSesja;
            kopia.telefony = telefony.Select(t => t.Kopia(kopia)).ToList();
            kopia.emaile = emaile.Select(e => e.Kopia(kopia)).ToList();
            return kopia;
        }
    }

    public class KhTelefony : IEnumerable
    {
        private readonly Kontrahent kontrahent;

        internal KhTelefony(Kontrahent kontrahent)
        {
            this.kontrahent = kontrahent;
        }

        public KhTelefon Dodaj(string numer)
        {
            KhTelefon telefon = new KhTelefon(kontrahent) { Numer = numer };
            kontrahent.telefony.Add(telefon);
            return telefon;
        }

        public IEnumerator GetEnumerator() => kontrahent.telefony.ToList().GetEnumerator();
    }

    public class KhTelefon
    {
        private Kontrahent kontrahent;
        private bool podstawowy;

        internal KhTelefon(Kontrahent kontrahent)
        {
            this.kontrahent = kontrahent;
        }

        public string Numer { get; set; }
        public string Nazwa { get; set; }
        public int Rodzaj { get; set; }

        /// <summary>One phone at most is the main one: setting it clears the flag on the others.</summary>
        public bool Podstawowy
        {
            get => podstawowy;
            set
            {
                if (value)
                {
                    kontrahent.telefony.ForEach(t => t.podstawowy = false);
                }
                podstawowy = value;
            }
        }

        internal KhTelefon Kopia(Kontrahent nowy)
        {
            KhTelefon kopia = (KhTelefon)MemberwiseClone();
            kopia.kontrahent = nowy;
            return kopia;
        }
    }

    public class KhEmaile : IEnumerable
    {
        private readonly Kontrahent kontrahent;

        internal KhEmaile(Kontrahent kontrahent)
        {
            this.kontrahent = kontrahent;
        }

        public IEnumerator GetEnumerator() => kontrahent.emaile.ToList().GetEnumerator();
    }

    public class KhEmail
    {
        private Kontrahent kontrahent;
        private bool podstawowy;

        internal KhEmail(Kontrahent kontrahent)
        {
            this.kontrahent = kontrahent;
        }

        public string Email { get; set; }

        /// <summary>One address at most is the main one: setting it clears the flag on the others.</summary>
        public bool Podstawowy
        {
            get => podstawowy;
            set
            {
                if (value)
                {
                    kontrahent.emaile.ForEach(e => e.podstawowy = false);
                }
                podstawowy = value;
            }
        }

        internal KhEmail Kopia(Kontrahent nowy)
        {
            KhEmail kopia = (KhEmail)MemberwiseClone();
            kopia.kontrahent = nowy;
            return kopia;
        }
    }
}
