/*
 * Matches the sale lines of an ERP order against the positions a customer returned in the store,
 * and turns the matches into return lines with new quantities. ComputeErpLpMap fills two things:
 * the setPartUnitIds map, and the part-to-set symbol maps on the return order that
 * BuildReturnLines and FindMatchingReturnPosition read. It finds which base order lines form a
 * set, then replaces each set position, in both the returned and the store order positions, with
 * that set's parts. BuildReturnLines walks the sale positions and checks each one against the
 * store positions. AllocateReturnQuantity then uses up quantities from a shared list of unmatched
 * returned positions, which FindMatchingReturnPosition picks from by symbol, line number, status
 * flags and price.
 */
using App.Erp.Sync;
using App.Resources2;
using Broker;
using Broker.BrokerTypes;
using SubSync2.BLL.Interfaces;
using SubSync2.Types.Returns;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLVONIX
{
    public abstract partial class Sfera : IDisposable, ISferaOrderReturns
    {

        /// <summary>
        /// Returns true when a store position with the same symbol and name also has exactly the
        /// given quantity. Otherwise it adds one message naming the return, order, symbol and
        /// quantity to errors and returns false.
        /// </summary>
        private static bool ValidateReturnPosition(RemoteOrSubId orderId, RemoteOrSubId returnId, string symbol, decimal quantity, bool isStorePosition, OrderPosition[] storePositions, List<string> errors, string name)
        {
            // A store position with the right symbol and name but a different quantity does not
            // count as a match.
            OrderPosition position = storePositions.Where(CreateStorePositionMatcher(symbol, name)).FirstOrDefault(p => p.quantity == quantity);

            if (position == null)
            {
                errors.Add($"{StringTable.LoadString2449()}{returnId}{StringTable.LoadString2454()}{orderId}{StringTable.LoadString2456()}{symbol}{StringTable.CachedString2192()}{StringTable.LoadString2457()}{quantity}");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds one return line per sale position whose returned quantity could be allocated.
        /// remainingPositions starts as a copy of the returned positions and shrinks as
        /// AllocateReturnQuantity uses them up, so returned positions are consumed across sale
        /// lines in their order. Throws when MatchReturnPositions reports errors, with the joined
        /// error texts as the message.
        /// </summary>
        internal ReturnLine[] BuildReturnLines(RetunOrderDto returnOrder, Dictionary<int, int> setPartUnitIds, SalePosition[] salePositions, Action onMismatch)
        {
            List<ReturnLine> lines = new List<ReturnLine>();
            int matchedCount = 0;
            List<OrderReturnPosition> remainingPositions = returnOrder.ReturnedPositions.ToList();

            foreach (SalePosition position in salePositions)
            {
                // Product lines always take part. Other lines take part only if the store order
                // holds a position with the same name and symbol.
                bool isStorePosition = false;

                if (!position.IsPositionOfTypeProduct)
                {
                    isStorePosition = ContainsStorePosition(returnOrder, position.PositionName, position.ProductSymbol);

                    if (!isStorePosition) continue;
                }

                if (!MatchReturnPositions(returnOrder.OrderId, returnOrder.ReturnId, position.ProductSymbol, position.PositionName,
                    position.OriginalQuantitySaleUnit, isStorePosition, returnOrder.StoreOrderPositions, out List<string> errors, returnOrder.ErpSetPartProductSymbolVsSetSymbol))
                {
                    throw new Exception(string.Join(StringTable.StringAt1852(), errors));
                }

                // Counted before allocation, so a line that gets no new quantity still counts
                // toward the total passed to ValidateReturnPositionCount.
                matchedCount++;
                decimal? newQuantity = AllocateReturnQuantity(returnOrder, remainingPositions, position.ProductSymbol, position.AvaliableQuantitySaleUnit,
                    position.AvaliableQuantity, position.PositionName, position.PositonPriceGrossPromo, position.LineNumber, salePositions);

                // Null means nothing was allocated: either the line had no available quantity or
                // no returned position matched it. Such lines produce no return line.
                if (newQuantity == null) continue;

                int? setPartUnitId = null;

                // The map is looked up by sale line number. Lines without an entry keep a null
                // SetPartUnitId.
                if (setPartUnitIds != null)
                {
                    if (setPartUnitIds.TryGetValue(position.LineNumber, out int unitId))
                    {
                        setPartUnitId = unitId;
                    }
                }

                // OldQuantity is the available quantity before the return. NewQuantityInSaleUnit
                // is what AllocateReturnQuantity left after subtracting the returned amount.
                ReturnLine line = new ReturnLine
                {
                    ErpLp = position.LineNumber,
                    NewQuantityInSaleUnit = newQuantity.Value,
                    OldQuantity = position.AvaliableQuantitySaleUnit,
                    SetPartUnitId = setPartUnitId
                };

                lines.Add(line);
            }

            ValidateReturnPositionCount(returnOrder, matchedCount);

            // Receives the positions still unused after all sale lines, together with the number
            // of lines built.
            ThrowReturnMismatch(returnOrder.ReturnId, returnOrder.OrderId, lines.Count, remainingPositions, onMismatch);

            return lines.ToArray();
        }

        /// <summary>
        /// True when more than one non-product sale position has exactly this name. Product
        /// positions are not counted.
        /// </summary>
        private bool HasMultipleMatchingSetParts(SalePosition[] salePositions, string positionName)
        {
            int count = salePositions.Where(p => !p.IsPositionOfTypeProduct).Count(p => p.PositionName == positionName);

            return count > 1;
        }

        /// <summary>
        /// Subtracts matched returned quantities from a sale line's available quantity and returns
        /// what is left in sale units, or null if no match was applied. The matched position's
        /// Quantity is reduced in place, and the position is removed from remainingPositions once
        /// it reaches zero. Example with equal units (step 1): available 5 and match quantity 3
        /// take three steps, so the match becomes 0 and is removed, and the result is 2. With match
        /// quantity 7, available drops to 0 while the match keeps 2 for later lines.
        /// </summary>
        internal decimal? AllocateReturnQuantity(RetunOrderDto returnOrder, List<OrderReturnPosition> remainingPositions, string symbol, decimal availableQuantityInSaleUnit, decimal availableQuantity, string positionName, decimal priceGrossPromo, int lineNumber, SalePosition[] salePositions)
        {
            decimal? remainingQuantity = null;

            if (availableQuantityInSaleUnit == 0)
            {
                return remainingQuantity;
            }

            // Computed once per sale line and passed to every match search, where it turns on the
            // checks for duplicated set names.
            bool isPositionNameDuplicated = HasMultipleMatchingSetParts(salePositions, positionName);

            // The loop variable only decides whether a round runs, since it must still be in
            // remainingPositions. Each round asks FindMatchingReturnPosition for a fresh match, so
            // one sale line can use up several returned positions.
            foreach (OrderReturnPosition returnedPosition in returnOrder.ReturnedPositions)
            {
                if (!remainingPositions.Contains(returnedPosition))
                {
                    continue;
                }

                if (!FindMatchingReturnPosition(returnOrder, remainingPositions, symbol, positionName, priceGrossPromo, isPositionNameDuplicated, salePositions, lineNumber, out OrderReturnPosition match))
                {
                    continue;
                }

                // availableQuantityInSaleUnit is overwritten with the remainder after each match,
                // so once it is used up, later rounds do nothing.
                if (availableQuantityInSaleUnit == 0)
                {
                    continue;
                }

                // Ratio of base quantity to sale-unit quantity: for example, 10 pieces sold as 5
                // packs gives 2.
                decimal unitRatio = availableQuantity / availableQuantityInSaleUnit;

                if (unitRatio == 0) continue;

                remainingQuantity = availableQuantityInSaleUnit;
                decimal newQuantity = match.Quantity;

                // Dividing availableQuantity by the ratio gives back availableQuantityInSaleUnit,
                // up to decimal rounding. So the step is the whole sale-unit quantity when the
                // units differ, and 1 when they are equal.
                decimal step = availableQuantity != availableQuantityInSaleUnit ? availableQuantity / unitRatio : 1;

                // Counts up to the matched quantity in steps. Only steps taken while available
                // quantity remains reduce the match and the remainder; later steps change nothing.
                for (decimal counter = 0; counter < match.Quantity; counter += step)
                {
                    if (remainingQuantity > 0)
                    {
                        newQuantity -= step;
                        remainingQuantity -= step;
                    }
                }

                match.Quantity = newQuantity;

                availableQuantityInSaleUnit = remainingQuantity.Value;

                LogReturnMatch(returnOrder.ReturnId, returnOrder.OrderId, isPositionNameDuplicated, symbol);

                // Only a fully used position leaves the list. A partly used one stays, with its
                // reduced Quantity, for the next sale lines.
                if (match.Quantity == 0)
                {
                    remainingPositions.Remove(match);
                }
            }

            return remainingQuantity;
        }

        /// <summary>
        /// Picks one remaining returned position for a sale line, or returns false when none is
        /// acceptable. It first tries an exact match on symbol, line number and a Quantity equal to
        /// amount. It then falls back to positions whose symbol matches a store position with the
        /// same name, and finally breaks ties by status flags and, for duplicated set names, by
        /// price.
        /// </summary>
        private bool FindMatchingReturnPosition(RetunOrderDto returnOrder, List<OrderReturnPosition> remainingPositions, string symbol, string positionName, decimal amount, bool isPositionNameDuplicated, SalePosition[] salePositions, int lineNumber, out OrderReturnPosition match)
        {
            OrderReturnPosition[] candidates;

            match = null;

            // The & operator evaluates all three comparisons for every element; the result is the
            // same as with &&.
            candidates = remainingPositions.Where(p => p.Symbol == symbol & p.Quantity == amount & p.Lp == lineNumber).ToArray();

            if (candidates.Length == 0)
            {
                // The empty array passed in comes back unchanged when no store position carries
                // this name.
                candidates = FindReturnPositionsFallback(returnOrder, remainingPositions, positionName, candidates);

                if (candidates.Length == 0) return false;

                // True when the symbol is in the store order and a returned position with this
                // symbol and amount existed, but none of them remains. The fallback is logged only
                // when this is false.
                bool alreadyOnReturn = returnOrder.StoreOrderPositions.Any(p => p.symbol == symbol) && returnOrder.ReturnedPositions.Any(p => p.Symbol == symbol && p.Quantity == amount)
                    && !remainingPositions.Any(p => p.Symbol == symbol && p.Quantity == amount);

                if (!alreadyOnReturn)
                {
                    EventLog.Write(StringTable.LoadString2458() + positionName + StringTable.LoadString2459() + symbol + StringTable.TextItem20(), EventLog.EventType.Information);
                }
            }

            if (candidates.Length == 1)
            {
                match = candidates[0];
            }
            else
            {
                // For a set part with a zero amount, the first candidate is taken and the later
                // duplicate-name checks are skipped. A symbol counts as a set part when it is in
                // the map written by UpdateReturnedPositions.
                if (amount == 0 && returnOrder.ErpSetPartProductSymbolVsSetSymbolReturns.ContainsKey(symbol))
                {
                    EventLog.Write(StringTable.LoadString2460(), EventLog.EventType.Information);

                    match = candidates[0];

                    return true;
                }

                // Ties prefer positions flagged as not taken; IsNotTaken null or false both count
                // as taken here.
                OrderReturnPosition[] notTaken = candidates.Where(p => p.IsNotTaken == true).ToArray();

                if (notTaken.Length == 0)
                {
                    // If no position is flagged not taken, the first one not sent to the current
                    // client (flag null or false) and not returned wins. If there is none, there
                    // is no match.
                    OrderReturnPosition[] notSent = candidates.Where(p => (p.WasSentToCurrentClient == null || p.WasSentToCurrentClient == false) && p.IsReturned == false).ToArray();

                    if (notSent.Length == 0)
                    {
                        return false;
                    }

                    match = notSent.First();
                }
                else
                {
                    // With several not-taken positions, narrow them to those also not sent and not
                    // returned, but keep the full not-taken set if that leaves none.
                    if (notTaken.Length > 1)
                    {
                        OrderReturnPosition[] notTakenNotSent = candidates.Where(p => p.IsNotTaken == true && (p.WasSentToCurrentClient == null || p.WasSentToCurrentClient == false)
                                                     && p.IsReturned == false).ToArray();

                        if (notTakenNotSent.Length != 0)
                        {
                            notTaken = notTakenNotSent;
                        }
                    }

                    match = notTaken.First();
                }
            }

            // With a duplicated set name, the match is rejected outright when the sale holds
            // non-product lines with a zero promo price alongside ones with a positive promo
            // price.
            if (isPositionNameDuplicated)
            {
                bool isEmptyPriceMatch = salePositions.Where(p => p.IsPositionOfTypeProduct == false && p.PositonPriceGrossPromo == decimal.Zero).Any();

                if (isEmptyPriceMatch)
                {
                    bool hasPromoPrice = salePositions.Where(p => p.IsPositionOfTypeProduct == false && p.PositonPriceGrossPromo > decimal.Zero).Any();

                    if (hasPromoPrice)
                    {
                        match = null;

                        return false;
                    }
                }
            }

            if (isPositionNameDuplicated && candidates.Length > 1)
            {
                if (amount == 0 && returnOrder.ErpSetPartProductSymbolVsSetSymbolReturns.ContainsKey(symbol))
                {
                    EventLog.Write(StringTable.LoadString2460(), EventLog.EventType.Information);

                    match = candidates[0];

                    return true;
                }

                // Together the two tests reject any difference above 0.005, because a difference
                // above 0.01 is also above 0.005. Example: 10.00 against 10.004 passes, while
                // 10.00 against 10.008 fails.
                if (IsPriceDifferent(match.Price.price_gross, amount, 0.01m) || IsPriceDifferent(match.Price.price_gross, amount, 0.005m))
                {
                    return false;
                }

                EventLog.Write(StringTable.LoadString2461() + symbol, EventLog.EventType.Information);
            }
            return true;
        }

        /// <summary>
        /// The comparison is strict: a difference exactly equal to the threshold, such as 0.01 with
        /// the default, does not count as different.
        /// </summary>
        private static bool IsPriceDifferent(decimal filteredReturnPositions, decimal newQuantityInSaleUnit, decimal threshold = 0.01m)
        {
            return Math.Abs(filteredReturnPositions - newQuantityInSaleUnit) > threshold;
        }

        private bool ContainsStorePosition(RetunOrderDto returnOrder, string positionName, string symbol)
        {
            return returnOrder.StoreOrderPositions.Any(CreateStorePositionMatcher(symbol, positionName));
        }

        /// <summary>
        /// Exact, case-sensitive match on both symbol and name, shared by ValidateReturnPosition
        /// and ContainsStorePosition.
        /// </summary>
        private static Func<OrderPosition, bool> CreateStorePositionMatcher(string symbol, string name)
        {
            return p => p.symbol == symbol && p.name == name;
        }

        /// <summary>
        /// Looks up store positions by name, trying them in array order. It returns the remaining
        /// returned positions that carry the symbol of the first such store position that has any.
        /// </summary>
        private OrderReturnPosition[] FindReturnPositionsFallback(RetunOrderDto returnOrder, List<OrderReturnPosition> remainingPositions, string positionName, OrderReturnPosition[] candidates)
        {
            OrderPosition[] storePositions = returnOrder.StoreOrderPositions.Where(p => p.name == positionName).ToArray();

            // When several store positions share one name, the choice depends on their order, so
            // the case is logged.
            if (storePositions.Length > 1)
            {
                EventLog.Write($"{StringTable.LoadString2462()}{returnOrder.ReturnId}{StringTable.LoadString2463()}", EventLog.EventType.Information);
            }

            foreach (OrderPosition storePosition in storePositions)
            {
                candidates = remainingPositions.Where(p => p.Symbol == storePosition.symbol).ToArray();

                if (candidates.Length > 0)
                {
                    break;
                }
            }

            return candidates;
        }

        /// <summary>
        /// Always hands back a new setPartUnitIds map. The map is filled and the return order
        /// rewritten only in Rozbij mode, and only when the split plan finds set positions to
        /// replace; otherwise the map stays empty and returnOrder is unchanged.
        /// </summary>
        internal void ComputeErpLpMap(Func<(int Lp, string Symbol)[]> getOrderBasePositionsLpVsSymbol, RetunOrderDto returnOrder, out Dictionary<int, int> setPartUnitIds)
        {
            setPartUnitIds = new();

            switch (obsluga_kompletow)
            {
                case ObslugaKompletow.Rozbij:
                    (int Lp, string Symbol)[] erpLpVsIdVsSymbol = ResolveOrderBaseLines(getOrderBasePositionsLpVsSymbol, out List<OrderPositionSet> sets);
                    PositionChanges changes = BuildSplitPlan(returnOrder.ReturnedPositions, returnOrder.StoreOrderPositions, setPartUnitIds, erpLpVsIdVsSymbol, sets);

                    // No set positions were found on either side, so the order and its symbol maps
                    // are left untouched.
                    if (changes.OrderPositionToAdd.Length == 0 && changes.ReturnsPositonsToAdd.Length == 0) return;

                    ApplySetSplits(returnOrder, changes);

                    break;
            }
        }

        private void ApplySetSplits(RetunOrderDto returnOrder, PositionChanges changes)
        {
            // Each update reads batch indexes into its own array as it was before splitting, and
            // rewrites only that array, so neither update disturbs the other's indexes.
            UpdateReturnedPositions(returnOrder, changes);

            UpdateStoreOrderPositions(returnOrder, changes);
        }

        /// <summary>
        /// Replaces each set position named by a batch with its parts, appended at the end, and
        /// records for each part symbol the set symbol it came from. The order's previous
        /// part-to-set map is replaced, not merged.
        /// </summary>
        private void UpdateStoreOrderPositions(RetunOrderDto returnOrder, PositionChanges changes)
        {
            Dictionary<string, string> partSymbolVsSetSymbol = new();

            List<OrderPosition> positions = returnOrder.StoreOrderPositions.ToList();
            List<OrderPosition> positionsToRemove = new List<OrderPosition>();
            List<OrderPosition> positionsToAdd = new List<OrderPosition>();

            foreach (PositionBatch<OrderPosition> batch in changes.OrderPositionToAdd)
            {
                // Indexes refer to the list before any removal, which is why removals are
                // collected and applied only after the loop.
                OrderPosition setPosition = positions[batch.IndexOfSetPositionToRemove];

                string[] partSymbols = batch.SetPartsPositonsToAdd.Select(q => q.symbol).ToArray();

                foreach (string partSymbol in partSymbols)
                {
                    // TryAdd keeps the first set when one part symbol occurs in several sets.
                    partSymbolVsSetSymbol.TryAdd(partSymbol, setPosition.symbol);
                }

                positionsToRemove.Add(setPosition);
                positionsToAdd.AddRange(batch.SetPartsPositonsToAdd);
            }

            // Except removes the set positions and also collapses repeated equal entries among the
            // rest.
            positions = positions.Except(positionsToRemove).ToList();

            positions.AddRange(positionsToAdd);

            returnOrder.ErpSetPartProductSymbolVsSetSymbol = partSymbolVsSetSymbol;

            returnOrder.StoreOrderPositions = positions.ToArray();
        }

        /// <summary>
        /// Same replacement as in UpdateStoreOrderPositions, applied to the returned positions. The
        /// resulting map is the one FindMatchingReturnPosition checks for set parts.
        /// </summary>
        private void UpdateReturnedPositions(RetunOrderDto returnOrder, PositionChanges changes)
        {
            Dictionary<string, string> partSymbolVsSetSymbol = new();

            List<OrderReturnPosition> positions = returnOrder.ReturnedPositions.ToList();
            List<OrderReturnPosition> positionsToRemove = new List<OrderReturnPosition>();
            List<OrderReturnPosition> positionsToAdd = new List<OrderReturnPosition>();

            foreach (PositionBatch<OrderReturnPosition> batch in changes.ReturnsPositonsToAdd)
            {
                OrderReturnPosition setPosition = positions[batch.IndexOfSetPositionToRemove];

                string[] partSymbols = batch.SetPartsPositonsToAdd.Select(q => q.Symbol).ToArray();

                foreach (var partSymbol in partSymbols)
                {
                    partSymbolVsSetSymbol.TryAdd(partSymbol, setPosition.Symbol);
                }

                positionsToRemove.Add(setPosition);
                positionsToAdd.AddRange(batch.SetPartsPositonsToAdd);
            }

            positions = positions.Except(positionsToRemove).ToList();

            positions.AddRange(positionsToAdd);

            returnOrder.ReturnedPositions = positions.ToArray();

            returnOrder.ErpSetPartProductSymbolVsSetSymbolReturns = partSymbolVsSetSymbol;
        }

        /// <summary>
        /// True when the symbol, compared without case, equals the configured prefix value or any
        /// id in the configured id-name mapping. A blank symbol never matches.
        /// </summary>
        protected static bool CheckIfErpPositionIsShippmentAndShouldBeAddToErpReturnDocument(string erpPositionSymbol)
        {
            if (string.IsNullOrWhiteSpace(erpPositionSymbol)) return false;

            IdNamePairMapping mapping = Settings.GetObject<IdNamePairMapping>(StringTable.CachedString2328());

            // The prefix value may be null; a null entry never equals a lowercased symbol.
            List<string> shipmentSymbols = new List<string> { Settings.GetPrefixValue(StringTable.CachedString2327())?.ToLower() };

            if (mapping != null)
            {
                shipmentSymbols.AddRange(mapping.Items.Select(item => item.value?.id?.ToLower()));
            }

            return shipmentSymbols.Contains(erpPositionSymbol.ToLower());
        }

        /// <summary>
        /// Both builders share setPartUnitIds, but only the return builder adds to it.
        /// </summary>
        private PositionChanges BuildSplitPlan(OrderReturnPosition[] returnedPositions, OrderPosition[] erpOrderPositionSetItemsVsSymbol, Dictionary<int, int> setPartUnitIds, (int Lp, string Symbol)[] erpLpVsIdVsSymbol, List<OrderPositionSet> sets)
        {
            PositionBatch<OrderReturnPosition>[] returnBatches = BuildReturnSplits(returnedPositions, setPartUnitIds, erpLpVsIdVsSymbol, sets);
            PositionBatch<OrderPosition>[] orderBatches = BuildOrderPositionSplits(erpOrderPositionSetItemsVsSymbol, setPartUnitIds, erpLpVsIdVsSymbol, sets);

            return new PositionChanges
            {
                ReturnsPositonsToAdd = returnBatches,
                OrderPositionToAdd = orderBatches
            };
        }

        /// <summary>
        /// For each returned position that belongs to a known set, produces one batch holding its
        /// index and the set's parts. Part quantities are multiplied out, and the returned gross
        /// price is shared among parts by their list prices. Each part's custom unit id is recorded
        /// under the set position's index, keeping the first one.
        /// </summary>
        private PositionBatch<OrderReturnPosition>[] BuildReturnSplits(OrderReturnPosition[] returnedPositions, Dictionary<int, int> setPartUnitIds, (int Lp, string Symbol)[] erpLpVsIdVsSymbol, List<OrderPositionSet> sets)
        {
            List<PositionBatch<OrderReturnPosition>> batches = new List<PositionBatch<OrderReturnPosition>>();

            foreach (OrderReturnPosition returnedPosition in returnedPositions)
            {
                // A returned position without a line number matches a set by symbol alone. With a
                // line number, that number must also be positive and equal the set's original
                // line.
                OrderPositionSet set = sets.FirstOrDefault(s => s.OrderPositionBeforeSplitSymbol == returnedPosition.Symbol && (returnedPosition.Lp == null || returnedPosition.Lp > 0 && returnedPosition.Lp <= int.MaxValue && s.OrderPositionBeforeSplitLp == returnedPosition.Lp.Value));

                if (set == null) continue;

                int? setIndex = null;

                // The set's value at list prices is the sum of each part's gross price times its
                // multiplier, for example 6 x 1 + 4 x 2 = 14. If this sum is zero, the later
                // division throws DivideByZeroException.
                decimal setPriceGross = 0;

                foreach (ProductUnit part in set.SetParts)
                {
                    setPriceGross += part.PriceGross * part.QuantityMultiplier;
                }

                foreach (ProductUnit part in set.SetParts)
                {
                    if (setIndex == null)
                    {
                        // Array.IndexOf returns the first equal element, so equal returned
                        // positions resolve to the same index.
                        setIndex = Array.IndexOf(returnedPositions, returnedPosition);
                    }

                    if (part.CustomUnitId.HasValue)
                    {
                        setPartUnitIds.TryAdd(setIndex.Value, part.CustomUnitId.Value);
                    }

                    decimal partQuantity = returnedPosition.Quantity * part.QuantityMultiplier;

                    // Continuing the example, a returned quantity of 2 priced at 28 gives factor
                    // 2. Part A then gets quantity 2 and gross 6 x 2 x 2 = 24, and part B gets
                    // quantity 4 and gross 4 x 2 x 4 = 32.
                    decimal priceFactor = returnedPosition.Price.price_gross / setPriceGross;
                    decimal partPriceGross = part.PriceGross * priceFactor * partQuantity;

                    Price price = new Price
                    {
                        price_gross = partPriceGross,
                        vat_rate = returnedPosition.Price.vat_rate,
                        currency = returnedPosition.Price.currency
                    };

                    price.FromGrossToNet(2);

                    OrderReturnPosition partPosition = new OrderReturnPosition
                    {
                        Symbol = part.Symbol,
                        Quantity = partQuantity.Normalize(),
                        Price = price
                    };

                    // Parts of one set collect in the batch keyed by that set position's index.
                    PositionBatch<OrderReturnPosition> batch = batches.FirstOrDefault(b => b.IndexOfSetPositionToRemove == setIndex);

                    if (batch == null)
                    {
                        batches.Add(new PositionBatch<OrderReturnPosition>()
                        {
                            IndexOfSetPositionToRemove = setIndex.Value,
                            SetPartsPositonsToAdd = new List<OrderReturnPosition>() { partPosition }
                        });
                    }
                    else
                    {
                        batch.SetPartsPositonsToAdd.Add(partPosition);
                    }
                }
            }

            return batches.ToArray();
        }

        /// <summary>
        /// Does the same split for store order positions. A position belongs to a set when its
        /// symbol equals the set's ERP symbol and its name equals the set's symbol before split.
        /// Parts get the multiplied quantity and the part symbol, keep the position's name, and
        /// carry no price.
        /// </summary>
        private PositionBatch<OrderPosition>[] BuildOrderPositionSplits(OrderPosition[] erpOrderPositionSetItemsVsSymbol, Dictionary<int, int> setPartUnitIds, (int Lp, string Symbol)[] erpLpVsIdVsSetSymbol, List<OrderPositionSet> sets)
        {
            List<PositionBatch<OrderPosition>> batches = new();

            foreach (OrderPosition orderPosition in erpOrderPositionSetItemsVsSymbol)
            {
                OrderPositionSet set = sets.FirstOrDefault(s => s.erpId == orderPosition.symbol && s.OrderPositionBeforeSplitSymbol == orderPosition.name);

                if (set == null) continue;

                int? setIndex = null;

                foreach (ProductUnit part in set.SetParts)
                {
                    if (setIndex == null)
                    {
                        setIndex = Array.IndexOf(erpOrderPositionSetItemsVsSymbol, orderPosition);
                    }

                    decimal partQuantity = orderPosition.quantity * part.QuantityMultiplier;

                    OrderPosition partPosition = new OrderPosition
                    {
                        quantity = partQuantity.Normalize(),
                        symbol = part.Symbol,
                        name = orderPosition.name
                    };

                    PositionBatch<OrderPosition> batch = batches.FirstOrDefault(b => b.IndexOfSetPositionToRemove == setIndex);

                    if (batch == null)
                    {
                        batches.Add(new PositionBatch<OrderPosition>()
                        {
                            IndexOfSetPositionToRemove = setIndex.Value,
                            SetPartsPositonsToAdd = new List<OrderPosition>() { partPosition }
                        });
                    }
                    else
                    {
                        batch.SetPartsPositonsToAdd.Add(partPosition);
                    }
                }
            }

            return batches.ToArray();
        }

        /// <summary>
        /// The base implementation returns no components, so ResolveOrderBaseLines builds no sets
        /// unless a derived class supplies them. Keys become the sets' symbols before split, and
        /// values become their parts in order.
        /// </summary>
        internal virtual Dictionary<string, ProductUnit[]> LoadReturnCorrections(string symbol)
        {
            return new Dictionary<string, ProductUnit[]>();
        }

        /// <summary>
        /// Reads the base order lines once and, for each line, asks LoadReturnCorrections which
        /// sets its symbol can form. A set is kept only when every part is found on base lines in
        /// increasing line order. Returns the base lines unchanged, alongside the sets.
        /// </summary>
        private (int Lp, string Symbol)[] ResolveOrderBaseLines(Func<(int Lp, string Symbol)[]> getOrderBasePositionsLpVsSymbol, out List<OrderPositionSet> sets)
        {
            sets = new List<OrderPositionSet>();

            (int Lp, string Symbol)[] basePositions = getOrderBasePositionsLpVsSymbol.Invoke();

            foreach ((int Lp, string Symbol) basePosition in basePositions)
            {
                // A base line already used as the origin of a set is not processed again when its
                // line number repeats.
                if (sets.Any(s => s.OrderPositionBeforeSplitLp == basePosition.Lp)) continue;

                Dictionary<string, ProductUnit[]> components = LoadReturnCorrections(basePosition.Symbol);

                if (!components.Any()) continue;

                foreach (KeyValuePair<string, ProductUnit[]> item in components)
                {
                    int remainingParts = item.Value.Length;

                    Dictionary<int, string> matchedLines = new();

                    int lp = 0;

                    foreach (ProductUnit part in item.Value)
                    {
                        (int Lp, string Symbol) line = basePositions.FirstOrDefault(p => p.Symbol == part.Symbol && p.Lp > lp);

                        // A part found nowhere after the last match yields the default tuple with
                        // Lp 0, which counts as no match. Since the search needs Lp greater than a
                        // value of at least 0, lines numbered 0 or below never match.
                        int lineLp = line.Lp;
                        string lineSymbol = line.Symbol;
                        if (lineLp != 0)
                        {
                            lp = lineLp;
                            remainingParts--;
                            // Matched line numbers strictly increase, so Add never meets a
                            // duplicate key.
                            matchedLines.Add(lineLp, lineSymbol);
                        }

                        // Checked after every part, but it reaches zero only once, after the last
                        // part matches.
                        if (remainingParts == 0)
                        {
                            OrderPositionSet set = new()
                            {
                                ErpOrderPositionSetItemsIndexs = matchedLines.Keys.ToArray(),
                                OrderPositionBeforeSplitLp = basePosition.Lp,
                                erpId = basePosition.Symbol,
                                OrderPositionBeforeSplitSymbol = item.Key,
                                SetParts = item.Value
                            };

                            sets.Add(set);
                        }
                    }
                }
            }
            return basePositions;
        }

        /// <summary>
        /// Opens a SqlSrv data source and counts with the NEXO or GT variant depending on
        /// CurrentVersion. The using block disposes the source once the count returns.
        /// </summary>
        static public int GetNumberOfOrderReturnPdfForSendToStore()
        {
            using (var dataSource = new SqlSrv())
            {
                return CurrentVersion == WersjaSubiekta.NEXO
                    ? SferaNexo.CountStoreRows(dataSource)
                    : SferaGT.CountMatchingRecords(dataSource);
            }
        }
    }
}
