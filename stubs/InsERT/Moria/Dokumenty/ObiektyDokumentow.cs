// Stand-in for the ERP SDK's document services (InsERT.Moria.Dokumenty.Logistyka): documents are numbered, linked and stored in the in-memory database.
namespace InsERT.Moria.Dokumenty.Logistyka
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using InsERT.Moria.BibliotekaZalacznikow;
    using InsERT.Moria.Dokumenty;
    using InsERT.Moria.Kasa;
    using InsERT.Moria.KSeF.Delegaty.Dzialalnosc.Handlowa;
    using InsERT.Moria.ModelDanych;
    using InsERT.Moria.Sfera;
    using InsERT.Mox.ObiektyBiznesowe;

    /// <summary>A document being edited.</summary>
    internal class ObiektDokumentu<T> : ObiektBiznesowy<T>, IDokumentZPozycjami where T : Dokument
    {
        private bool numerZarezerwowany;

        internal ObiektDokumentu(BazaDanych baza, T dane)
            : base(baza, dane)
        {
            dane.Baza = baza;
            Pozycje = new PozycjeDokumentu(baza, dane);
            Platnosci = new PlatnosciNaDokumencie(baza, dane);
        }

        public Dokument Dokument => Dane;

        public IPozycjeDokumentu Pozycje { get; }

        public IPlatnosciNaDokumencie Platnosci { get; }

        /// <summary>The stand-in keeps no stock levels, so no document is ever short of goods.</summary>
        public IBraki Braki { get; } = new BrakiDokumentu();

        public string PodajPodgladNumeru()
        {
            if (Dane.Id == 0)
                Baza.Numeruj(Dane, false);
            return Dane.NumerWewnetrzny.PelnaSygnatura;
        }

        public void Przelicz()
        {
            foreach (var platnosc in Dane.PlatnosciDokumentow.Where(p => p.Procent == 100m))
                platnosc.KwotaDokumentu = platnosc.KwotaPlatnosci = Dane.KwotaDoZaplaty;
        }

        public string SzczegolyBledowZPowodemNieudanejOperacji() => A();

        public void ZarezerwujNumer(int numer)
        {
            Dane.NumerWewnetrzny.Numer = numer;
            numerZarezerwowany = true;
        }

        public string SprawdzOstrzezeniaRezerwacji() =>
            numerZarezerwowany && Baza.NumerZajety(Dane, Dane.NumerWewnetrzny.Numer)
                ? $"Numer {Dane.NumerWewnetrzny.Numer} jest już zajęty przez inny dokument {Dane.Symbol}."
                : null;

        /// <summary>
        /// A new document gets its number (the reserved one, or the next free one); the document
        /// is approved, linked to the documents it was made from, and orders among those count as
        /// fulfilled by it.
        /// </summary>
        public override bool Zapisz()
        {
            Bledy.Clear();
            if (Dane.Id == 0)
            {
                if (numerZarezerwowany && Baza.NumerZajety(Dane, Dane.NumerWewnetrzny.Numer))
                {
                    Bledy.Add(SprawdzOstrzezeniaRezerwacji());
                    return false;
                }
                if (!numerZarezerwowany)
                    Dane.NumerWewnetrzny.Numer = 0;
                Baza.Numeruj(Dane, true);
            }
            Dane.Stan = StanDokumentu.Zatwierdzony;
            foreach (var pozycja in Dane.Pozycje)
                Baza.Zapisz(pozycja);
            Baza.Zapisz(Dane);
            foreach (var zrodlo in Dane.Zrodla)
            {
                Dane.Powiaz(zrodlo);
                if (zrodlo is DokumentZK zamowienie)
                {
                    var numery = zamowienie.StanRealizacjiZamowienia.NumeryDokumentowRealizujacych;
                    zamowienie.StanRealizacjiZamowienia.NumeryDokumentowRealizujacych = string.IsNullOrEmpty(numery)
                        ? Dane.NumerWewnetrzny.PelnaSygnatura
                        : numery + ", " + Dane.NumerWewnetrzny.PelnaSygnatura;
                }
            }
            Dane.Zrodla.Clear();
            return true;
        }

        /// <summary>The business object of the right kind for a stored document.</summary>
        internal static IObiektBiznesowy Dla(BazaDanych baza, Dokument dokument)
        {
            switch (dokument)
            {
                case DokumentZK zamowienie: return new ZamowienieOdKlientaWBazie(baza, zamowienie);
                case DokumentDS sprzedaz: return new DokumentSprzedazyWBazie(baza, sprzedaz);
                case DokumentWZ wydanie: return new WydanieZewnetrzneWBazie(baza, wydanie);
                case DokumentKDS korekta: return new KorektaDokumentuSprzedazyWBazie(baza, korekta);
                case DokumentZPM zlecenie: return new ZlecenieProdukcyjneMontowaniaWBazie(baza, zlecenie);
                default: return new ObiektDokumentu<Dokument>(baza, dokument);
            }
        }
    }

    internal sealed class ZamowienieOdKlientaWBazie : ObiektDokumentu<DokumentZK>, IZamowienieOdKlienta
    {
        internal ZamowienieOdKlientaWBazie(BazaDanych baza, DokumentZK dane)
            : base(baza, dane)
        {
        }
    }

    internal sealed class DokumentSprzedazyWBazie : ObiektDokumentu<DokumentDS>, IDokumentSprzedazy
    {
        internal DokumentSprzedazyWBazie(BazaDanych baza, DokumentDS dane)
            : base(baza, dane)
        {
            ObslugaKSeF = new ObslugaKSeFDokumentu(dane);
        }

        public IObslugaKSeF ObslugaKSeF { get; }

        /// <summary>
        /// Takes the counterparty, warehouse and currency from the pattern, then the positions of
        /// every source (merging equal goods at an equal price when grouping is standard), and
        /// their immediate payments, notes and attachments as the parameters say.
        /// </summary>
        public void WypelnijNaPodstawieDS(DokumentDS[] zrodla, DokumentDS wzorzec, ParametryGrupowaniaDS parametry)
        {
            if (wzorzec != null)
            {
                Dane.Podmiot = wzorzec.Podmiot;
                Dane.Magazyn = wzorzec.Magazyn;
                Dane.Waluta = wzorzec.Waluta;
                Dane.TransakcjaHandlowa = wzorzec.TransakcjaHandlowa;
            }
            foreach (var zrodlo in zrodla)
            {
                foreach (var pozycja in zrodlo.Pozycje)
                {
                    var taSama = parametry?.MetodaGrupowaniaPozycji == MetodaGrupowaniaPozycji.Standardowa
                        ? Dane.Pozycje.FirstOrDefault(p => p.AsortymentAktualny != null && p.AsortymentAktualny == pozycja.AsortymentAktualny && p.Cena.BruttoPoRabacie == pozycja.Cena.BruttoPoRabacie)
                        : null;
                    if (taSama == null)
                    {
                        Dane.Pozycje.Add(pozycja.Kopia(Dane.Pozycje.Count + 1));
                    }
                    else
                    {
                        taSama.Ilosc += pozycja.Ilosc;
                        taSama.PrzeliczWartosc();
                    }
                }
                if (parametry?.PrzeniesNatychmiastowe == PrzenoszeniePlatnosciNatychmiastowych.Przenos)
                {
                    foreach (var platnosc in zrodlo.PlatnosciDokumentow.Where(p => p.RodzajPlatnosci == PlatnosciNaDokumencie.Natychmiastowa))
                        Dane.PlatnosciDokumentow.Add(platnosc.Kopia(Dane));
                }
                if (parametry?.MetodaPrzenoszeniaUwag == MetodaPrzenoszeniaUwag.Standardowa && !string.IsNullOrEmpty(zrodlo.Uwagi))
                    Dane.Uwagi = string.IsNullOrEmpty(Dane.Uwagi) ? zrodlo.Uwagi : Dane.Uwagi + Environment.NewLine + zrodlo.Uwagi;
                if (parametry?.MetodaPrzenoszeniaZalacznikow == MetodaPrzenoszeniaZalacznikow.Standardowa)
                {
                    foreach (var zalacznik in Baza.Wszystkie<ZalacznikWBibliotece>().Where(z => z.Dokumenty.Contains(zrodlo)))
                        zalacznik.Dokumenty.Add(Dane);
                }
                Dane.Zrodla.Add(zrodlo);
            }
        }
    }

    internal sealed class WydanieZewnetrzneWBazie : ObiektDokumentu<DokumentWZ>, IWydanieZewnetrzne
    {
        internal WydanieZewnetrzneWBazie(BazaDanych baza, DokumentWZ dane)
            : base(baza, dane)
        {
        }

        public void WypelnijNaPodstawieZK(IEnumerable<PozycjaDokumentu> pozycje, DokumentZK zamowienie)
        {
            Dane.Podmiot = zamowienie.Podmiot;
            foreach (var pozycja in pozycje)
                Dane.Pozycje.Add(pozycja.Kopia(Dane.Pozycje.Count + 1));
            Dane.Zrodla.Add(zamowienie);
        }
    }

    internal sealed class KorektaDokumentuSprzedazyWBazie : ObiektDokumentu<DokumentKDS>, IKorektaDokumentuSprzedazy
    {
        private DaneDokumentuKorygowanego daneKorygowanego;

        internal KorektaDokumentuSprzedazyWBazie(BazaDanych baza, DokumentKDS dane)
            : base(baza, dane)
        {
        }

        /// <summary>A copy of the corrected document as it stood when the correction was begun.</summary>
        public DaneDokumentuKorygowanego DaneKorygowanego
        {
            get
            {
                if (daneKorygowanego == null || daneKorygowanego.Zrodlo != Dane.DokumentKorygowany)
                {
                    daneKorygowanego = new DaneDokumentuKorygowanego
                    {
                        DataKorygowanego = DateTime.Now,
                        Dokument = (DokumentDS)Dane.DokumentKorygowany?.Kopia(),
                        Zrodlo = Dane.DokumentKorygowany
                    };
                }
                return daneKorygowanego;
            }
        }

        public override bool Zapisz()
        {
            if (Dane.Id == 0 && Dane.DokumentKorygowany != null)
                Dane.Zrodla.Add(Dane.DokumentKorygowany);
            return base.Zapisz();
        }
    }

    /// <summary>No stock shortages.</summary>
    internal sealed class BrakiDokumentu : IBraki
    {
        public bool PosiadaBraki => false;

        public IEnumerable<IBrakujacaPozycja> Lista => Enumerable.Empty<IBrakujacaPozycja>();
    }

    internal sealed class PozycjeDokumentu : IPozycjeDokumentu
    {
        private readonly BazaDanych baza;
        private readonly Dokument dokument;

        internal PozycjeDokumentu(BazaDanych baza, Dokument dokument)
        {
            this.baza = baza;
            this.dokument = dokument;
        }

        public PozycjaDokumentu Dodaj(Asortyment asortyment, decimal ilosc, JednostkaMiaryAsortymentu jednostka)
        {
            var pozycja = Dodaj(new PozycjaDokumentu
            {
                AsortymentAktualny = asortyment,
                AsortymentWybrany = AsortymentHistoria.Z(asortyment),
                RodzajAsortymentu = asortyment.Rodzaj,
                JednostkaMiaryAs = jednostka ?? asortyment.JednostkaSprzedazy,
                Ilosc = ilosc,
                StawkaVat = asortyment.StawkaVatSprzedaz
            });
            var cena = asortyment.PozycjeCennika.FirstOrDefault(c => c.Cennik?.Bazowy == true);
            if (cena != null)
            {
                pozycja.Cena.NettoPrzedRabatem = pozycja.Cena.NettoPoRabacie = cena.CenaNetto;
                pozycja.Cena.BruttoPrzedRabatem = pozycja.Cena.BruttoPoRabacie = cena.CenaBrutto;
            }
            return pozycja;
        }

        public PozycjaDokumentu Dodaj(AsortymentHistoria asortyment, decimal ilosc) => Dodaj(new PozycjaDokumentu
        {
            AsortymentWybrany = asortyment,
            RodzajAsortymentu = Rodzaj(RodzajAsortymentu.TypUsluga),
            JednostkaMiaryAs = new JednostkaMiaryAsortymentu { JednostkaMiary = asortyment.JednostkaMiary },
            Ilosc = ilosc,
            Opis = asortyment.Opis
        });

        public PozycjaDokumentu Dodaj(Asortyment asortyment, string nazwa, decimal ilosc, JednostkaMiary jednostka, int typ, string opis)
        {
            if (asortyment != null)
            {
                var pozycja = Dodaj(asortyment, ilosc, null);
                pozycja.AsortymentWybrany.Nazwa = nazwa;
                pozycja.Opis = opis;
                return pozycja;
            }
            return Dodaj(new PozycjaDokumentu
            {
                AsortymentWybrany = new AsortymentHistoria { Nazwa = nazwa, Typ = (byte)typ, JednostkaMiary = jednostka },
                RodzajAsortymentu = Rodzaj((byte)typ) ?? Rodzaj(RodzajAsortymentu.TypUsluga),
                JednostkaMiaryAs = new JednostkaMiaryAsortymentu { JednostkaMiary = jednostka },
                Ilosc = ilosc,
                Opis = opis
            });
        }

        public PozycjaDokumentu Dodaj(PozycjaDokumentu korygowana, decimal ilosc)
        {
            var pozycja = korygowana.Kopia(0);
            pozycja.Ilosc = ilosc;
            pozycja.PrzeliczWartosc();
            pozycja.OpcjeAsortymentu = korygowana;
            return Dodaj(pozycja);
        }

        private PozycjaDokumentu Dodaj(PozycjaDokumentu pozycja)
        {
            pozycja.LP = dokument.Pozycje.Count + 1;
            dokument.Pozycje.Add(pozycja);
            return pozycja;
        }

        private RodzajAsortymentu Rodzaj(byte typ) => baza.Wszystkie<RodzajAsortymentu>().FirstOrDefault(r => r.Typ == typ);
    }

    internal sealed class ZamowieniaOdKlientowWBazie : ObiektyDokumentow<IZamowienieOdKlienta, DokumentZK, IZamowieniaOdKlientowDane>, IZamowieniaOdKlientow
    {
        internal ZamowieniaOdKlientowWBazie(BazaDanych baza)
            : base(baza, new ZbiorZamowien(baza), d => new ZamowienieOdKlientaWBazie(baza, d))
        {
        }

        public IZamowienieOdKlienta Znajdz(Expression<Func<DokumentZK, bool>> warunek) => Znajdz(Dane.Pierwszy(warunek));

        private sealed class ZbiorZamowien : Zbior<DokumentZK>, IZamowieniaOdKlientowDane
        {
            internal ZbiorZamowien(BazaDanych baza)
                : base(baza)
            {
            }
        }
    }

    internal sealed class DokumentySprzedazyWBazie : ObiektyDokumentow<IDokumentSprzedazy, DokumentDS, IDane<DokumentDS>>, IDokumentySprzedazy
    {
        internal DokumentySprzedazyWBazie(BazaDanych baza)
            : base(baza, new Zbior<DokumentDS>(baza), d => new DokumentSprzedazyWBazie(baza, d))
        {
        }
    }

    internal sealed class WydaniaZewnetrzneWBazie : ObiektyDokumentow<IWydanieZewnetrzne, DokumentWZ, IDane<DokumentWZ>>, IWydaniaZewnetrzne
    {
        internal WydaniaZewnetrzneWBazie(BazaDanych baza)
            : base(baza, new Zbior<DokumentWZ>(baza), d => new WydanieZewnetrzneWBazie(baza, d))
        {
        }
    }

    internal sealed class KorektyDokumentowSprzedazyWBazie : ObiektyDokumentow<IKorektaDokumentuSprzedazy, DokumentKDS, IKorektyDokumentowSprzedazyDane>, IKorektyDokumentowSprzedazy
    {
        internal KorektyDokumentowSprzedazyWBazie(BazaDanych baza)
            : base(baza, new ZbiorKorekt(baza), d => new KorektaDokumentuSprzedazyWBazie(baza, d))
        {
        }

        private sealed class ZbiorKorekt : Zbior<DokumentKDS>, IKorektyDokumentowSprzedazyDane
        {
            internal ZbiorKorekt(BazaDanych baza)
                : base(baza)
            {
            }
        }
    }

    internal sealed class DokumentyWBazie : Obiekty<IObiektBiznesowy, Dokument, IDane<Dokument>>, IDokumenty
    {
        internal DokumentyWBazie(BazaDanych baza)
            : base(baza, new Zbior<Dokument>(baza), d => ObiektDokumentu<Dokument>.Dla(baza, d))
        {
        }
    }

    internal sealed class KonfiguracjeWBazie : IKonfiguracje
    {
        internal KonfiguracjeWBazie(BazaDanych baza)
        {
            DaneDomyslne = baza.Konfiguracje;
        }

        public KonfiguracjeDaneDomyslne DaneDomyslne { get; }
    }

    internal sealed class StatusyDokumentowWBazie : IStatusyDokumentow
    {
        internal StatusyDokumentowWBazie(BazaDanych baza)
        {
            DaneDomyslne = baza.StatusyDokumentow;
        }

        public IStatusyDokumentowDaneDomyslne DaneDomyslne { get; }
    }

    internal sealed class KategoriaDokumentuWBazie : ObiektBiznesowy<KategoriaDokumentu>, IKategoriaDokumentu
    {
        internal KategoriaDokumentuWBazie(BazaDanych baza, KategoriaDokumentu dane)
            : base(baza, dane)
        {
        }

        public string BladOperacji() => A();

        /// <summary>The category is also listed on each configuration it allows.</summary>
        public override bool Zapisz()
        {
            base.Zapisz();
            foreach (var konfiguracja in Dane.Konfiguracje.Where(k => !k.KategorieDokumentu.Contains(Dane)))
                konfiguracja.KategorieDokumentu.Add(Dane);
            return true;
        }
    }

    internal sealed class KategorieDokumentowWBazie : Obiekty<IKategoriaDokumentu, KategoriaDokumentu, IDane<KategoriaDokumentu>>, IKategorieDokumentow
    {
        internal KategorieDokumentowWBazie(BazaDanych baza)
            : base(baza, new Zbior<KategoriaDokumentu>(baza), k => new KategoriaDokumentuWBazie(baza, k))
        {
        }

        public IKategoriaDokumentu Utworz() => Znajdz(new KategoriaDokumentu());
    }

    internal sealed class SposobyDostawWBazie : Slownik<SposobDostawy>, ISposobyDostaw
    {
        internal SposobyDostawWBazie(BazaDanych baza)
            : base(baza)
        {
        }

        public SposobyDostawDaneDomyslne DaneDomyslne => Baza.SposobyDostaw;

        public IObiektBiznesowy<SposobDostawy> Utworz() => new ObiektBiznesowy<SposobDostawy>(Baza, new SposobDostawy());
    }

    /// <summary>
    /// The document windows. The stand-in has no user interface: a window closes at once, as if
    /// the operator had left without saving.
    /// </summary>
    internal sealed class OknoDokumentu : IZamowienieOdKlientaOkno, IDokumentSprzedazyOkno, IWydanieZewnetrzneOkno, IKorektaDokumentuSprzedazyOkno
    {
        public void Wyswietl(IZamowienieOdKlienta dokument)
        {
        }

        public void Wyswietl(IDokumentSprzedazy dokument)
        {
        }

        public void Wyswietl(IWydanieZewnetrzne dokument)
        {
        }

        public void Wyswietl(IKorektaDokumentuSprzedazy dokument)
        {
        }
    }
}
