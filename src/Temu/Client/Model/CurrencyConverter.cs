using System.Collections.Generic;

namespace Temu.Client.Model
{
    /// <summary>
    /// Kwoty w odpowiedziach zamówień są w najmniejszej jednostce waluty (grosze, centy)
    /// </summary>
    internal static class CurrencyConverter
    {
        // ISO 4217: waluty bez części ułamkowej
        private static readonly HashSet<string> ZeroDecimalCurrencies = new HashSet<string>
        {
            "BIF", "CLP", "DJF", "GNF", "ISK", "JPY", "KMF", "KRW", "PYG", "RWF", "UGX", "UYI", "VND", "VUV", "XAF", "XOF", "XPF"
        };

        public static decimal ToMainUnit(string currency, int amount)
        {
            return ZeroDecimalCurrencies.Contains((currency ?? string.Empty).ToUpperInvariant()) ? amount : amount / 100m;
        }
    }
}
