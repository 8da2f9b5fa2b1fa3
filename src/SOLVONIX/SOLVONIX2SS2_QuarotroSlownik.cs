using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Collections.Specialized;
using System.Data;
using System.Dynamic;
using Newtonsoft.Json;

namespace SOLVONIX
{
    /// <summary>
    /// Rozszerzone pola wlasne, które nie maja flagi SIL=0 i rodzaju 3, ani 5, ani 6
    /// każde takie pole zostanie przedstawione jako text box
    /// *5 jest sugerowane, żeby rodzaj słownika, ale nie jest wymagane
    /// *jeśli rodzaj jest ustawiony na 6, to znaczy, że pobieramy wartość pola przez zapytanie SQL -> sql_query
    /// </summary>
    public class RozszerzonePoleWlasne
    {
        public RozszerzonePoleWlasne(int pw_Id, string nazwa, Rodzaj rodzaj, string sql_query)
        {
            this.pw_Id = pw_Id;
            this.nazwa = nazwa;
            this.rodzaj = rodzaj;
            this.sql_query = sql_query;
        }

        public string PobierzWartosc(string klucz_slownika, SqlSrv sqlSrv)
        {
            // twId defaults to 0 here.
            return PobierzWartosc(klucz_slownika, sqlSrv, 0);
        }

        public string PobierzWartosc(string klucz_slownika, SqlSrv sqlSrv, long twId)
        {
            if(rodzaj != Rodzaj.SQL && rodzaj != Rodzaj.Słownik) throw new ArgumentException("Zła wartość pola 'rodzaj'");
            if (string.IsNullOrWhiteSpace(sql_query)) throw new ArgumentException($"Nie podano sql_query w polu o nazwie '{nazwa}'");

            var wartoscSlownika = klucz_slownika;

            // The query is sent as one batch: declare @tw_id, set it to twId, then
            // sql_query. For twId 42 the prefix is "DECLARE @tw_id INT; SET @tw_id = 42;".
            var subquery = "DECLARE @tw_id INT; SET @tw_id = ";
            var query = $"{twId};";

            // An empty or whitespace key returns "" without running the query, but only after the
            // rodzaj and sql_query checks have passed.
            if (string.IsNullOrWhiteSpace(wartoscSlownika)) return "";
            else
            {
                List<OrderedDictionary> query_result = null;
                try
                {
                    query_result = sqlSrv.Query($"{subquery}{query}{sql_query}");
                }
                catch
                {
                    // If the query with the DECLARE prefix throws, it is retried without that
                    // prefix, with @tw_id in sql_query replaced by the twId value.
                    // A second failure propagates to the caller.
                    query_result = sqlSrv.Query(sql_query.Replace("@tw_id", twId.ToString()));
                }
                try
                {
                    // The first column of the result rows is the dictionary key and the second is
                    // the value. With fewer than two columns or no rows, the method returns "".
                    var klucz = query_result.FirstOrDefault()?.Keys.Cast<string>().FirstOrDefault();
                    var wartosc = query_result.FirstOrDefault()?.Keys.Cast<string>().ElementAtOrDefault(1);
                    if(klucz != null && wartosc != null)
                    {
                        // Keys are compared as strings. If no row matches, FirstOrDefault yields
                        // null, the indexer throws, and the catch below logs it and falls through
                        // to "".
                        var _wartosc = query_result.Where(x => x[klucz]?.ToString() == wartoscSlownika).FirstOrDefault()[wartosc]; //wyszukuje nam wartość

                        return SqlSrv.Coalesce(_wartosc, "");
                    }
                }
                catch(Exception ex)
                {
                    EventLog.Write(ex, $"{System.Reflection.MethodBase.GetCurrentMethod().Name} - {GetType().Name}");
                }
            }
            return "";
        }

        public int pw_Id { get; set; } //[PW_Id]
        public string nazwa { get; set; } 

        /// <summary>
        /// 3 - tekstowe
        /// 5 - sugerowane słownik
        /// 6 - query
        /// </summary>
        public Rodzaj rodzaj { get; set; } 
        public string sql_query { get; set; }

        public enum Rodzaj
        {
            Tekstowe = 3,
            Słownik = 5,
            SQL = 6
        }

    }

    /// <summary>
    /// Mapowanie flag w przypadku gdy podano status i rodzaj płatności a nie podano symbolu flagi
    /// </summary>
    public class FlagMapping
    {
        public FlagMapping.FlagMappingItem[] items { get; set; }

        public FlagMapping()
        {
            this.items = new FlagMapping.FlagMappingItem[] { };
        }

        public IdNamePair MapOnStatusAndPayment(string status_id, string payment_id)
        {
            var retFlag = (IdNamePair)null;

            // Items are checked in array order and the first match wins, so wildcard entries
            // should come after specific ones.
            foreach(var item in items)
            {
                // "*" in status or payment matches any value, including null.
                var statusOk = status_id == item.status.id || item.status.id == FlagMappingItem.AnyID;
                var paymentOk = payment_id == item.payment.id || item.payment.id == FlagMappingItem.AnyID;
                if(statusOk && paymentOk)
                {
                    retFlag = item.flag;
                    break;
                }
            }

            return retFlag;
        }

        public class FlagMappingItem
        {
            public IdNamePair status { get; set; }

            public IdNamePair payment { get; set; }

            //symbol
            public IdNamePair flag { get; set; }

            public static string AnyID = "*";
        }
    }
}
