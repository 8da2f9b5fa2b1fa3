using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using App.Resources2;
using Broker.BrokerTypes;
using LorbeTor;

namespace SOLVONIX
{
    // What the settings and product forms ask of the ERP layer.
    public abstract partial class Sfera
    {
        /// <summary>
        /// The ERP module's name, shown in column headers (hidden like the program's texts).
        /// </summary>
        public static string ModuleName => StringTable.Cache[9494] ?? StringTable.DecodeAndCache(9494, 0, 0);

        /// <summary>
        /// Fills the order's fields into a notes template, as the import does for document notes.
        /// </summary>
        public static string ReplaceTags(Order order, string template)
        {
            return template?.PodstawWartosciPola(order);
        }
    }

    public partial class SferaNexo
    {
        /// <summary>
        /// The services of nexo, shown as "symbol name"; the field holding the symbol is chosen as
        /// on GT (query hidden like nexo's other SQL).
        /// </summary>
        public static IEnumerable<IdNamePair> PobierzUslugi(SqlSrv sqlSrv, string pole_symbol)
        {
            if (string.IsNullOrEmpty(pole_symbol))
                pole_symbol = Settings.SFERA_SERVICE_ID_FIELD_DEFAULT;
            else if (pole_symbol == Settings.DB_SYMBOL_EMPTY)
                pole_symbol = Settings.SFERA_INNER_SYMBOL_DEFAULT;

            List<OrderedDictionary> rows = sqlSrv.Query(string.Format(StringTable.Cache[9495] ?? StringTable.DecodeAndCache(9495, 0, 0), pole_symbol));
            return rows.Select(x => new IdNamePair
            {
                id = Convert.ToString(x[0]),
                name = Convert.ToString(x[2]) + " " + Convert.ToString(x[1]),
            }).ToList();
        }
    }

    /// <summary>
    /// A test connection to Subiekt GT with the saved settings: the ERP session logs in when made
    /// and closes when disposed.
    /// </summary>
    public sealed class InsERTConnection : IDisposable
    {
        private readonly Sfera sfera;

        public InsERTConnection()
        {
            sfera = Sfera.SuFactory(WersjaSubiekta.GT, SubSync2.Program.Licensing);
            sfera.Init();
            sfera.Wersja();
        }

        public void Dispose()
        {
            sfera.Close();
            sfera.Dispose();
        }
    }

    /// <summary>
    /// A test connection to nexo with the saved settings, made and closed like InsERTConnection.
    /// </summary>
    public sealed class Sessions : IDisposable
    {
        private readonly Sfera sfera;

        public Sessions()
        {
            sfera = Sfera.SuFactory(WersjaSubiekta.NEXO, SubSync2.Program.Licensing);
            sfera.Init();
            sfera.Wersja();
        }

        public void Dispose()
        {
            sfera.Close();
            sfera.Dispose();
        }
    }
}
