/*
 * Groups batches of position changes, with one array for return positions and one for order
 * positions. Both arrays stay null until assigned, so code that reads them has to check before it
 * iterates.
 */
using System.Diagnostics;
using Broker.BrokerTypes;

namespace App.Erp.Sync
{
    internal class PositionChanges
    {
        internal PositionBatch<OrderReturnPosition>[] ReturnsPositonsToAdd
        {
            get => returnsPositonsToAdd;
            set => returnsPositonsToAdd = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PositionBatch<OrderReturnPosition>[] returnsPositonsToAdd;

        internal PositionBatch<OrderPosition>[] OrderPositionToAdd
        {
            get => orderPositionToAdd;
            set => orderPositionToAdd = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PositionBatch<OrderPosition>[] orderPositionToAdd;
    }
}
