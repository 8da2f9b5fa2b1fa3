/*
 * Wraps each ProductListItem as a grid row. Apply copies the item's check state, id, symbol, name
 * and variant data onto bindable properties, keeps the item itself, clears Status and builds a
 * lowercase search Index; FromListItems does this once per item. The image and StatusIcon getters
 * choose resources from the pack/variant flags and from CurrentStatus. Members marked
 * Browsable(false) stay off property-bound grid columns.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Broker.BrokerTypes;
using SubSync2.Properties;

namespace App.Erp.Sync;

internal class ProductRow
{
    public enum Statuses { None, OK, Warning, Error }

    [Browsable(false)]
    public ProductListItem? item;

    public bool IsChecked { get; set; }
    public long ID { get; set; }
    public string Symbol { get; set; }
    public string Name { get; set; }
    public string Status { get; set; }
    [Browsable(false)]
    public string? Index { get; set; }
    [Browsable(false)]
    public bool is_pack { get; set; }
    [Browsable(false)]
    public bool is_variant { get; set; }
    [Browsable(false)]
    public List<long> variant_ids { get; set; }

    public Image image
    {
        get
        {
            // is_pack is tested first, so a row flagged both as pack and as variant shows the pack
            // image.
            if (is_pack)
            {
                return Resources.Pack;
            }
            else if (is_variant)
            {
                return Resources.variant;
            }
            else return Resources.product;
        }
    }

    [Browsable(false)]
    public Statuses CurrentStatus { get; set; }

    /// <summary>
    /// The change tracker marks a product added since the last run with the Nowe_produkty bit.
    /// </summary>
    [Browsable(false)]
    public bool IsNewProduct => ((item?.changes_mask ?? 0) & (long)SOLVONIX.ZakresSynchronizacji.Nowe_produkty) != 0;

    /// <summary>
    /// The icon of the row's last result.
    /// </summary>
    public Image StatusIcon
    {
        get
        {
            switch (CurrentStatus)
            {
                case Statuses.OK: return Resources.IconOk;
                case Statuses.Warning: return Resources.IconWarn;
                case Statuses.Error: return Resources.IconError;
                // Statuses.None, the default, gives no icon.
                default: return null;
            }
        }
    }

    public ProductRow()
    {
        // A row made without Apply still has an empty list; Apply then assigns the item's own list
        // object, so the row and the item share it.
        variant_ids = new();
    }

    internal void SetStatusText(string text)
    {
        // A null text becomes an empty string, so Status is not set to null here.
        Status = text ?? string.Empty;
    }

    /// <summary>
    /// The shop's message for the row's command; an empty message keeps the text there is.
    /// </summary>
    internal void SetCommandMessage(string message)
    {
        if (!string.IsNullOrEmpty(message))
            Status = message;
    }

    internal void Apply(ProductListItem product)
    {
        IsChecked = product.is_checked;
        ID = product.id;
        Symbol = product.symbol;
        Name = product.name;
        // Clearing Status drops any message left from an earlier Apply on the same row.
        Status = string.Empty;
        item = product;
        is_variant = product.is_variant;
        variant_ids = product.variant_ids;
        // The NUL separators are turned into spaces before lowercasing, e.g. id 42, symbol "AB-1",
        // name "Mug" gives "42 ab-1 mug".
        Index = $"{product.id}{'\0'}{product.symbol}{'\0'}{product.name}".Replace('\0', ' ').ToLower();
    }

    /// <summary>
    /// Rows come out in the input's order; an empty input gives an empty list.
    /// </summary>
    internal static List<ProductRow> FromListItems(IEnumerable<ProductListItem> products)
    {
        var ret = new List<ProductRow>();

        foreach (var product in products)
        {
            var row = new ProductRow();
            row.Apply(product);
            ret.Add(row);
        }

        return ret;
    }
}
