using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Broker.BrokerTypes;
using SubSync2.Properties;

namespace App.Erp.Sync;

/// <summary>
/// Grid row for one product. The Index, type flags and variant ids are hidden from the grid.
/// </summary>
internal class ProductListRow
{
    [Browsable(false)]
    public ProductListItem? Source;

    public bool Check { get; set; }
    public long Id { get; set; }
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

    /// <summary>
    /// The icon follows the product type. A pack wins over a variant, and anything else gets the
    /// plain product icon.
    /// </summary>
    public Image image
    {
        get
        {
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

    public ProductListRow()
    {
        variant_ids = new();
    }

    /// <summary>
    /// Copies the display fields from the source item and clears Status. The variant id list is
    /// taken as it is, not copied.
    /// </summary>
    internal void Apply(ProductListItem product)
    {
        Check = product.is_checked;
        Id = product.id;
        Symbol = product.symbol;
        Name = product.name;
        Status = string.Empty;
        Source = product;
        is_variant = product.is_variant;
        variant_ids = product.variant_ids;
        // The fields are joined with NUL and then turned into spaces. For example, id 12, symbol
        // "AB" and name "Chair" give "12 ab chair".
        Index = $"{product.id}{'\0'}{product.symbol}{'\0'}{product.name}".Replace('\0', ' ').ToLower();
    }

    internal static List<ProductListRow> FromList(List<ProductListItem> products)
    {
        var ret = new List<ProductListRow>();

        foreach (var product in products)
        {
            var item = new ProductListRow();
            item.Apply(product);
            ret.Add(item);
        }

        return ret;
    }
}
