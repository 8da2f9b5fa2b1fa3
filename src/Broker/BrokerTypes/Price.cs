using System;

namespace Broker.BrokerTypes
{
    /// <summary>
    /// A unit price: net, gross, the VAT rate in percent (23 for 23%) and the currency. Compares
    /// by value, so order lines with the same price group together.
    /// </summary>
    public class Price : IEquatable<Price>
    {
        public decimal price_net { get; set; }
        public decimal price_gross { get; set; }
        public decimal vat_rate { get; set; }
        public string currency { get; set; }

        /// <summary>
        /// Keeps the gross price and recomputes the net one from the VAT rate, rounded to the
        /// given decimals: gross 123 at 23% gives net 100.
        /// </summary>
        public void FromGrossToNet(int decimals = 2)
        {
            price_net = Math.Round(price_gross * 100m / (100m + vat_rate), decimals, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Keeps the net price and recomputes the gross one from the VAT rate, rounded to the
        /// given decimals: net 100 at 23% gives gross 123.
        /// </summary>
        public void FromNetToGross(int decimals = 2)
        {
            price_gross = Math.Round(price_net * (100m + vat_rate) / 100m, decimals, MidpointRounding.AwayFromZero);
        }

        public bool Equals(Price other)
        {
            return other is not null && price_net == other.price_net && price_gross == other.price_gross && vat_rate == other.vat_rate && string.Equals(currency, other.currency, StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Price);
        }

        public override int GetHashCode()
        {
            return price_net.GetHashCode() ^ price_gross.GetHashCode() * 31 ^ vat_rate.GetHashCode() * 17 ^ (currency?.GetHashCode() ?? 0);
        }
    }
}
