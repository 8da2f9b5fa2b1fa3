/*
 * Holds one product set split from an ERP order line: the symbol of that line, an int array of
 * indexes, and the set's parts as ProductUnit entries. Each property only reads and writes its own
 * field, so nothing is computed or checked, and both arrays stay null until assigned.
 */
using System.Diagnostics;

namespace App.Erp.Sync
{
    internal class OrderPositionSet
    {
        internal string OrderPositionBeforeSplitSymbol
        {
            get => orderPositionBeforeSplitSymbol;
            set => orderPositionBeforeSplitSymbol = value;
        }

        /// <summary>
        /// Marking each backing field as never browsable keeps the debugger from listing every
        /// value twice, once as a field and once as a property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string orderPositionBeforeSplitSymbol;

        internal int[] ErpOrderPositionSetItemsIndexs
        {
            get => erpOrderPositionSetItemsIndexs;
            set => erpOrderPositionSetItemsIndexs = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int[] erpOrderPositionSetItemsIndexs;

        internal ProductUnit[] SetParts
        {
            get => setParts;
            set => setParts = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ProductUnit[] setParts;

        /// <summary>
        /// The line number of the ERP line the set was split from.
        /// </summary>
        internal int OrderPositionBeforeSplitLp { get; set; }

        /// <summary>
        /// The symbol of that ERP line.
        /// </summary>
        internal string erpId { get; set; }
    }
}
