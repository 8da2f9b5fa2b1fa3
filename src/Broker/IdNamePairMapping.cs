using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Maps shop-side pairs (key) to ERP-side pairs (value): payment methods, delivery methods, price
/// levels, VAT rates per country. Keys are matched by id, as IdNamePair compares.
/// </summary>
public class IdNamePairMapping
{
    /// <summary>
    /// One row of the mapping. Properties, not fields, so a grid can bind to them.
    /// </summary>
    public class IdNamePairMappingItem
    {
        public IdNamePair key { get; set; }
        public IdNamePair value { get; set; }

        public IdNamePairMappingItem()
        {
        }

        public IdNamePairMappingItem(IdNamePair key, IdNamePair value)
        {
            this.key = key;
            this.value = value;
        }
    }

    public List<IdNamePairMappingItem> Items { get; set; } = new List<IdNamePairMappingItem>();

    public bool Contains(string id)
    {
        return Find(id) != null;
    }

    public bool Contains(IdNamePair key)
    {
        return key is not null && Contains(key.id);
    }

    /// <summary>
    /// The value of the first row whose key has this id, or null when no row has it.
    /// </summary>
    public IdNamePair GetValue(string id)
    {
        return Find(id)?.value;
    }

    public IdNamePair GetValue(IdNamePair key)
    {
        return key is null ? null : GetValue(key.id);
    }

    /// <summary>
    /// Drops the rows that map nothing: no key, no value, or a value with an empty id.
    /// </summary>
    public void RemoveEmptyItems()
    {
        Items?.RemoveAll(item => item?.key is null || item.value is null || string.IsNullOrEmpty(item.value.id));
    }

    private IdNamePairMappingItem Find(string id)
    {
        return Items?.FirstOrDefault(item => item?.key != null && item.key.id == id);
    }
}
