/*
 * Text helpers: placeholder substitution with an optional check for placeholders left unfilled,
 * splitting a SQL script at GO separator lines, and title-casing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace SOLVONIX.Helpers
{
    public static class StringFormatter
    {
        public static string Format(string s, Param values, bool validate = false)
        {
            for (int n = 0; n < values.Count; n++)
                s = s.Replace("{" + values.GetKey(n) + "}", values.Get(n));

            if (validate)
                Validate(s);

            return s;
        }

        /// <summary>
        /// Throws on the first {name} still present, and a doubled {{ is skipped. Example: "a {x}
        /// b" throws naming x; "{{x}" passes, because the second brace is consumed with the first.
        /// </summary>
        static void Validate(string input)
        {
            var placeholder = "";
            var detect = false;
            var length = input.Length;
            for (var i = 0; i < length; i++)
            {
                // A '{' as the final character is ignored.
                if (input[i] == '{' && i + 1 < length)
                {
                    if (input[i + 1] == '{')
                    {
                        i++;
                        continue;
                    }
                    else
                    {
                        detect = true;
                        placeholder = "";
                        continue;
                    }
                }
                else if (detect)
                {
                    if (input[i] == '}')
                    {
                        detect = false;
                        throw new Exception("Wykryto niewypełniony parametr: {" + placeholder + "}");
                    }
                    else
                    {
                        placeholder += input[i];
                    }
                }

            }
        }

        /// <summary>
        /// Extract every sql statement within a sqlScript
        /// </summary>
        /// <param name="sqlScript"></param>
        /// <returns>Collection of strings contains a single command or script </returns>
        public static IEnumerable<string> SplitSqlStatements(string sqlScript)
        {
            // Splits at lines holding only GO in any letter case, optionally followed by
            // brace-wrapped text. Because that text is a capture group, Regex.Split also returns
            // it as an extra element.
            var statements = Regex.Split(sqlScript, @"^\s*GO\s*({.*})*$",
                RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace | RegexOptions.IgnoreCase);

            // Drops blank pieces and trims spaces and line breaks, but not tabs.
            return statements.Where(c => !string.IsNullOrWhiteSpace(c)).Select(c => c.Trim(new char[] { ' ', '\r', '\n' }));
        }

        public static string UppercaseFirst(this string s)
        {
            string output = s;

            // Check for empty string.
            if (!string.IsNullOrWhiteSpace(output))
            {
                // Lowercasing first lets ToTitleCase change all-caps words, which it otherwise
                // leaves as they are: "HELLO world" becomes "Hello World". The result depends on
                // the current culture.
                output = output.ToLower();

                var textinfo = System.Globalization.CultureInfo.CurrentCulture.TextInfo;

                output = textinfo.ToTitleCase(output);
            }

            // Will be empty string or original string if original string is white space.
            return output;
        }
    }
}
