/*
 * Carries one return of an order: the returned positions, the store order positions, the date, and
 * RemoteOrSubId values for the return and the order. Two string-to-string dictionaries map
 * set-part product symbols to set symbols, one for order positions and one for returns. Every
 * property reads and writes its field with no checks; the arrays start null while both
 * dictionaries start empty, so lookups can run before any mapping is assigned.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Broker.BrokerTypes;

namespace SubSync2.Types.Returns
{
    public class RetunOrderDto
    {
        internal OrderReturnPosition[] ReturnedPositions
        {
            get
            {
                return returnedPositions;
            }
            set
            {
                returnedPositions = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private OrderReturnPosition[] returnedPositions;

        internal OrderPosition[] StoreOrderPositions
        {
            get
            {
                return storeOrderPositions;
            }
            set
            {
                storeOrderPositions = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private OrderPosition[] storeOrderPositions;

        /// <summary>
        /// An unset date is not null but DateTime.MinValue, the default for the struct.
        /// </summary>
        internal DateTime Date
        {
            get
            {
                return date;
            }
            set
            {
                date = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime date;

        internal RemoteOrSubId ReturnId
        {
            get
            {
                return returnId;
            }
            set
            {
                returnId = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private RemoteOrSubId returnId;

        internal RemoteOrSubId OrderId
        {
            get
            {
                return orderId;
            }
            set
            {
                orderId = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private RemoteOrSubId orderId;

        /// <summary>
        /// A part symbol key can map to only one set symbol, so Dictionary.Add throws on a
        /// duplicate key while the indexer overwrites the earlier value.
        /// </summary>
        internal Dictionary<string, string> ErpSetPartProductSymbolVsSetSymbol
        {
            get
            {
                return erpSetPartProductSymbolVsSetSymbol;
            }
            set
            {
                erpSetPartProductSymbolVsSetSymbol = value;
            }
        }

        /// <summary>
        /// Initialized here so a new object starts with an empty map; assigning null through the
        /// setter removes that guarantee.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Dictionary<string, string> erpSetPartProductSymbolVsSetSymbol = new Dictionary<string, string>();

        internal Dictionary<string, string> ErpSetPartProductSymbolVsSetSymbolReturns
        {
            get
            {
                return erpSetPartProductSymbolVsSetSymbolReturns;
            }
            set
            {
                erpSetPartProductSymbolVsSetSymbolReturns = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Dictionary<string, string> erpSetPartProductSymbolVsSetSymbolReturns = new Dictionary<string, string>();
    }
}
