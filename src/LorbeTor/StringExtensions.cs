using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Broker.BrokerTypes;

namespace LorbeTor
{
    public static class StringExtensions
    {
        public static readonly string Empty = string.Empty;

        private static readonly Regex Pole = new Regex(@"\{([A-Za-z_][A-Za-z0-9_]*(?:\.[A-Za-z_][A-Za-z0-9_]*)*)\}");

        /// <summary>
        /// Fills the template's fields, written {name} or {name.name}, with the order's values
        /// (names as the order's properties, any case): "{full_order_number} {CustomerPayment.city}".
        /// A field the order lacks stays as written; an empty value gives empty text. With
        /// jednaLinia the values' line breaks become spaces, for one-line document fields.
        /// </summary>
        public static string PodstawWartosciPola(this string szablon, Order order, bool jednaLinia = false)
        {
            return Podstaw(szablon, jednaLinia, order);
        }

        /// <summary>
        /// As above, with more values beside the order's: the properties of wartosciDodatkowe,
        /// which win over the order's of the same name.
        /// </summary>
        public static string PodstawWartosciPola(this string szablon, Order order, object wartosciDodatkowe)
        {
            return Podstaw(szablon, false, wartosciDodatkowe, order);
        }

        private static string Podstaw(string szablon, bool jednaLinia, params object[] zrodla)
        {
            if (string.IsNullOrEmpty(szablon))
                return szablon;

            return Pole.Replace(szablon, m =>
            {
                foreach (object zrodlo in zrodla)
                {
                    if (TryGetValue(zrodlo, m.Groups[1].Value.Split('.'), out object value))
                    {
                        string text = Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty;
                        return jednaLinia ? Regex.Replace(text, @"\s*[\r\n]+\s*", " ") : text;
                    }
                }
                return m.Value;
            });
        }

        private static bool TryGetValue(object source, string[] path, out object value)
        {
            value = source;
            if (source == null)
                return false;

            foreach (string name in path)
            {
                // A null on the way gives an empty value.
                if (value == null)
                    return true;

                PropertyInfo property = value.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null)
                    return false;
                value = property.GetValue(value);
            }
            return true;
        }

        /// <summary>
        /// Hides a secret kept in the settings: its UTF-8 bytes XOR-ed with the key's, in Base64.
        /// </summary>
        public static string MaskString(this string value, string key)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            return Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(value), key));
        }

        /// <summary>
        /// Reverses MaskString; text that is not Base64 throws FormatException.
        /// </summary>
        public static string UnmaskString(string value, string key)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            return Encoding.UTF8.GetString(Xor(Convert.FromBase64String(value), key));
        }

        private static byte[] Xor(byte[] data, string key)
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            for (int i = 0; i < data.Length && keyBytes.Length > 0; i++)
            {
                data[i] ^= keyBytes[i % keyBytes.Length];
            }
            return data;
        }
    }
}
