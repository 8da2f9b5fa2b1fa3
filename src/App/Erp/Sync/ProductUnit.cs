/*
 * Carries a product symbol, a decimal quantity multiplier, an optional custom unit id and a gross
 * price. OrderPositionSet keeps an array of these as the parts of a set.
 */
using System.Diagnostics;

namespace App.Erp.Sync
{
    internal class ProductUnit
    {
        internal string Symbol
        {
            get => symbol;
            set => symbol = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string symbol;

        internal decimal QuantityMultiplier
        {
            get => quantityMultiplier;
            set => quantityMultiplier = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal quantityMultiplier;

        /// <summary>
        /// Null means no custom unit is given, while the decimal fields default to 0 and have no
        /// separate "missing" state.
        /// </summary>
        internal int? CustomUnitId
        {
            get => customUnitId;
            set => customUnitId = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? customUnitId;

        internal decimal PriceGross
        {
            get => priceGross;
            set => priceGross = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal priceGross;
    }
}
