// Stand-in for the ERP SDK's pluggable functions (InsERT.Moria.Rozszerzanie): spreading a document discount over its positions.
namespace InsERT.Moria.Rozszerzanie
{
    using System;
    using System.Linq;
    using InsERT.Moria.Dokumenty.Logistyka;
    using InsERT.Moria.ModelDanych;
    using InsERT.Mox.BusinessObjects;

    public interface IFabrykaFunkcjiRozdzielajacychRabatNaPozycje
    {
        /// <summary>The function with the given id; null when there is none.</summary>
        IFunkcjaRozdzielajacaRabatNaPozycje Znajdz(Guid id);
    }

    public interface IFunkcjaRozdzielajacaRabatNaPozycje
    {
        /// <summary>The gross discount that brings the document down to the given gross amount.</summary>
        decimal WyliczRabatBrutto(Dokument dokument, decimal kwotaBrutto);

        void RozdzielRabatNaPozycje(IBusinessObject dokument, decimal rabatBrutto);
    }

    internal sealed class FabrykaFunkcjiRozdzielajacychRabatNaPozycje : IFabrykaFunkcjiRozdzielajacychRabatNaPozycje
    {
        /// <summary>The built-in function that spreads a discount in proportion to the positions' gross values.</summary>
        private static readonly Guid Proporcjonalnie = new Guid("22977B3D-956D-454E-B37C-A187F67CC86E");

        public IFunkcjaRozdzielajacaRabatNaPozycje Znajdz(Guid id) => id == Proporcjonalnie ? new RabatProporcjonalny() : null;

        private sealed class RabatProporcjonalny : IFunkcjaRozdzielajacaRabatNaPozycje
        {
            public decimal WyliczRabatBrutto(Dokument dokument, decimal kwotaBrutto) => dokument.KwotaDoZaplaty - kwotaBrutto;

            /// <summary>Each position loses its share of the discount; the last takes the rounding rest.</summary>
            public void RozdzielRabatNaPozycje(IBusinessObject dokument, decimal rabatBrutto)
            {
                var pozycje = ((IDokumentZPozycjami)dokument).Dokument.Pozycje.Where(p => p.Wartosc.BruttoPoRabacie != 0m).ToList();
                var suma = pozycje.Sum(p => p.Wartosc.BruttoPoRabacie);
                if (suma == 0m || rabatBrutto == 0m)
                    return;
                var pozostalo = rabatBrutto;
                for (var i = 0; i < pozycje.Count; i++)
                {
                    var wartosc = pozycje[i].Wartosc;
                    var udzial = i == pozycje.Count - 1 ? pozostalo : decimal.Round(rabatBrutto * wartosc.BruttoPoRabacie / suma, 2);
                    pozostalo -= udzial;
                    wartosc.BruttoPoRabacie -= udzial;
                }
            }
        }
    }
}
