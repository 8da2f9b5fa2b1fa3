using System;
using System.Globalization;
using System.Linq;

namespace Temu.Client.Model
{
    internal static class CountryCodeConverter
    {
        /// <summary>
        /// Kod ISO (dwie litery) kraju podanego nazwą angielską, rodzimą lub kodem. Nazwa nieznana
        /// wraca bez zmian.
        /// </summary>
        public static string GetIsoCountryCode(string countryName)
        {
            if (string.IsNullOrWhiteSpace(countryName))
            {
                return countryName;
            }

            var name = countryName.Trim();
            var region = CultureInfo.GetCultures(CultureTypes.SpecificCultures)
                .Select(c => { try { return new RegionInfo(c.Name); } catch (ArgumentException) { return null; } })
                .FirstOrDefault(r => r != null && (string.Equals(r.EnglishName, name, StringComparison.OrdinalIgnoreCase)
                                                || string.Equals(r.NativeName, name, StringComparison.OrdinalIgnoreCase)
                                                || string.Equals(r.TwoLetterISORegionName, name, StringComparison.OrdinalIgnoreCase)));

            return region?.TwoLetterISORegionName ?? countryName;
        }
    }
}
