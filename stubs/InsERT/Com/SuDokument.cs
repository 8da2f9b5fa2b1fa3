// Stand-in for the ERP's COM automation (namespace InsERT): sales and warehouse documents, their positions and their manager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace InsERT
{
    /// <summary>
    /// A kind of document. Typ 2 (FS), 21 (PA), 11 (WZ) and 16 (ZK) and the PA subtypes are the
    /// numbers the program's code reads; the other numbers are the stand-in's own.
    /// </summary>
    internal sealed class RodzajDokumentu
    {
        internal readonly string Symbol;
        internal readonly int Typ;
        internal readonly int Podtyp;
        internal readonly bool Korekta;

        internal RodzajDokumentu(string symbol, int typ, int podtyp, bool korekta = false)
        {
            Symbol = symbol;
            Typ = typ;
            Podtyp = podtyp;
            Korekta = korekta;
        }
    }

    public class SuDokumentyManager
    {
        private readonly Subiekt sesja;

        internal SuDokumentyManager(Subiekt sesja)
        {
            this.sesja = sesja;
        }

        private SuDokument Nowy(string symbol, int typ, int podtyp, bool korekta = false)
        {
            sesja.Otwarta();
            return new SuDokument(sesja, new RodzajDokumentu(symbol, typ, podtyp, korekta));
        }

        public SuDokument DodajFS() => Nowy("FS", 2, 0);
        public SuDokument DodajFSd() => Nowy("FSd", 2, 1);
        public SuDokument DodajFSzal() => Nowy("FSzal", 2, 3);
        public SuDokument DodajFSzc() => Nowy("FSzc", 2, 4);
        public SuDokument DodajFSzk() => Nowy("FSzk", 2, 5);
        public SuDokument DodajKFS() => Nowy("KFS", 6, 0, true);
        public SuDokument DodajPA() => Nowy("PA", 21, 0);
        public SuDokument DodajPAi() => Nowy("PAi", 21, 2);
        public SuDokument DodajWZ() => Nowy("WZ", 11, 0);
        public SuDokument DodajWZv() => Nowy("WZv", 11, 1);
        public SuDokument DodajRW() => Nowy("RW", 13, 0);
        public SuDokument DodajZW() => Nowy("ZW", 14, 0);
        public SuDokument DodajZK() => Nowy("ZK", 16, 0);
        public SuDokument DodajZKzal() => Nowy("ZKzal", 16, 1);

        /// <summary>A document of a user-defined kind; it is an order (ZK) with the definition as subtype.</summary>
        public SuDokument DodajDokumentDefiniowalny(int idDefinicji) => Nowy("ZK", 16, idDefinicji);

        /// <summary>Like WczytajDokument, but null when there is no such document.</summary>
        public SuDokument Wczytaj(object dokument)
        {
            try
            {
                return WczytajDokument(dokument);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>Loads a saved document by its identifier or by its full number; throws when there is none.</summary>
        public SuDokument WczytajDokument(object dokument)
        {
            BazaDanych b = sesja.Otwarta();
            if (dokument is string numer && !int.TryParse(numer, out _))
            {
                lock (b.Blokada)
                {
                    SuDokument zapisany = b.Dokumenty.Values.FirstOrDefault(d => string.Equals(d.NumerPelny, numer.Trim(), StringComparison.OrdinalIgnoreCase));
                    if (zapisany == null)
                    {
                        throw new ArgumentException("Nie znaleziono dokumentu o numerze " + numer + ".");
                    }
                    return zapisany.Kopia(sesja);
                }
            }

            SuDokument dok = b.Dokument(dokument);
            lock (b.Blokada)
            {
                return dok.Kopia(sesja);
            }
        }
    }

    public class SuDokument
    {
        private Subiekt sesja;
        internal readonly RodzajDokumentu rodzaj;
        internal int? id;
        internal List<object> pozycje = new List<object>();
        internal HashSet<OznaczenieJpkVatEnum> oznaczeniaJpkVat = new HashSet<OznaczenieJpkVatEnum>();
        internal string uwagi = "";
        internal bool zafiskalizowany;
        private int status;

        internal SuDokument(Subiekt sesja, RodzajDokumentu rodzaj)
        {
            this.sesja = sesja;
            this.rodzaj = rodzaj;
            MagazynNadawczyId = sesja.MagazynId;
            DataWystawienia = DataMagazynowa = DataZakonczeniaDostawy = DateTime.Today;
        }

        /// <summary>DBNull until the document is saved.</summary>
        public dynamic Identyfikator => BazaDanych.Id(id);
        public int Typ => rodzaj.Typ;
        public int Podtyp => rodzaj.Podtyp;
        public int Numer { get; private set; }
        public string NumerPelny { get; private set; } = "";
        public string NumerOryginalny { get; set; }
        public string NumerRozszerzenie { get; set; }
        public DateTime DataWystawienia { get; set; }
        public DateTime DataMagazynowa { get; set; }
        public DateTime DataZakonczeniaDostawy { get; set; }
        public string Podtytul { get; set; }
        public string Wystawil { get; set; }
        public int KategoriaId { get; set; }
        public int MagazynNadawczyId { get; set; }
        public string WalutaSymbol { get; set; } = "PLN";

        /// <summary>DBNull when the document has no contractor.</summary>
        public dynamic KontrahentId { get; set; } = DBNull.Value;

        /// <summary>The document this one was made from by NaPodstawie; DBNull when none.</summary>
        public dynamic DoDokumentuId { get; private set; } = DBNull.Value;

        public dynamic StatusDokumentu
        {
            get => status;
            set => status = Convert.ToInt32((object)value);
        }

        public KontrolaRezerwacjiTowaruEnum KontrolaRezerwacjiTowaru { get; set; }
        public FormaDokumentuEnum FormaDokumentu { get; set; }
        public SuDokumentIdNabywcyTypEnum IdentyfikatorNabywcyTyp { get; set; }
        public int TypNrIdentNabywcy
        {
            get => (int)IdentyfikatorNabywcyTyp;
            set => IdentyfikatorNabywcyTyp = (SuDokumentIdNabywcyTypEnum)value;
        }
        public string NrIdentNabywcy { get; set; }

        public decimal PlatnoscGotowkaKwota { get; set; }
        public decimal PlatnoscPrzelewKwota { get; set; }
        public decimal PlatnoscKartaKwota { get; set; }
        public int PlatnoscKartaId { get; set; }
        public decimal PlatnoscKredytKwota { get; set; }
        public int PlatnoscKredytId { get; set; }
        public DateTime PlatnoscKredytTermin { get; set; }
        public decimal PlatnoscRatyKwota { get; set; }
        public int PlatnoscRatyId { get; set; }
        public int BankRachunekPodmiotuId { get; set; }

        public bool RejestrujNaUF { get; set; }
        public int DrukarkaFiskalnaId { get; set; }

        public SuPozycje Pozycje => new SuPozycje(this);
        public SuBraki PozycjeBrakujace { get; private set; } = new SuBraki();
        public SuOkno Okno { get; private set; } = new SuOkno();

        public decimal WartoscBrutto => pozycje.Sum(p => p is SuPozycja poz ? poz.WartoscBruttoPoRabacie : 0m);
        public decimal KwotaDoZaplaty => WartoscBrutto;

        internal BazaDanych Baza() => sesja.Otwarta();

        /// <summary>
        /// Fills the document from a saved one: its contractor and positions, each tied to the
        /// source position by DoId. A correction gets correction positions.
        /// </summary>
        public void NaPodstawie(object dokument)
        {
            BazaDanych b = Baza();
            SuDokument zrodlo = b.Dokument(dokument);
            lock (b.Blokada)
            {
                DoDokumentuId = zrodlo.id.Value;
                KontrahentId = zrodlo.KontrahentId;
                WalutaSymbol = zrodlo.WalutaSymbol;
                foreach (SuPozycja pozycja in zrodlo.pozycje.OfType<SuPozycja>())
                {
                    if (rodzaj.Korekta)
                    {
                        pozycje.Add(new SuPozycjaKorekty(this, pozycja, b.NoweId()));
                    }
                    else
                    {
                        pozycje.Add(pozycja.Kopia(this, b.NoweId(), pozycja.Id));
                    }
                }
            }
        }

        public void UstawOznaczenieJpkVat(OznaczenieJpkVatEnum oznaczenie, bool wartosc)
        {
            if (wartosc)
            {
                oznaczeniaJpkVat.Add(oznaczenie);
            }
            else
            {
                oznaczeniaJpkVat.Remove(oznaczenie);
            }
        }

        public void DodajOpis(string opis)
        {
            uwagi = string.IsNullOrEmpty(uwagi) ? opis : uwagi + Environment.NewLine + opis;
        }

        /// <summary>
        /// Stores the document. The first save gives it its identifier and the next number of its
        /// symbol in the year of issue. A document with no positions is refused.
        /// </summary>
        public void Zapisz()
        {
            BazaDanych b = Baza();
            if (pozycje.Count == 0)
            {
                throw new InvalidOperationException("Nie można zapisać dokumentu bez pozycji.");
            }

            lock (b.Blokada)
            {
                if (!id.HasValue)
                {
                    id = b.NoweId();
                    Numer = b.NastepnyNumer(rodzaj.Symbol, DataWystawienia.Year);
                    NumerPelny = rodzaj.Symbol + " " + Numer + "/" + DataWystawienia.Year;
                }
                b.Dokumenty[id.Value] = Kopia(sesja);
            }
        }

        /// <summary>Shows the document's window. Without a display the window is accepted as it is, so an unsaved document is saved.</summary>
        public void Wyswietl(bool modalnie = true)
        {
            if (!id.HasValue)
            {
                Zapisz();
            }
        }

        public void Pokaz() => Wyswietl();

        /// <summary>Removes the saved document from the database; there is no one to ask, so the question flag changes nothing.</summary>
        public void Usun(bool zPytaniem)
        {
            BazaDanych b = Baza();
            lock (b.Blokada)
            {
                if (!id.HasValue || !b.Dokumenty.Remove(id.Value))
                {
                    throw new InvalidOperationException("Dokument nie został zapisany.");
                }
                id = null;
            }
        }

        /// <summary>Marks the saved document as withdrawn.</summary>
        public void Uniewaznij()
        {
            if (!id.HasValue)
            {
                throw new InvalidOperationException("Dokument nie został zapisany.");
            }
            StatusDokumentu = SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWycofany;
            Zapisz();
        }

        /// <summary>
        /// Prints the saved document. There is no printer here: a print registered on the fiscal
        /// printer is recorded on the stored document, any other print leaves no trace.
        /// </summary>
        public void Drukuj(bool zOknem)
        {
            BazaDanych b = Baza();
            if (!id.HasValue)
            {
                throw new InvalidOperationException("Dokument nie został zapisany.");
            }
            if (RejestrujNaUF && DrukarkaFiskalnaId > 0)
            {
                lock (b.Blokada)
                {
                    zafiskalizowany = true;
                    b.Dokumenty[id.Value].zafiskalizowany = true;
                }
            }
        }

        public void DrukujDoPliku(string sciezka, TypPlikuEnum typ)
        {
            WydrukPdf.Zapisz(this, sciezka, null);
        }

        public void DrukujDoPlikuWgWzorca(int idWzorca, string sciezka, TypPlikuEnum typ)
        {
            WydrukPdf.Zapisz(this, sciezka, "wzorzec " + idWzorca);
        }

        /// <summary>Prints by the named template; only the PDF method is available, written to the last argument's path.</summary>
        public void DrukujDokumentHandlowy(string szablon, DrukujDokumentHandlowyParametr parametr, bool podglad, string drukarka, string kopie,
            int liczbaKopii, string uwagiWydruku, WydrukDokumentuHandlowegoMetoda metoda, string sciezka)
        {
            if (metoda != WydrukDokumentuHandlowegoMetoda.gtaWydrukDokumentuHandlowegoMetodaPDF)
            {
                throw new NotSupportedException("Brak drukarki: dostępny jest tylko wydruk do pliku PDF.");
            }
            WydrukPdf.Zapisz(this, sciezka, szablon);
        }

        /// <summary>Closes the open document; what was not saved is left out of the database.</summary>
        public void Zamknij()
        {
        }

        internal SuDokument Kopia(Subiekt nowaSesja)
        {
            SuDokument kopia = (SuDokument)MemberwiseClone();
            kopia.sesja = nowaSesja;
            kopia.oznaczeniaJpkVat = new HashSet<OznaczenieJpkVatEnum>(oznaczeniaJpkVat);
            kopia.PozycjeBrakujace = new SuBraki();
            kopia.Okno = new SuOkno();
            kopia.pozycje = pozycje.Select(p => p is SuPozycja poz ? (object)poz.Kopia(kopia, poz.Id, poz.DoId) : ((SuPozycjaKorekty)p).Kopia(kopia)).ToList();
            return kopia;
        }
    }

    /// <summary>The positions of a document, counted from 1.</summary>
    public class SuPozycje : IEnumerable
    {
        private readonly SuDokument dokument;

        internal SuPozycje(SuDokument dokument)
        {
            this.dokument = dokument;
        }

        public int Liczba => dokument.pozycje.Count;

        /// <summary>A SuPozycja, or a SuPozycjaKorekty on a correction.</summary>
        public dynamic this[int numer] => dokument.pozycje[numer - 1];

        /// <summary>Adds the saved product as a new position, with its unit price and one unit.</summary>
        public SuPozycja Dodaj(object towarId)
        {
            if (dokument.rodzaj.Korekta)
            {
                throw new InvalidOperationException("Pozycje korekty powstają z dokumentu korygowanego.");
            }
            BazaDanych b = dokument.Baza();
            Towar towar = b.Towar(towarId);
            SuPozycja pozycja;
            lock (b.Blokada)
            {
                pozycja = new SuPozycja(dokument, b.NoweId(), towar);
            }
            dokument.pozycje.Add(pozycja);
            return pozycja;
        }

        public IEnumerator GetEnumerator() => dokument.pozycje.ToList().GetEnumerator();
    }

    public class SuPozycja
    {
        private SuDokument dokument;
        private decimal iloscJm;
        private decimal cenaNetto;
        private decimal cenaBrutto;
        private decimal wartoscNetto;
        private decimal wartoscBrutto;

        internal SuPozycja(SuDokument dokument, int id, Towar towar)
        {
            this.dokument = dokument;
            Id = id;
            TowarId = towar.Identyfikator;
            TowarSymbol = towar.Symbol;
            TowarNazwa = Nazwa = towar.Nazwa;
            TowarRodzaj = (int)towar.rodzaj;
            Jm = towar.Jm;
            VatId = towar.SprzedazVatId;
            TwCena cena = towar.Ceny[1];
            cenaNetto = cena.Netto != 0 ? cena.Netto : towar.CenaKartotekowa;
            cenaBrutto = cena.Brutto != 0 ? cena.Brutto : cenaNetto;
            IloscJm = 1;
        }

        public int Id { get; private set; }
        public int Lp => dokument.pozycje.IndexOf(this) + 1;

        /// <summary>The position this one was made from by NaPodstawie; 0 when none.</summary>
        public int DoId { get; private set; }

        /// <summary>DBNull for a position with no product.</summary>
        public dynamic TowarId { get; private set; }
        public string TowarSymbol { get; private set; }
        public string TowarNazwa { get; private set; }
        public int TowarRodzaj { get; private set; }
        public bool UslugaJednorazowa { get; private set; }
        public string UslJednNazwa { get; set; }
        public string Nazwa { get; set; }
        public string Opis { get; set; }
        public string Jm { get; set; }
        public dynamic VatId { get; set; }
        public int Okreslilnosc { get; set; }

        /// <summary>The quantity in the sale unit; the values follow the unit prices.</summary>
        public decimal IloscJm
        {
            get => iloscJm;
            set
            {
                iloscJm = value;
                wartoscNetto = Math.Round(cenaNetto * value, 2);
                wartoscBrutto = Math.Round(cenaBrutto * value, 2);
            }
        }

        /// <summary>The quantity in the base unit; every unit here converts one to one.</summary>
        public decimal Ilosc => iloscJm;

        public decimal WartoscNettoPoRabacie
        {
            get => wartoscNetto;
            set
            {
                wartoscNetto = Math.Round(value, 2);
                if (iloscJm != 0)
                {
                    cenaNetto = wartoscNetto / iloscJm;
                }
            }
        }

        public decimal WartoscBruttoPoRabacie
        {
            get => wartoscBrutto;
            set
            {
                wartoscBrutto = Math.Round(value, 2);
                if (iloscJm != 0)
                {
                    cenaBrutto = wartoscBrutto / iloscJm;
                }
            }
        }

        public decimal CenaBruttoPoRabacie => Math.Round(cenaBrutto, 2);

        public void Usun()
        {
            dokument.pozycje.Remove(this);
        }

        internal SuPozycja Kopia(SuDokument nowyDokument, int noweId, int doId)
        {
            SuPozycja kopia = (SuPozycja)MemberwiseClone();
            kopia.dokument = nowyDokument;
            kopia.Id = noweId;
            kopia.DoId = doId;
            return kopia;
        }
    }

    /// <summary>A position of a correction: the corrected position's quantity and the quantity after correction.</summary>
    public class SuPozycjaKorekty
    {
        private SuDokument dokument;

        internal SuPozycjaKorekty(SuDokument dokument, SuPozycja korygowana, int id)
        {
            this.dokument = dokument;
            Id = id;
            DoId = korygowana.Id;
            TowarSymbol = korygowana.TowarSymbol;
            TowarRodzaj = korygowana.TowarRodzaj;
            UslJednNazwa = korygowana.UslJednNazwa;
            IloscJm = korygowana.IloscJm;
            Ilosc = korygowana.Ilosc;
            IloscJmPoKorekcie = korygowana.IloscJm;
        }

        public int Id { get; private set; }
        public int Lp => dokument.pozycje.IndexOf(this) + 1;
        public int DoId { get; private set; }
        public string TowarSymbol { get; private set; }
        public int TowarRodzaj { get; private set; }
        public string UslJednNazwa { get; private set; }
        internal decimal IloscJm { get; private set; }
        public decimal Ilosc { get; private set; }
        public decimal IloscJmPoKorekcie { get; set; }

        internal SuPozycjaKorekty Kopia(SuDokument nowyDokument)
        {
            SuPozycjaKorekty kopia = (SuPozycjaKorekty)MemberwiseClone();
            kopia.dokument = nowyDokument;
            return kopia;
        }
    }

    /// <summary>The positions short of stock. The stand-in keeps no stock, so none are ever short.</summary>
    public class SuBraki : IEnumerable
    {
        private readonly List<SuBrak> braki = new List<SuBrak>();

        public bool PomijanieRezerwacji { get; set; }
        public int Liczba => braki.Count;

        public IEnumerator GetEnumerator() => braki.GetEnumerator();
    }

    public class SuBrak
    {
        public string kod_towaru { get; internal set; }
    }

    public class SuOkno
    {
        public bool Widoczne { get; set; }
    }
}
