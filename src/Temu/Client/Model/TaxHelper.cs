using Temu.Config;

namespace Temu.Client.Model
{
    internal static class TaxHelper
    {
        /// <summary>
        /// Stawka VAT z odpowiedzi jest pomnożona przez ResponseVatRateDividerToFullInt; wynik w pełnych procentach (23)
        /// </summary>
        public static decimal GetVatRate(int responseTaxRate)
        {
            return (decimal)responseTaxRate / TemuConstants.Response.ResponseVatRateDividerToFullInt;
        }
    }
}
