using System;
using System.Collections.Generic;
using System.Linq;
using App.Resources2;
using Broker.BrokerTypes;
using LorbeTor;

namespace SOLVONIX
{
    // What the settings window (ConfigForm, TaxRuleForm) asks of the ERP layer: its option lists,
    // the JPK_VAT markers of tax rules and the connection the price-level check runs over.
    public abstract partial class Sfera
    {
        /// <summary>
        /// The kinds of document an order can be imported as, by their names (ZK, FS_PA, ...).
        /// Every version offers the same kinds.
        /// </summary>
        public static IEnumerable<string> GetPrefixOptions(WersjaSubiekta wersja)
        {
            return Enum.GetNames(typeof(TypDokumentuZamowienia));
        }

        /// <summary>
        /// The ways a new customer's symbol is made (automatic, from the e-mail, the id, the login
        /// or the phone), with their labels.
        /// </summary>
        public static IEnumerable<IdNamePair> GetFormatOptions(WersjaSubiekta wersja)
        {
            return EnumExtensions.GetOptionsWithLabels(typeof(KhSymbole));
        }

        /// <summary>
        /// The JPK_VAT markers a tax rule can set on documents: the procedure codes, and with
        /// hasAll also the GTU groups. Both sides of the ERP use the same codes (MapJpkVatMarkers).
        /// </summary>
        public static IEnumerable<IdNamePair> PobierzTaxRuleMarkers(bool hasAll, SqlSrv sql, bool is_nexo)
        {
            string[] codes = { "SW", "EE", "TP", "TT_WNT", "TT_D", "MR_T", "MR_UZ", "I_42", "I_63", "B_SPV", "B_SPV_DOSTAWA", "B_MPV_PROWIZJA", "MPP", "IED", "WSTO_EE" };
            IEnumerable<string> all = hasAll ? codes.Concat(Enumerable.Range(1, 13).Select(i => "GTU_" + i.ToString("00"))) : codes;
            return all.Select(code => new IdNamePair(code, code)).ToList();
        }

        /// <summary>
        /// The machine of the ERP's SQL Server: the part of the configured server before the
        /// instance name ("SERWER" for "SERWER\INSERTGT").
        /// </summary>
        public string ServerName => (Settings.GetString(Constants.SferaServer) ?? string.Empty).Split('\\')[0];

        public SferaPackage CreateSferaPackage(MyConnection connection)
        {
            return new SferaPackage(connection);
        }

        /// <summary>
        /// The ERP's price levels (id and name): Subiekt GT names up to ten prices in tw_Parametr,
        /// nexo keeps them in its price-level table.
        /// </summary>
        public IEnumerable<PriceLevelInformation> AvailableProductPricesInformation
        {
            get
            {
                using (SqlSrv sql = GetSqlSrv())
                {
                    if (wersjaSubiekta == WersjaSubiekta.NEXO)
                    {
                        return sql.Query("SELECT Id, Nazwa FROM ModelDanychContainer.PoziomyCen")
                            .Select(row => new PriceLevelInformation { Id = Convert.ToInt64(row["Id"]), Name = row["Nazwa"].ToString() })
                            .ToList();
                    }

                    var names = sql.GetRow("SELECT TOP 1 * FROM tw_Parametr");
                    List<PriceLevelInformation> levels = new List<PriceLevelInformation>();
                    for (int number = 1; number <= 10; number++)
                    {
                        string column = "twp_NazwaCeny" + number;
                        if (names != null && names.Contains(column) && !string.IsNullOrEmpty(names[column]?.ToString()))
                        {
                            levels.Add(new PriceLevelInformation { Id = number, Name = names[column].ToString() });
                        }
                    }
                    return levels;
                }
            }
        }
    }

    // The ERP database's connection settings in the form the price-level check takes them.
    public partial class Settings
    {
        /// <summary>The instance part of the configured SQL Server ("INSERTGT" for "SERWER\INSERTGT").</summary>
        public static string DBInstance
        {
            get
            {
                string[] parts = (GetString(Constants.SferaServer) ?? string.Empty).Split('\\');
                return parts.Length > 1 ? parts[1] : string.Empty;
            }
        }

        public static string DBName => GetString(Constants.SferaDatabase);

        /// <summary>The SQL login; empty with Windows authentication.</summary>
        public static string DBSferaLogin => GetInt(Constants.SferaAuthType) == 1 ? string.Empty : GetString(Constants.SferaDbUser);

        public static string DBSferaPassword => GetInt(Constants.SferaAuthType) == 1 ? string.Empty : GetStringMasked(Constants.SferaDbPass);
    }

    /// <summary>
    /// One price level of the ERP.
    /// </summary>
    public class PriceLevelInformation
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// A connection to the ERP's database by server, instance, database and login (integrated
    /// security when the login is empty).
    /// </summary>
    public class MyConnection : IDisposable
    {
        public SqlSrv Sql { get; }

        public MyConnection(string server, string instance, string database, string login, string password)
        {
            string dataSource = string.IsNullOrEmpty(instance) || instance.Contains("\\") ? (string.IsNullOrEmpty(instance) ? server : instance) : server + "\\" + instance;
            Sql = new SqlSrv(string.IsNullOrEmpty(login), login, password, dataSource, database);
        }

        public void Dispose()
        {
            Sql.Dispose();
        }
    }

    /// <summary>
    /// The integration's state in the ERP's database, as the price-level check needs it.
    /// </summary>
    public class SferaPackage
    {
        private readonly MyConnection connection;

        public SferaPackage(MyConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// True when the database cannot be reached or lacks the integration's relation table.
        /// </summary>
        public bool GetIntegrationErrors()
        {
            if (!connection.Sql.CheckSql(out Exception error))
            {
                EventLog.Write(error);
                return true;
            }
            return !connection.Sql.ObjectExists(Sfera.GetDbSchema() + ".sfr_relations", SqlSrv.DbObjectType.U);
        }
    }
}
