// Stand-in for the ERP SDK's document positions and payments (InsERT.Moria.ModelDanych).
namespace InsERT.Moria.ModelDanych
{
    using System;
    using System.Collections.Generic;
    using InsERT.Mox.DataAccess.EntityFramework;

    public class PozycjaDokumentu : EntityDataObjectBase
    {
        public PozycjaDokumentu()
        {
            // Setting a unit price fills the position's value (price times quantity, to the grosz),
            // and setting a value fills the unit price.
            Cena = new KwotyPozycji((kwota, wartosc) => Wartosc.Ustaw(kwota, Math.Round(wartosc * Ilosc, 2), false));
            Wartosc = new KwotyPozycji((kwota, wartosc) => Cena.Ustaw(kwota, Ilosc == 0m ? wartosc : Math.Round(wartosc / Ilosc, 2), false));
        }

        public int Id { get; internal set; }

        public int LP { get; set; }

        /// <summary>The goods or service as chosen for the position.</summary>
        public AsortymentHistoria AsortymentWybrany { get; set; }

        /// <summary>The stored goods the position refers to; null for one-off services and free text.</summary>
        public Asortyment AsortymentAktualny { get; set; }

        public RodzajAsortymentu RodzajAsortymentu { get; set; }

        public JednostkaMiaryAsortymentu JednostkaMiaryAs { get; set; }

        public decimal Ilosc { get; set; }

        public decimal IloscWJednostceBazowej => Ilosc * (JednostkaMiaryAs?.Przelicznik ?? 1m);

        public string Opis { get; set; }

        public StawkaVat StawkaVat { get; set; }

        public KwotyPozycji Cena { get; }

        public KwotyPozycji Wartosc { get; }

        public Dictionary<string, string> CechyPozycji { get; } = new Dictionary<string, string>();

        /// <summary>On a correction: the position of the corrected document.</summary>
        public PozycjaDokumentu OpcjeAsortymentu { get; set; }

        /// <summary>Sets the values from the unit prices and the quantity.</summary>
        internal void PrzeliczWartosc()
        {
            foreach (KwotyPozycji.Kwota kwota in Enum.GetValues(typeof(KwotyPozycji.Kwota)))
                Wartosc.Ustaw(kwota, Math.Round(Cena.Podaj(kwota) * Ilosc, 2), false);
        }

        internal PozycjaDokumentu Kopia(int lp)
        {
            var kopia = new PozycjaDokumentu
            {
                LP = lp,
                AsortymentWybrany = AsortymentWybrany,
                AsortymentAktualny = AsortymentAktualny,
                RodzajAsortymentu = RodzajAsortymentu,
                JednostkaMiaryAs = JednostkaMiaryAs,
                Ilosc = Ilosc,
                Opis = Opis,
                StawkaVat = StawkaVat
            };
            foreach (KwotyPozycji.Kwota kwota in Enum.GetValues(typeof(KwotyPozycji.Kwota)))
            {
                kopia.Cena.Ustaw(kwota, Cena.Podaj(kwota), false);
                kopia.Wartosc.Ustaw(kwota, Wartosc.Podaj(kwota), false);
            }
            kopia.Cena.RodzajRabatu = Cena.RodzajRabatu;
            kopia.Cena.RabatWartosc = Cena.RabatWartosc;
            return kopia;
        }
    }

    /// <summary>The unit prices or the values of a position, before and after discount.</summary>
    public class KwotyPozycji
    {
        internal enum Kwota { BruttoPrzedRabatem, BruttoPoRabacie, NettoPrzedRabatem, NettoPoRabacie }

        private readonly decimal[] kwoty = new decimal[4];
        private readonly Action<Kwota, decimal> poZmianie;

        internal KwotyPozycji(Action<Kwota, decimal> poZmianie)
        {
            this.poZmianie = poZmianie;
        }

        public decimal BruttoPrzedRabatem { get => Podaj(Kwota.BruttoPrzedRabatem); set => Ustaw(Kwota.BruttoPrzedRabatem, value, true); }

        public decimal BruttoPoRabacie { get => Podaj(Kwota.BruttoPoRabacie); set => Ustaw(Kwota.BruttoPoRabacie, value, true); }

        public decimal NettoPrzedRabatem { get => Podaj(Kwota.NettoPrzedRabatem); set => Ustaw(Kwota.NettoPrzedRabatem, value, true); }

        public decimal NettoPoRabacie { get => Podaj(Kwota.NettoPoRabacie); set => Ustaw(Kwota.NettoPoRabacie, value, true); }

        public decimal RabatWartosc { get; set; }

        public int RodzajRabatu { get; set; }

        internal decimal Podaj(Kwota kwota) => kwoty[(int)kwota];

        internal void Ustaw(Kwota kwota, decimal wartosc, bool przenies)
        {
            kwoty[(int)kwota] = wartosc;
            if (przenies)
                poZmianie(kwota, wartosc);
        }
    }

    /// <summary>The kinds of discount on a position.</summary>
    public static class RodzajRabatu
    {
        public const int WartoscRabatu = 1;
    }

    public class PlatnoscDokumentu : EntityDataObjectBase
    {
        internal PlatnoscDokumentu(Dokument dokument, FormaPlatnosci forma, int rodzaj)
        {
            Dokument = dokument;
            FormaPlatnosci = forma;
            RodzajPlatnosci = rodzaj;
            Data = dokument.DataWprowadzenia.Date;
            KursWalutyDokumentu = new KursWaluty(dokument.Waluta == null || dokument.Waluta.Symbol == ModelDanych.Waluta.Krajowa ? 1m : 0m);
        }

        public DateTime Data { get; set; }

        public FormaPlatnosci FormaPlatnosci { get; set; }

        /// <summary>1 for an immediate payment, 2 for a deferred one.</summary>
        public int RodzajPlatnosci { get; set; }

        public string IdentyfikatorPlatnosci { get; set; }

        public KursWaluty KursWalutyDokumentu { get; set; }

        public decimal KwotaDokumentu { get; set; }

        public decimal KwotaPlatnosci { get; set; }

        public decimal Procent { get; set; }

        public int? TerminDni { get; set; }

        public Waluta Waluta() => Dokument.Waluta;

        internal Dokument Dokument { get; }

        internal PlatnoscDokumentu Kopia(Dokument dokument) => new PlatnoscDokumentu(dokument, FormaPlatnosci, RodzajPlatnosci)
        {
            KwotaDokumentu = KwotaDokumentu,
            KwotaPlatnosci = KwotaPlatnosci,
            Procent = Procent,
            TerminDni = TerminDni,
            IdentyfikatorPlatnosci = IdentyfikatorPlatnosci
        };
    }

    public class KursWaluty
    {
        private decimal kurs;

        internal KursWaluty(decimal kurs)
        {
            this.kurs = kurs;
        }

        public TabelaKursowWalutPozycja TabelaKursowWalutPozycja
        {
            get => tabela;
            set
            {
                tabela = value;
                kurs = value?.Kurs ?? kurs;
            }
        }

        private TabelaKursowWalutPozycja tabela;

        /// <summary>The rate for one unit of the currency; 0 when no rate is known.</summary>
        public decimal ZnormalizujKurs() => kurs;
    }

    public class TabelaKursowWalutPozycja
    {
        public Waluta WalutaPrzeliczana { get; set; }

        internal decimal Kurs { get; set; }
    }

    public class FormaPlatnosci : EntityDataObjectBase
    {
        public int Id { get; internal set; }

        public TypKonfiguracjiPlatnosci TypPlatnosci { get; set; } = new TypKonfiguracjiPlatnosci();

        public ICollection<PozycjaHarmonogramuSplat> HarmonogramSplat { get; } = new List<PozycjaHarmonogramuSplat>();

        internal string Nazwa { get; set; }
    }

    public class TypKonfiguracjiPlatnosci
    {
        public bool Odroczony { get; set; }
    }

    public class PozycjaHarmonogramuSplat
    {
        public decimal Procent { get; set; }

        public int? LiczbaDni { get; set; }
    }
}
