/// <summary>
/// Text and number helpers for the values that go between the shop and the ERP.
/// </summary>
public static class StringExtension
{
    /// <summary>
    /// Cuts the text to at most maxLength characters. Null stays null.
    /// </summary>
    public static string Truncate(this string value, int maxLength)
    {
        if (value == null)
            return null;
        if (maxLength <= 0)
            return string.Empty;
        return value.Length <= maxLength ? value : value.Substring(0, maxLength);
    }

    /// <summary>
    /// The same number without trailing zeros: 2.500 gives 2.5 and 3.00 gives 3.
    /// </summary>
    public static decimal Normalize(this decimal value)
    {
        return value / 1.000000000000000000000000000000000m;
    }

    /// <summary>
    /// Joins the texts for display; a result longer than maxLength is cut and ends with "...".
    /// </summary>
    public static string UIFriendlyJoin(this System.Collections.Generic.IEnumerable<string> items, string separator = ", ", int maxLength = int.MaxValue)
    {
        string joined = string.Join(separator, items);
        return joined.Length <= maxLength ? joined : joined.Substring(0, System.Math.Max(0, maxLength - 3)) + "...";
    }
}
