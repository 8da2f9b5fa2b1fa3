/*
 * Merges orders that share the same CustomerPayment and CustomerShipping into one order each, then
 * merges identical positions within each merged order. AggregateOrders sorts by id, so the lowest
 * id in a group is cloned as the base, and a group holding a single order passes through as that
 * clone. AggregateOrderPositions sums the quantities of positions that match in symbol, name,
 * type, notes and Price. Depending on a setting, it can also keep only one shipping line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Broker.BrokerTypes;

namespace SOLVONIX.Helpers
{
    public class OrdersHelper
    {
        public static IEnumerable<Order> AggregateOrders(IEnumerable<Order> orders)
        {
            var result = new List<Order>();
            // The anonymous-type key compares its members with their own Equals, so the grouping
            // depends on how those types define equality.
            var aggregateOrders = orders.OrderBy(d => d.id).GroupBy(d => new { d.CustomerPayment, d.CustomerShipping });
            foreach (var order in aggregateOrders)
            {
                var aggrOrder = (Order)order.First().Clone();
                if (order.Count() > 1)
                {
                    // For example, totals of 100 and 50 give 150; total_currency is summed the
                    // same way, with no check that the currencies match.
                    aggrOrder.total = order.Sum(d => d.total);
                    aggrOrder.total_currency = order.Sum(d => d.total_currency);
                    aggrOrder.attachments = new List<Order.Attachment>();
                    aggrOrder.Positions = new List<OrderPosition>();
                    // Records the ids of every merged order, lowest first.
                    aggrOrder.aggr_orders_ids = new List<long>(order.Select(d => d.id));

                    foreach (var d in order)
                    {
                        if (d.Positions != null && aggrOrder.Positions != null)
                            aggrOrder.Positions.AddRange(d.Positions);

                        if (d.attachments != null && aggrOrder.attachments != null)
                            aggrOrder.attachments.AddRange(d.attachments);

                    }

                    // Positions from different source orders that match on every key field
                    // collapse into one line here.
                    aggrOrder.Positions = AggregateOrderPositions(aggrOrder.Positions).ToList();
                }

                result.Add(aggrOrder);
            }

            return result;
        }

        private static IEnumerable<OrderPosition> AggregateOrderPositions(IEnumerable<OrderPosition> positions)
        {
            var aggregateShippingCosts =
                Settings.GetBool(Params.aggregate_OrderPositionShippingCost);

            var result = new List<OrderPosition>();
            var aggregateProducts = positions.GroupBy(d => new { d.symbol, d.name, d.type, d.notes, d.Price });
            foreach (var product in aggregateProducts)
            {
                if (product.Count() > 1)
                {
                    // The clone keeps the first position's other fields; for example, quantities 2
                    // and 3 give 5.
                    var aggrPosition = (OrderPosition)product.First().Clone();
                    aggrPosition.quantity = product.Sum(d => d.quantity);
                    result.Add(aggrPosition);
                }
                else
                {
                    result.Add(product.First());
                }
            }

            if (aggregateShippingCosts)
            {
                // With the setting on and more than one shipping line left, the first is kept and
                // the rest are dropped, with their prices not added.
                if (result.Where(d => d.type == Broker.BrokerTypes.OrderPosition.PositionType.Shipping).Count() > 1)
                {
                    var shipping = result.Where(d => d.type == Broker.BrokerTypes.OrderPosition.PositionType.Shipping).First();
                    result.RemoveAll(d => d.type == Broker.BrokerTypes.OrderPosition.PositionType.Shipping);
                    result.Add(shipping);
                }
            }

            // OrderBy is stable, so positions of the same type keep their grouping order.
            return result.OrderBy(d => d.type);
        }
    }
}
