/*
 * Builds a SalePosition from a document line, then lowers its available sale-unit quantity by what
 * related documents already take from that line. Related documents are matched by DoId. Regular
 * documents add up their quantities. Corrections set the taken amount from the corrected quantity.
 */
using App.Erp.Sync;
using InsERT;
using System;

namespace SOLVONIX
{
    public partial class SferaGT : Sfera
    {
        private SalePosition MapPosition(InsERT.SuPozycja position, InsERT.SuDokument[] relatedDocuments, bool relatedAreRegularDocuments)
        {
            // A line counts as a product only if TowarRodzaj is not 2, it is not a one-off
            // service, and it has a TowarId.
            var salePosition = new SalePosition()
            {
                LineNumber = position.Lp,
                AvaliableQuantitySaleUnit = Convert.ToDecimal(position.IloscJm),
                OriginalQuantitySaleUnit = Convert.ToDecimal(position.IloscJm),
                AvaliableQuantity = Convert.ToDecimal(position.Ilosc),
                ProductSymbol = Convert.ToString(position.TowarSymbol),
                PositionName = Convert.ToString(position.TowarNazwa),
                PositonPriceGrossPromo = Convert.ToDecimal(position.CenaBruttoPoRabacie),
                IsPositionOfTypeProduct = !(position.TowarRodzaj == 2 || position.UslugaJednorazowa || position.TowarId == null),
            };
            var result = salePosition;
            // With no related documents, the available and original sale-unit quantities stay
            // equal.
            if (relatedDocuments == null || relatedDocuments.Length == 0)
            {
                return result;
            }
            decimal usedQuantity = 0;
            // Example: 10 sold, two linked documents take 4 and 3, so usedQuantity is 7 and 3
            // remain available.
            if (relatedAreRegularDocuments)
            {
                foreach (InsERT.SuDokument document in relatedDocuments)
                {
                    foreach (InsERT.SuPozycja documentPosition in document.Pozycje)
                    {
                        if (documentPosition.DoId == position.Id)
                            usedQuantity += documentPosition.IloscJm;
                    }
                }
            }
            else
            {
                foreach (InsERT.SuDokument document in relatedDocuments)
                {
                    foreach (InsERT.SuPozycjaKorekty documentPosition in document.Pozycje)
                    {
                        // The latest correction sets the used quantity as original quantity minus the quantity after
                        // correction; the available value is not reduced until after both loops.
                        // Example: sold 10, corrected to 7, so 3 are used.
                        if (documentPosition.DoId == position.Id)
                            usedQuantity = result.AvaliableQuantitySaleUnit - documentPosition.IloscJmPoKorekcie;
                    }
                }
            }
            // Only the sale-unit availability drops; OriginalQuantitySaleUnit and the base-unit
            // AvaliableQuantity keep their source values.
            result.AvaliableQuantitySaleUnit -= usedQuantity;
            return result;
        }
    }
}
