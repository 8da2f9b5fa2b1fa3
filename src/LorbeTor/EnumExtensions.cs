using System;
using System.ComponentModel;
using System.Linq;

namespace LorbeTor
{
    /// <summary>
    /// Enum values as combo box options. An option's label is the value's [Description], or its
    /// name when it has none.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// One option per value, with the value's name as id: "[Pomin] Pomiń".
        /// </summary>
        public static IdNamePair[] GetOptionsWithLabels(this Type enumType)
        {
            return Enum.GetValues(enumType).Cast<Enum>().Select(v => GetEnumValueAsIdNamePair(enumType, v)).ToArray();
        }

        /// <summary>
        /// One option per value, with the value's number as id: "[2] Pomiń".
        /// </summary>
        public static IdNamePair[] GetOptionsWithId(Type enumType)
        {
            return Enum.GetValues(enumType).Cast<Enum>().Select(v => new IdNamePair(Convert.ToInt64(v), v.GetEnumValueAsText(enumType))).ToArray();
        }

        /// <summary>
        /// The option GetOptionsWithLabels makes for this value.
        /// </summary>
        public static IdNamePair GetEnumValueAsIdNamePair(Type enumType, Enum value)
        {
            return new IdNamePair(Enum.GetName(enumType, value), value.GetEnumValueAsText(enumType));
        }

        public static string GetEnumValueAsText(this Enum value, Type enumType)
        {
            string name = Enum.GetName(enumType, value);
            if (name == null)
                return value.ToString();

            var description = enumType.GetField(name)?.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault() as DescriptionAttribute;
            return description?.Description ?? name;
        }

        /// <summary>
        /// Reads an option's text back: "[id] label" or a bare id (a value's name or number), else
        /// a label alone. Text that names no value gives defaultValue.
        /// </summary>
        public static T ParseEnum<T>(this string text, T defaultValue, bool ignoreCase = false) where T : struct
        {
            if (string.IsNullOrWhiteSpace(text))
                return defaultValue;

            string id = IdNamePair.Parse(text.Trim()).id;
            if (Enum.TryParse(id, ignoreCase, out T value) && Enum.IsDefined(typeof(T), value))
                return value;

            StringComparison comparison = ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture;
            foreach (Enum candidate in Enum.GetValues(typeof(T)))
            {
                if (string.Equals(candidate.GetEnumValueAsText(typeof(T)), text.Trim(), comparison))
                    return (T)(object)candidate;
            }

            return defaultValue;
        }
    }
}
