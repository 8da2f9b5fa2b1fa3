/*
 * Holds the figures of one sale line: its line number, product symbol and name, the original
 * quantity in sale units, the available quantity both plainly and in sale units, a promotional
 * gross price, and whether the line is a product. Every property maps straight to its own field,
 * with no conversion between the two available quantities, so setting one leaves the other
 * unchanged.
 */
using System.Diagnostics;

namespace App.Erp.Sync
{
    internal class SalePosition
    {
        internal int LineNumber
        {
            get => lineNumber;
            set => lineNumber = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int lineNumber;

        internal string ProductSymbol
        {
            get => productSymbol;
            set => productSymbol = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string productSymbol;

        internal string PositionName
        {
            get => positionName;
            set => positionName = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string positionName;

        /// <summary>
        /// Only a sale-unit form of the original quantity is kept, unlike the available quantity,
        /// which has both forms.
        /// </summary>
        internal decimal OriginalQuantitySaleUnit
        {
            get => originalQuantitySaleUnit;
            set => originalQuantitySaleUnit = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal originalQuantitySaleUnit;

        internal decimal AvaliableQuantity
        {
            get => avaliableQuantity;
            set => avaliableQuantity = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal avaliableQuantity;

        internal decimal AvaliableQuantitySaleUnit
        {
            get => avaliableQuantitySaleUnit;
            set => avaliableQuantitySaleUnit = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal avaliableQuantitySaleUnit;

        internal decimal PositonPriceGrossPromo
        {
            get => positonPriceGrossPromo;
            set => positonPriceGrossPromo = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal positonPriceGrossPromo;

        /// <summary>
        /// Defaults to false, so a position counts as non-product until this is set.
        /// </summary>
        internal bool IsPositionOfTypeProduct
        {
            get => isPositionOfTypeProduct;
            set => isPositionOfTypeProduct = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isPositionOfTypeProduct;
    }
}
