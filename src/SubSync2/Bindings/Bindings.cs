using System;
using System.Globalization;

namespace SOLVONIX.Bindings
{
    /// <summary>
    /// A grid row that may point at an ERP document; the grid's "show document" item reads it.
    /// </summary>
    public abstract class DocumentRow
    {
        public string Document { get; set; }
    }
}

namespace SubSync2.Bindings
{
    /// <summary>
    /// Common part of the checkable list rows: the check box, the import mark and the lower-cased
    /// text the filter searches.
    /// </summary>
    public abstract class Binding_CustomDataTableBase : SOLVONIX.Bindings.DocumentRow
    {
        [Header("", 0, true)]
        public bool Check { get; set; }

        [Header("", 0, true)]
        public object Exported { get; set; }

        [System.ComponentModel.Browsable(false)]
        public string Index { get; set; }
    }

    /// <summary>
    /// Column caption, fill weight (0 keeps the grid's default) and visibility of a bound property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class HeaderAttribute : Attribute
    {
        public string Name { get; }
        public int FillWeight { get; }
        public bool Visible { get; }

        public HeaderAttribute(string name, int fillWeight, bool visible)
        {
            Name = name;
            FillWeight = fillWeight;
            Visible = visible;
        }
    }

    /// <summary>
    /// An amount with its currency; sorts by amount.
    /// </summary>
    public class Money : IComparable
    {
        public decimal Amount { get; }
        public string Currency { get; }

        public Money(decimal amount, string currency)
        {
            Amount = amount;
            Currency = currency;
        }

        public int CompareTo(object obj)
        {
            return obj is Money other ? Amount.CompareTo(other.Amount) : 1;
        }

        public override string ToString()
        {
            return Amount.ToString("N2", CultureInfo.CurrentCulture) + (string.IsNullOrEmpty(Currency) ? "" : " " + Currency);
        }
    }
}
