/*
 * Picks one payment form for a document by checking its payment amounts in a fixed order:
 * transfer, cash, merchant credit, card, then instalments. The first positive amount decides the
 * result. For the last three forms, the linked payment-object id is also returned through the out
 * parameter. Exceptions are logged and fall back to cash.
 */
using System;
using NexoDllImport;

namespace SOLVONIX
{
    public partial class SferaGT : Sfera
    {
        private SferaGT.TypFormyPlatnosciDokumentuGT DetermineDocumentPaymentForm(InsERT.SuDokument dokument, out int idObiektuTypowegoPlatnosci)
        {
            // Stays zero for transfer, cash and the fallback, which have no linked payment object.
            idObiektuTypowegoPlatnosci = 0;
            try
            {
                // A null amount counts as zero, so it is skipped rather than thrown.
                if (SqlSrv.ValueOrDefault<decimal>(dokument.PlatnoscPrzelewKwota, decimal.Zero) > decimal.Zero)
                {
                    return SferaGT.TypFormyPlatnosciDokumentuGT.ZapłaconPrzelewem;
                }
                if (SqlSrv.ValueOrDefault<decimal>(dokument.PlatnoscGotowkaKwota, decimal.Zero) > decimal.Zero)
                {
                    return SferaGT.TypFormyPlatnosciDokumentuGT.Gotówka;
                }
                if (SqlSrv.ValueOrDefault<decimal>(dokument.PlatnoscKredytKwota, decimal.Zero) > decimal.Zero)
                {
                    idObiektuTypowegoPlatnosci = dokument.PlatnoscKredytId;
                    return SferaGT.TypFormyPlatnosciDokumentuGT.KredytKupiecki;
                }
                // For example, transfer 0, cash null, credit 0 and card 50 yields Karta with
                // PlatnoscKartaId.
                if (SqlSrv.ValueOrDefault<decimal>(dokument.PlatnoscKartaKwota, decimal.Zero) > decimal.Zero)
                {
                    idObiektuTypowegoPlatnosci = dokument.PlatnoscKartaId;
                    return SferaGT.TypFormyPlatnosciDokumentuGT.Karta;
                }
                if (SqlSrv.ValueOrDefault<decimal>(dokument.PlatnoscRatyKwota, decimal.Zero) > decimal.Zero)
                {
                    idObiektuTypowegoPlatnosci = dokument.PlatnoscRatyId;
                    return SferaGT.TypFormyPlatnosciDokumentuGT.Kredyt;
                }
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, null);
            }
            EventLog.Write(string.Format("", dokument.Identyfikator), EventLog.EventType.Information);
            // Reached when no amount is positive or an exception was caught.
            return SferaGT.TypFormyPlatnosciDokumentuGT.Gotówka;
        }
    }
}
