/*
 * Defines XML-serializable classes for a startup configuration document rooted at a "Cfg" element.
 * It also defines two plain data classes, a product action and a product filter, that render
 * Polish descriptions through ToString. The config classes nest: Config holds a cfgStartup, which
 * holds server, auth mode and database strings plus two credential elements whose text carries an
 * "encrypted" byte attribute. ProductAction pairs a mode and a parameter kind with either a tag
 * enum or a numeric id. ProductFilter holds group and feature lists and nullable flags, where null
 * means the criterion is not applied; ToString, Any and GetActiveFiltersCount all read these same
 * fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
namespace SOLVONIX
{
    /// <summary>
    /// The outer class has no members of its own and only nests the config types, so callers name
    /// them as PlikKonfiguracyjny.Config and so on.
    /// </summary>
    public class PlikKonfiguracyjny
    {
        [Serializable]
        [DesignerCategory("code")]
        [XmlType(AnonymousType = true)]
        [XmlRoot(ElementName = "Cfg", Namespace = "", IsNullable = false)]
        public class Config
        {
            [XmlElement("startup", typeof(cfgStartup))]
            public cfgStartup startup { get; set; }
        }

        [Serializable]
        [DesignerCategory("code")]
        [XmlType(AnonymousType = true)]
        public class cfgStartup
        {
            private cfgStartupSql_login sql_loginField;

            private cfgStartupLogin loginField;

            [XmlElement("sql_server")]
            public string sql_server { get; set; }

            [XmlElement("auth_mode")]
            public string auth_mode { get; set; }

            /// <summary>
            /// Maps the sql_login element to an object rather than a string so that its "encrypted"
            /// attribute can be read alongside its text.
            /// </summary>
            [XmlElement("sql_login")]
            public cfgStartupSql_login sql_login
            {
                get
                {
                    return this.sql_loginField;
                }
                set
                {
                    this.sql_loginField = value;
                }
            }

            [XmlElement("database")]
            public string database { get; set; }

            [XmlElement("login")]
            public cfgStartupLogin login
            {
                get
                {
                    return this.loginField;
                }
                set
                {
                    this.loginField = value;
                }
            }
        }

        [Serializable]
        [DesignerCategory("code")]
        [XmlType(AnonymousType = true)]
        public class cfgStartupSql_login
        {
            private string valueField;

            /// <summary>
            /// Read as a byte, so the attribute text must parse as a number from 0 to 255 or
            /// deserialization fails; a missing attribute leaves it at 0.
            /// </summary>
            [XmlAttribute("encrypted")]
            public byte encrypted { get; set; }

            [XmlText]
            public string Value
            {
                get
                {
                    return this.valueField;
                }
                set
                {
                    this.valueField = value;
                }
            }
        }

        [Serializable]
        [DesignerCategory("code")]
        [XmlType(AnonymousType = true)]
        public class cfgStartupLogin
        {
            private string valueField;

            /// <summary>
            /// Same layout as cfgStartupSql_login: an "encrypted" byte attribute plus the element's
            /// text as Value.
            /// </summary>
            [XmlAttribute("encrypted")]
            public byte encrypted { get; set; }

            [XmlText]
            public string Value
            {
                get
                {
                    return this.valueField;
                }
                set
                {
                    this.valueField = value;
                }
            }
        }
    }

    public class ProductAction
    {
        /// <summary>
        /// The numeric values matter, because ProductAction.ToString prints the chosen tag with
        /// format "D", giving its number rather than its name or description.
        /// </summary>
        public enum Znaczniki
        {
            Brak = 0,

            [Description("Do sklepu internetowego")]
            DoSklepuInternetowego = 1,

            [Description("Do serwisu aukcyjnego")]
            DoSerwisuAukcyjnego = 2,

            [Description("Do sprzedaży mobilnej")]
            DoSprzedazyMobilnej = 3,
        }

        public enum Modes
        {
            Brak = 0,
            Przypisz = 1,
            Usuń     = 2,
        }

        public enum Parameters
        {
            Brak = 0,
            Znacznik = 1,
            Cechę    = 2,
            Grupę    = 3,
        }

        public ProductAction.Modes mode { get; set; }

        public ProductAction.Parameters parameter { get; set; }

        public ProductAction.Znaczniki znacznik { get; set; }

        public int? id { get; set; }

        public override string ToString()
        {
            string text = "";
            text += ((mode == Modes.Przypisz) ? "Przypisz" : ((mode != Modes.Usuń) ? "" : "Usuń"));
            text += " ";
            text += ((parameter == Parameters.Znacznik) ? "znacznik" : ((parameter == Parameters.Grupę) ? "grupę" : ((parameter != Parameters.Cechę) ? "" : "cechę")));
            text += " ";
            // Only the Znacznik parameter prints the tag number, so Przypisz with Znacznik and
            // DoSerwisuAukcyjnego gives "Przypisz znacznik 2". Every other parameter, Brak
            // included, prints the id, and a null id yields just "id=".
            text = ((parameter != Parameters.Znacznik) ? (text + $"id={id}") : (text + znacznik.ToString("D")));
            return text;
        }
    }

    public class ProductFilter
    {
        public IdNamePair[] groups { get; set; }

        public IdNamePair[] features { get; set; }

        public bool? SklepInternetowy { get; set; }

        public bool? SerwisAukcyjny { get; set; }

        public bool? SprzedazMobilna { get; set; }

        public bool? Nowe { get; set; }

        public bool? StanMagazynowy { get; set; }

        public ProductFilter()
        {
        }

        /// <summary>
        /// ToArray copies both sequences, so later changes to the caller's collections do not reach
        /// the filter; a null sequence makes ToArray throw ArgumentNullException.
        /// </summary>
        public ProductFilter(IEnumerable<IdNamePair> groups, IEnumerable<IdNamePair> features, bool? SklepInternetowy, bool? SerwisAukcyjny, bool? SprzedazMobilna, bool? Nowe, bool? StanMagazynowy)
        {
            this.groups = groups.ToArray();
            this.features = features.ToArray();
            this.SklepInternetowy = SklepInternetowy;
            this.SerwisAukcyjny = SerwisAukcyjny;
            this.SprzedazMobilna = SprzedazMobilna;
            this.Nowe = Nowe;
            this.StanMagazynowy = StanMagazynowy;
        }

        public override string ToString()
        {
            string text = "";
            // The group and feature section is added only when at least one of the two lists is
            // non-null and non-empty.
            if ((groups != null && groups.Any()) || (features != null && features.Any()))
            {
                string groupsText = "";
                string featuresText = "";
                if (groups != null && groups.Any())
                {
                    groupsText = "grup: " + string.Join(", ", groups.Select((IdNamePair c) => c.name));
                }

                if (features != null && features.Any())
                {
                    featuresText = "cech: " + string.Join(", ", features.Select((IdNamePair c) => c.name));
                }

                text = groupsText;
                // The "; " separator goes in only when feature text exists, so groups alone
                // produce no dangling separator.
                if (!string.IsNullOrWhiteSpace(featuresText))
                {
                    text += "; ";
                }

                text += featuresText;
                text += ")";
            }

            // Each flag adds one phrase for true and another for false, and nothing when null,
            // always in this fixed order.
            if (SklepInternetowy == false)
            {
                text += "niebędące w sklepie internetowym; ";
            }

            if (SklepInternetowy == true)
            {
                text += "będące w sklepie internetowym; ";
            }

            if (SerwisAukcyjny == false)
            {
                text += "niebędące w serwisie aukcyjnym; ";
            }

            if (SerwisAukcyjny == true)
            {
                text += "będące w serwisie aukcyjnym; ";
            }

            if (SprzedazMobilna == false)
            {
                text += "niebędące w mobilnej sprzedaży; ";
            }

            if (SprzedazMobilna == true)
            {
                text += "będące w mobilnej sprzedaży; ";
            }

            if (Nowe == true)
            {
                text += "nowe; ";
            }

            // For Nowe, false is rendered as "kupione" rather than as a negated form.
            if (Nowe == false)
            {
                text += "kupione; ";
            }

            if (StanMagazynowy == true)
            {
                text += "będące na stanie; ";
            }

            if (StanMagazynowy == false)
            {
                text += "niebędące na stanie; ";
            }

            // Trim removes only the last trailing space, so the final ";" stays. With only
            // SklepInternetowy=true set, the result is "będące w sklepie internetowym;"; with
            // nothing set, it is "Brak".
            return string.IsNullOrWhiteSpace(text) ? "Brak" : text.Trim();
        }

        public bool Any()
        {
            // A flag set to false still counts as an active criterion, since only null means "not
            // filtered". Empty lists do not count, so this returns true exactly when
            // GetActiveFiltersCount is above zero.
            return (groups != null && groups.Any()) || (features != null && features.Any()) || SklepInternetowy.HasValue || SerwisAukcyjny.HasValue || SprzedazMobilna.HasValue || Nowe.HasValue || StanMagazynowy.HasValue;
        }

        public int GetActiveFiltersCount()
        {
            int num = 0;
            // Each group and each feature counts separately. For example, two groups, one feature
            // and Nowe=false give 2 + 1 + 1 = 4.
            num += ((groups?.Count() ?? 0) + (features?.Count() ?? 0));
            if (SklepInternetowy.HasValue)
            {
                num++;
            }

            if (SerwisAukcyjny.HasValue)
            {
                num++;
            }

            if (SprzedazMobilna.HasValue)
            {
                num++;
            }

            if (Nowe.HasValue)
            {
                num++;
            }

            if (StanMagazynowy.HasValue)
            {
                num++;
            }

            return num;
        }
    }
}
