using System;
using System.Collections.Specialized;

/// <summary>
/// An id with its display name: statuses, stores, price levels, mapping entries and combo box
/// items. ToString gives the text a combo box shows and a setting stores, and Parse reads that
/// text back. Two pairs are equal when their ids are equal; the name is only the label, so a
/// stored value still matches after its label changes.
/// </summary>
public class IdNamePair : IEquatable<IdNamePair>
{
    /// <summary>
    /// The "nothing chosen" entry: empty id and empty name.
    /// </summary>
    public static readonly IdNamePair Empty = new IdNamePair(string.Empty, string.Empty);

    public string id { get; set; }
    public string name { get; set; }

    public IdNamePair()
    {
    }

    /// <summary>
    /// Numeric ids are kept as their invariant text, so 5 and "5" make the same pair.
    /// </summary>
    public IdNamePair(object id, string name)
    {
        this.id = Convert.ToString(id, System.Globalization.CultureInfo.InvariantCulture);
        this.name = name;
    }

    /// <summary>
    /// pole is the id (a field's key, a code) and nazwa its name.
    /// </summary>
    public IdNamePair(string pole, string nazwa)
        : this((object)pole, nazwa)
    {
    }

    /// <summary>
    /// A query row: the first column is the id and the second the name. A missing second column
    /// or a database null gives an empty name.
    /// </summary>
    public IdNamePair(OrderedDictionary row)
        : this(row.Count > 0 ? ValueOrEmpty(row[0]) : string.Empty, row.Count > 1 ? ValueOrEmpty(row[1]) : string.Empty)
    {
    }

    private static string ValueOrEmpty(object value)
    {
        return value == null || value is DBNull ? string.Empty : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// "[id] name". A pair without an id shows only its name, and one without a name only its id.
    /// </summary>
    public override string ToString()
    {
        if (string.IsNullOrEmpty(id))
            return name ?? string.Empty;
        if (string.IsNullOrEmpty(name))
            return id;
        return "[" + id + "] " + name;
    }

    /// <summary>
    /// Reads what ToString writes. Text that does not start with a bracketed id is taken whole as
    /// the id, so a setting that stores the bare id parses to the same pair. Null or empty text
    /// gives a pair with an empty id and name, never null.
    /// </summary>
    public static IdNamePair Parse(string text)
    {
        if (string.IsNullOrEmpty(text))
            return new IdNamePair(string.Empty, string.Empty);

        if (text.StartsWith("["))
        {
            int end = text.IndexOf("] ", StringComparison.Ordinal);
            if (end > 0)
                return new IdNamePair(text.Substring(1, end - 1), text.Substring(end + 2));
        }
        return new IdNamePair(text, string.Empty);
    }

    public bool Equals(IdNamePair other)
    {
        return other is not null && string.Equals(id ?? string.Empty, other.id ?? string.Empty, StringComparison.Ordinal);
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as IdNamePair);
    }

    public override int GetHashCode()
    {
        return (id ?? string.Empty).GetHashCode();
    }

    public static bool operator ==(IdNamePair a, IdNamePair b)
    {
        return a is null ? b is null : a.Equals(b);
    }

    public static bool operator !=(IdNamePair a, IdNamePair b)
    {
        return !(a == b);
    }
}
