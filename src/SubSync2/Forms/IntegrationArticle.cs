using System;

namespace SubSync2.Forms
{
    /// <summary>
    /// The feedback values kept for each product in the integration table; their names are the
    /// table's columns that ResetFeedbackForm clears.
    /// </summary>
    public class IntegrationArticle
    {
        public decimal? RealnaDostepnoscWMomencieOstatniejOperacji { get; set; }
        public DateTime? ostatniaDataAktStanu { get; set; }
        public decimal? RealnaDostepnoscWFBA { get; set; }
        public DateTime? ostatniaAktualizacjaCenTowarow { get; set; }
        public DateTime? ostatniaAktualizacjaWariantTowarow { get; set; }
        public DateTime? TimestampLastConfigurePublished { get; set; }
    }

    internal static class DateTimeSqlExtensions
    {
        /// <summary>
        /// The date as SQL Server reads it whatever its language: "2024-05-01T13:45:00".
        /// </summary>
        public static string ToStringSql(this DateTime value)
        {
            return value.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
