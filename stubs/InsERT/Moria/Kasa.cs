// Stand-in for the ERP SDK's payments (InsERT.Moria.Kasa): forms of payment and the payments of a document.
namespace InsERT.Moria.Kasa
{
    using System.Collections.Generic;
    using System.Linq;
    using InsERT.Moria.ModelDanych;
    using InsERT.Moria.Sfera;
    using InsERT.Mox.ObiektyBiznesowe;

    public interface IFormyPlatnosci : IObiektyBiznesowe<FormaPlatnosci, IDane<FormaPlatnosci>>
    {
    }

    /// <summary>The payments of one document.</summary>
    public interface IPlatnosciNaDokumencie
    {
        /// <summary>An immediate payment of the given amount, or of the document's amount.</summary>
        PlatnoscDokumentu DodajPlatnoscNatychmiastowa(FormaPlatnosci forma, decimal? kwota = null);

        /// <summary>Deferred payments of the amount, split by the form's payment schedule.</summary>
        IEnumerable<PlatnoscDokumentu> DodajPlatnoscOdroczona(FormaPlatnosci forma, decimal? kwota = null);

        /// <summary>An immediate payment of the document's amount in the first immediate form.</summary>
        PlatnoscDokumentu DodajDomyslnaPlatnoscNatychmiastowaNaKwoteDokumentu();

        /// <summary>Makes the payment cover the whole document.</summary>
        void Ustaw100Procent(PlatnoscDokumentu platnosc);

        void Usun(PlatnoscDokumentu platnosc);
    }

    internal sealed class FormyPlatnosciWBazie : Slownik<FormaPlatnosci>, IFormyPlatnosci
    {
        internal FormyPlatnosciWBazie(BazaDanych baza)
            : base(baza)
        {
        }
    }

    internal sealed class PlatnosciNaDokumencie : IPlatnosciNaDokumencie
    {
        internal const int Natychmiastowa = 1, Odroczona = 2;

        private readonly BazaDanych baza;
        private readonly Dokument dokument;

        internal PlatnosciNaDokumencie(BazaDanych baza, Dokument dokument)
        {
            this.baza = baza;
            this.dokument = dokument;
        }

        public PlatnoscDokumentu DodajPlatnoscNatychmiastowa(FormaPlatnosci forma, decimal? kwota = null)
        {
            var calosc = dokument.KwotaDoZaplaty;
            var procent = kwota == null || calosc == 0m ? 100m : decimal.Round(kwota.Value * 100m / calosc, 2);
            var platnosc = Nowa(forma, Natychmiastowa, kwota ?? calosc, procent);
            dokument.PlatnosciDokumentow.Add(platnosc);
            return platnosc;
        }

        public IEnumerable<PlatnoscDokumentu> DodajPlatnoscOdroczona(FormaPlatnosci forma, decimal? kwota = null)
        {
            var calosc = kwota ?? dokument.KwotaDoZaplaty;
            var raty = forma.HarmonogramSplat.Any() ? forma.HarmonogramSplat.ToList() : new List<PozycjaHarmonogramuSplat> { new PozycjaHarmonogramuSplat { Procent = 100m } };
            var platnosci = new List<PlatnoscDokumentu>();
            foreach (var rata in raty)
            {
                var platnosc = Nowa(forma, Odroczona, decimal.Round(calosc * rata.Procent / 100m, 2), rata.Procent);
                platnosc.TerminDni = rata.LiczbaDni;
                platnosc.Data = platnosc.Data.AddDays(rata.LiczbaDni ?? 0);
                dokument.PlatnosciDokumentow.Add(platnosc);
                platnosci.Add(platnosc);
            }
            return platnosci;
        }

        public PlatnoscDokumentu DodajDomyslnaPlatnoscNatychmiastowaNaKwoteDokumentu() =>
            DodajPlatnoscNatychmiastowa(baza.Wszystkie<FormaPlatnosci>().First(f => !f.TypPlatnosci.Odroczony));

        public void Ustaw100Procent(PlatnoscDokumentu platnosc)
        {
            platnosc.Procent = 100m;
            platnosc.KwotaDokumentu = platnosc.KwotaPlatnosci = dokument.KwotaDoZaplaty;
        }

        public void Usun(PlatnoscDokumentu platnosc) => dokument.PlatnosciDokumentow.Remove(platnosc);

        private PlatnoscDokumentu Nowa(FormaPlatnosci forma, int rodzaj, decimal kwota, decimal procent) =>
            new PlatnoscDokumentu(dokument, forma, rodzaj) { KwotaDokumentu = kwota, KwotaPlatnosci = kwota, Procent = procent };
    }
}
