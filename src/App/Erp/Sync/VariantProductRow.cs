/*
 * One row of a variable product's grid; a row with no ID stands for the main product itself.
 */
using System.ComponentModel;
using System.Linq;
using Broker.BrokerTypes;

namespace App.Erp.Sync;

internal class VariantProductRow
{
    public long? ID { get; set; }
    public string Model { get; set; }
    public string Nazwa { get; set; }
    public string Symbol { get; set; }
    public string Atrybuty { get; set; }

    [Browsable(false)]
    public VariableProduct product { get; set; }

    /// <summary>
    /// Blank parts, including a null ID, are dropped, e.g. ID 7 and Model " X1 " give "7 x1".
    /// </summary>
    public string Index => string.Join(" ", new[] { ID.ToString(), Model, Nazwa, Symbol, Atrybuty }
        .Where(s => !string.IsNullOrWhiteSpace(s))
        .Select(s => s.ToLower().Trim()));

    public bool IsMainProduct => !ID.HasValue;
}
