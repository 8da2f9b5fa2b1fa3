using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Broker.BrokerTypes
{
    /// <summary>
    /// A buyer or a delivery address. A customer with a VAT id is a company. Two customers are
    /// equal when all their data fields are equal (ExtendedProperties aside), so orders of one
    /// buyer to one address group together.
    /// </summary>
    public class Customer : IEquatable<Customer>
    {
        public enum NormalizePhoneStyle
        {
            /// <summary>
            /// A Polish number as its 9 national digits, without the +48 prefix; a foreign number
            /// as + and its digits.
            /// </summary>
            PolishStyle
        }

        private const string HomeCountry = "PL";

        public string id { get; set; }
        public string symbol { get; set; }
        public string name { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string email { get; set; }
        public string phone { get; set; }
        public string address { get; set; }
        public string building_number { get; set; }
        public string apartment_number { get; set; }
        public string postcode { get; set; }
        public string city { get; set; }
        public string voivodeship { get; set; }
        public string country_iso_code { get; set; }
        public string vat_id { get; set; }
        public List<XElement> ExtendedProperties { get; set; } = new List<XElement>();

        public bool IsCompany()
        {
            return !string.IsNullOrWhiteSpace(vat_id);
        }

        /// <summary>
        /// No country counts as the home country.
        /// </summary>
        public bool IsDomestic()
        {
            return string.IsNullOrWhiteSpace(country_iso_code) || string.Equals(country_iso_code.Trim(), HomeCountry, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True when the customer has no name, address or contact data at all.
        /// </summary>
        public bool IsEmpty()
        {
            return new[] { name, first_name, last_name, email, phone, address, building_number, apartment_number, postcode, city, vat_id }
                .All(string.IsNullOrWhiteSpace);
        }

        /// <summary>
        /// First and last name, or the company name when there is no person's name.
        /// </summary>
        public string GetFullName()
        {
            string fullName = ((first_name ?? "").Trim() + " " + (last_name ?? "").Trim()).Trim();
            return fullName.Length > 0 ? fullName : (name ?? "").Trim();
        }

        /// <summary>
        /// The company name, or the person's name when there is no company name.
        /// </summary>
        public string GetFormattedName()
        {
            return string.IsNullOrWhiteSpace(name) ? GetFullName() : name.Trim();
        }

        /// <summary>
        /// The VAT id in upper case without spaces, dashes or dots: "pl 123-456-32-18" gives
        /// "PL1234563218". Null when there is none.
        /// </summary>
        public string GetNormalizedVatId()
        {
            if (string.IsNullOrWhiteSpace(vat_id))
                return null;
            return new string(vat_id.Where(char.IsLetterOrDigit).ToArray()).ToUpperInvariant();
        }

        /// <summary>
        /// Throws when the customer cannot be saved in the ERP: without any name, or, when a symbol
        /// is required, without a symbol.
        /// </summary>
        public void TryValidate(bool symbolRequired)
        {
            if (string.IsNullOrWhiteSpace(GetFormattedName()))
                throw new Exception("Klient nie ma nazwy ani imienia i nazwiska.");
            if (symbolRequired && string.IsNullOrWhiteSpace(symbol))
                throw new Exception("Klient " + GetFormattedName() + " nie ma symbolu.");
        }

        /// <summary>
        /// The phone number as orders carry it; see NormalizePhone.
        /// </summary>
        public static string Format(string phone)
        {
            return NormalizePhone(phone, NormalizePhoneStyle.PolishStyle);
        }

        /// <summary>
        /// Keeps only the digits (and a leading +). In PolishStyle "+48 601-234-567", "0048601234567"
        /// and "601 234 567" all give "601234567"; "+49 30 1234567" gives "+49301234567". Null and
        /// blank stay as they are.
        /// </summary>
        public static string NormalizePhone(string phone, NormalizePhoneStyle style)
        {
            if (string.IsNullOrWhiteSpace(phone))
                return phone;

            string trimmed = phone.Trim();
            bool international = trimmed.StartsWith("+");
            var digits = new StringBuilder();
            foreach (char c in trimmed)
            {
                if (char.IsDigit(c))
                    digits.Append(c);
            }
            string number = digits.ToString();
            if (!international && number.StartsWith("00"))
            {
                international = true;
                number = number.Substring(2);
            }

            if (number.StartsWith("48") && number.Length == 11)
                return number.Substring(2);
            return international ? "+" + number : number;
        }

        public bool Equals(Customer other)
        {
            return other is not null && Fields().SequenceEqual(other.Fields(), StringComparer.Ordinal);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Customer);
        }

        public override int GetHashCode()
        {
            int hash = 17;
            foreach (string field in Fields())
                hash = hash * 31 + (field?.GetHashCode() ?? 0);
            return hash;
        }

        private IEnumerable<string> Fields()
        {
            return new[] { id, symbol, name, first_name, last_name, email, phone, address, building_number, apartment_number, postcode, city, voivodeship, country_iso_code, vat_id };
        }
    }
}
