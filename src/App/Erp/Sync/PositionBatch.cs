/*
 * Pairs an int index of a set position to remove with a List<T> of part positions to add. The type
 * parameter lets one shape serve both order and return positions, as PositionChanges uses it.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace App.Erp.Sync
{
    internal class PositionBatch<T>
    {
        internal int IndexOfSetPositionToRemove
        {
            get => indexOfSetPositionToRemove;
            set => indexOfSetPositionToRemove = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int indexOfSetPositionToRemove;

        internal List<T> SetPartsPositonsToAdd
        {
            get => setPartsPositonsToAdd;
            set => setPartsPositonsToAdd = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<T> setPartsPositonsToAdd;
    }
}
