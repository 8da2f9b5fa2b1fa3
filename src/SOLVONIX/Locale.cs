using System.Globalization;

namespace SOLVONIX
{
    /// <summary>
    /// The culture texts for the user are formatted in.
    /// </summary>
    internal static class Locale
    {
        internal static class Texts
        {
            internal static readonly CultureInfo PL = CultureInfo.GetCultureInfo("pl-PL");
        }
    }

    /// <summary>
    /// What to do when no tax rule fits an order: go on without one, or stop the import.
    /// </summary>
    public enum ErrorHandling { Ignoruj, Wylacz }

    /// <summary>
    /// Setting keys of the order helpers, hidden like the program's other keys.
    /// </summary>
    internal static class Params
    {
        internal static string aggregate_OrderPositionShippingCost => App.Resources2.StringTable.Cache[9487] ?? App.Resources2.StringTable.DecodeAndCache(9487, 0, 0);
    }
}
