// Stand-in for the ERP SDK's assembly orders (InsERT.Moria.Dokumenty): a kit is assembled from its components in a warehouse.
namespace InsERT.Moria.Dokumenty
{
    using System;
    using InsERT.Moria.Dokumenty.Logistyka;
    using InsERT.Moria.ModelDanych;
    using InsERT.Moria.Sfera;
    using InsERT.Mox.ObiektyBiznesowe;

    public interface IZlecenieProdukcyjneMontowania : IObiektBiznesowy<DokumentZPM>
    {
        /// <summary>Makes the kit position; its quantity is 1 until the caller sets it.</summary>
        void Montuj(Asortyment komplet);
    }

    public interface IZleceniaProdukcyjneMontowaniaDane : IDane<DokumentZPM>
    {
    }

    public interface IZleceniaProdukcyjneMontowania : IObiektyBiznesoweDokumentow<IZlecenieProdukcyjneMontowania, DokumentZPM, IZleceniaProdukcyjneMontowaniaDane>
    {
    }

    internal sealed class ZlecenieProdukcyjneMontowaniaWBazie : ObiektDokumentu<DokumentZPM>, IZlecenieProdukcyjneMontowania
    {
        internal ZlecenieProdukcyjneMontowaniaWBazie(BazaDanych baza, DokumentZPM dane)
            : base(baza, dane)
        {
        }

        public void Montuj(Asortyment komplet)
        {
            if (komplet == null)
                throw new ArgumentNullException(nameof(komplet), "Nie wskazano kompletu do zmontowania.");
            Dane.PozycjaKomplet = new PozycjaDokumentu
            {
                LP = 1,
                AsortymentAktualny = komplet,
                AsortymentWybrany = AsortymentHistoria.Z(komplet),
                RodzajAsortymentu = komplet.Rodzaj,
                JednostkaMiaryAs = komplet.PodstawowaJednostkaMiaryAsortymentu,
                Ilosc = 1m
            };
        }

        /// <summary>The component positions are made for the kit quantity when the order is saved.</summary>
        public override bool Zapisz()
        {
            var komplet = Dane.PozycjaKomplet;
            if (komplet == null)
            {
                Bledy.Clear();
                Bledy.Add("Zlecenie nie ma kompletu do zmontowania.");
                return false;
            }
            Dane.Pozycje.Clear();
            foreach (var skladnik in komplet.AsortymentAktualny.SkladnikiKompletu)
                Pozycje.Dodaj(skladnik.Skladnik, skladnik.Ilosc * komplet.Ilosc, skladnik.JednostkaMiaryAsortymentu ?? skladnik.Skladnik.PodstawowaJednostkaMiaryAsortymentu);
            Baza.Zapisz(komplet);
            return base.Zapisz();
        }
    }

    internal sealed class ZleceniaProdukcyjneMontowaniaWBazie : ObiektyDokumentow<IZlecenieProdukcyjneMontowania, DokumentZPM, IZleceniaProdukcyjneMontowaniaDane>, IZleceniaProdukcyjneMontowania
    {
        internal ZleceniaProdukcyjneMontowaniaWBazie(BazaDanych baza)
            : base(baza, new ZbiorZlecen(baza), d => new ZlecenieProdukcyjneMontowaniaWBazie(baza, d))
        {
        }

        private sealed class ZbiorZlecen : Zbior<DokumentZPM>, IZleceniaProdukcyjneMontowaniaDane
        {
            internal ZbiorZlecen(BazaDanych baza)
                : base(baza)
            {
            }
        }
    }
}
