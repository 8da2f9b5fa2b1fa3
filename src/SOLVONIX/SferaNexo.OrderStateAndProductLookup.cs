/*
 * Records an incoming order against a local order id in SQL Server and resolves product symbols to
 * ids or symbols. ProcessOrder first reads three flags and a stored value from any existing row
 * for the order. It then runs a statement keyed by the order and writes a new row that carries
 * those values forward along with the invoice flag, document type and serialized tax rule. Last,
 * it calls an optional script hook. Symbol lookups choose their query by a prefix setting and
 * accept exactly one matching row. ResolveOrderPositionId can swap the product id for VAT and
 * shipping positions, and CzyTowarIstnieje reports lookup failure as false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Dynamic;
using System.Linq;
using App.Resources2;
using Newtonsoft.Json;

namespace SOLVONIX;

public partial class SferaNexo : Sfera {
    internal override void ProcessOrder(long orderId, Broker.BrokerTypes.Order order, RegulaPodatkowa taxRule)
    {
        // These flags stay false when no row is found for the order, so a first-time order is
        // written with all three false.
        var savedFlag1 = false;
        var savedFlag2 = false;
        var savedFlag3 = false;

        var previousValue = StringTable.UH();
        // A null tax rule yields the plain fallback text. Otherwise the rule is serialized to
        // JSON, escaped and wrapped in the same delimiter used around other literals.
        var taxRuleJson = taxRule != null ? StringTable.TextItem20() + SqlSrv.Escape(JsonConvert.SerializeObject(taxRule)) + StringTable.TextItem20() : StringTable.UH();

        var type = Sfera.GetValueById(Settings.GetPrefixValueInt( StringTable.Sv()));
        // This default applies only to orders with no existing row, because a row found below
        // overwrites previousValue.
        if( Settings.GetBool( StringTable.adK() ) && type.HasFlag( TypDokumentuZamowienia.ZK ) )
        {
            previousValue = StringTable.SA(); 
        }

        // The lookup key combines order.id with the category-mapping distinguisher, and a null
        // distinguisher switches to a different fragment. The same pattern is repeated in the
        // statements below so that all of them address the same scope.
        var id = $"{StringTable.BCs()}{StringTable.BCT()}{order.id}{StringTable.TextItem20()}{StringTable.uT()}{(wyroznikMapowaniaKategorii == null ? StringTable.Ug() : StringTable.UG() + wyroznikMapowaniaKategorii)}";

        // The sub_id part is appended only when it is non-empty, so orders without a sub_id match
        // on order.id alone.
        if( !string.IsNullOrEmpty( order.sub_id ) )
            id += $"{StringTable.BCt()}{SqlSrv.Escape(order.sub_id)}{StringTable.TextItem20()}";

        var r = sqlSrv.GetRow( id );
        if( r != null )
        {
            savedFlag1 = Convert.ToBoolean( r[ StringTable.YO() ] );
            savedFlag2 = Convert.ToBoolean( r[ StringTable.Yo() ] );
            savedFlag3 = Convert.ToBoolean( r[ StringTable.YP() ] );
            // A null column falls back to the default, and an empty string is reset to it as well,
            // so previousValue is never empty.
            previousValue = SqlSrv.Coalesce( r[ StringTable.YQ() ], StringTable.UH() );
            if( string.IsNullOrEmpty( previousValue ) )
                previousValue = StringTable.UH();
        }

        // The sub_id variant replaces this string entirely rather than extending it, because its
        // fragments differ from this point onward.
        id = $"{StringTable.BCU()}{StringTable.BCu()}{orderId}{StringTable.BCV()}{order.id}{StringTable.UD()}{StringTable.uT()}{(wyroznikMapowaniaKategorii == null ? StringTable.Ug() : StringTable.UG() + wyroznikMapowaniaKategorii)}{StringTable.ux()}";
        if( !string.IsNullOrEmpty( order.sub_id ) )
            id =
                $"{StringTable.BCU()}{StringTable.BCu()}{orderId}{StringTable.BCv()}{order.id}{StringTable.BCW()}{SqlSrv.Escape(order.sub_id)}{StringTable.aaI()}{StringTable.uT()}{(wyroznikMapowaniaKategorii == null ? StringTable.Ug() : StringTable.UG() + wyroznikMapowaniaKategorii)}{StringTable.ux()}";
        // This runs after the existing row's values were captured above, so the values carried
        // forward come from the state before this statement.
        sqlSrv.Execute( id );

        // The booleans are interpolated as their text form, while want_invoice is written as 1 or
        // 0. The tax rule JSON and sub_id are escaped, and the distinguisher is written unescaped.
        sqlSrv.Execute( $"{StringTable.BCw()}{StringTable.BCB()}{StringTable.TextItem20()}{orderId}{StringTable.TextItem20()}{StringTable.aab()}{order.id}{StringTable.TextItem20()}{StringTable.aab()}{SqlSrv.Escape(order.sub_id)}{StringTable.TextItem20()}{StringTable.aab()}{savedFlag1}{StringTable.TextItem20()}{StringTable.aab()}{savedFlag2}{StringTable.TextItem20()}{StringTable.aab()}{savedFlag3}{StringTable.TextItem20()}{StringTable.aab()}{( order.want_invoice ? 1 : 0 )}{StringTable.TextItem20()}{StringTable.rQ()}{previousValue}{StringTable.rQ()}{(wyroznikMapowaniaKategorii == null ? StringTable.UH() : wyroznikMapowaniaKategorii.ToString())}{StringTable.aab()}{SqlSrv.Escape(order.DocumentType.ToString( StringTable.Se() ))}{StringTable.TextItem20()}{StringTable.rQ()}{taxRuleJson}{StringTable.VJ()}" );

        // The hook runs only when the script method exists. It receives the order, the local id,
        // the SQL connection, the lazy handle and the distinguisher, and its return value is
        // ignored.
        if( RtExtensions.MethodExists( StringTable.BCX() ) )
        {
            var scriptArgs = new ExpandoObject();
            var fields = (IDictionary<string, object>)scriptArgs;
            fields[ StringTable.Ux() ] = order;
            fields[ StringTable.uW() ] = orderId;
            fields[ StringTable.YG() ] = sqlSrv;
            fields[ StringTable.aFo() ] = lazyHandle;
            fields[ StringTable.BCx() ] = wyroznikMapowaniaKategorii;
            RtExtensions.Invoke<int>( StringTable.BCX(), (dynamic)scriptArgs, 0 );
        }
    }    

    private void QueryPositionLink(int positionId, long linkedId)
    {
        sqlSrv.Query( $"{StringTable.BCU()}{StringTable.BCY()}{positionId}{StringTable.BCy()}{linkedId}{StringTable.TextItem20()}" );
    }
    public string PobierzSymbolTowaru(long twId)
    {
        // Looks up a single id with no extra ids and no sync scope, and returns null when no
        // product comes back.
        return PobierzTowary(new[] { twId }, new int[0], ZakresSynchronizacji.None).FirstOrDefault()?.symbol;
    }
    public string PobierzSymbolTowaruNullWrapper(string storeSymbol)
    {
        // Blank input is returned unchanged instead of reaching the lookup, which would throw for
        // it.
        if (string.IsNullOrWhiteSpace(storeSymbol))
        {
            return storeSymbol;
        }
        return PobierzSymbolTowaru(storeSymbol);
    }
    public string PobierzSymbolTowaru(string symbol)
    {
        string q = StringTable.TextItem21();
        // When the prefix setting differs from the sentinel value, the query also filters on that
        // prefix.
        if (Settings.GetPrefixValue(StringTable.SH()) != StringTable.aMA())
        {
            q = string.Format(StringTable.BCZ(), Settings.GetPrefixValue(StringTable.SH()), SqlSrv.Escape(symbol));
        }
        else
        {
            q = string.Format(StringTable.BCz(), SqlSrv.Escape(symbol));
        }
        if (Settings.GetBool(StringTable.Tx()))
        {
            q += StringTable.BcA();
        }
        var rows = sqlSrv.Query( q );
        // Both zero and multiple matches throw the same exception type, and the message for
        // duplicates includes the row count.
        if (rows.Count == 0)
        {
            throw new ProblemZSymbolemTowaruException(string.Format(StringTable.Bca(), symbol));
        }

        if (rows.Count > 1)
        {
            throw new ProblemZSymbolemTowaruException(string.Format(StringTable.BcB(), symbol, rows.Count));
        }

        // The symbol is the first column of the single matching row.
        return rows[0][0].ToString();
    }
    public override int PobierzIdTowaru( string symbol )
    {
        return GetProductIdBySymbol( symbol, 0 );
    }
    private int GetProductIdBySymbol( string symbol, int option )
    {
        if( string.IsNullOrWhiteSpace( symbol ) )
            throw new ProblemZSymbolemTowaruException( StringTable.Bcb() );

        // A script hook, when present, fully replaces the database lookup. Any result of zero or
        // below is rejected with ArgumentOutOfRangeException.
        if( RtExtensions.MethodExists( StringTable.BcC() ) )
        {
            var scriptArgs = new ExpandoObject();
            var fields = (IDictionary<string, object>)scriptArgs;
            fields[ StringTable.Bcc() ] = symbol;
            fields[ StringTable.BcD() ] = option;

            var result = RtExtensions.Invoke<int>( StringTable.BcC(), (dynamic)scriptArgs , 0 );

            if( result <= 0 )
                throw new ArgumentOutOfRangeException( StringTable.aUI() );

            return result;
        }


        var r = new List<OrderedDictionary>();
        var q = StringTable.TextItem21();

        if( Settings.GetPrefixValue( StringTable.SH() ) != StringTable.aMA() )
        {
            q = $"{StringTable.Bcd()}{StringTable.BcE()}{StringTable.Bce()}{Settings.GetPrefixValue(StringTable.SH())}{StringTable.BcF()}{SqlSrv.Escape(symbol)}{StringTable.Bcf()}";
        }
        else
            q = $"{StringTable.BcG()}{SqlSrv.Escape(symbol)}{StringTable.TextItem20()}";

        r = sqlSrv.Query(q);
        // Unlike PobierzSymbolTowaru, a missing symbol throws SymbolTowaruNieZnalezionyException
        // here and duplicates throw a plain Exception, so callers must handle both types.
        if( r.Count == 0 )
            throw new SymbolTowaruNieZnalezionyException( string.Format( StringTable.Bca(), symbol ) );

        if( r.Count > 1 )
            throw new Exception( string.Format( StringTable.BcB(), symbol, r.Count ) );

        return Convert.ToInt32( r[ 0 ][ 0 ] );
    }

    private int ResolveOrderPositionId( Broker.BrokerTypes.OrderPosition position, int option = 0 )
    {
        var productId = GetProductIdBySymbol( position.symbol, option ); 

        // This applies only when the setting is on and the position is VAT or shipping. The rate
        // is divided by 100 for the query, so 23 becomes 0.23.
        if( Settings.GetBool( StringTable.Bcg() ) && ( position.type == Broker.BrokerTypes.OrderPosition.PositionType.Vat || position.type == Broker.BrokerTypes.OrderPosition.PositionType.Shipping ) )
        {
            var r = sqlSrv.GetRow( $"{StringTable.BcH()}{Guid.Empty}{StringTable.Bch()}{StringTable.BcI()}{StringTable.Bci()}{StringTable.BcJ()}{StringTable.Bcj()}{Helper.DecimalToString(position.Price.vat_rate / 100)}{StringTable.TextItem20()}{StringTable.BcK()}{productId}{StringTable.TextItem20()}{StringTable.Bck()}{Guid.Empty}{StringTable.BcL()}" );
            var gt = SqlSrv.Coalesce<string>( r[ StringTable.vW() ], null );
            var lnZ = SqlSrv.Coalesce( r[ StringTable.Bcl() ], 0 );
            // lnL is 0 when the column is null or holds the empty GUID text. Otherwise it comes
            // from another column that defaults to 0.
            int lnL = SqlSrv.Coalesce( r[ StringTable.BcM() ], Guid.Empty.ToString() ) == Guid.Empty.ToString() ? 0 : SqlSrv.Coalesce( r[ StringTable.Bcm() ], 0 );
            string gn = SqlSrv.Coalesce<string>( r[ StringTable.BcN() ], null );
            string code = SqlSrv.Coalesce<string>( r[ StringTable.Bcn() ], null );

            // With no replacement found, a warning is logged and the original id is kept.
            if( lnL == 0 )
                EventLog.Write( $"{StringTable.BcO()}{position.symbol}{StringTable.Bco()}{position.Price.vat_rate.Normalize()}{StringTable.BcP()}{gt}{StringTable.Bcp()}{position.Price.vat_rate.Normalize()}{StringTable.BbW()}", EventLogEntryType.Warning );
            else
            {
                // A differing id replaces the original. For example, lnZ 5 and lnL 9 make the
                // method return 9, while equal ids leave the original in place.
                if( lnZ != lnL )
                {
                    EventLog.Write( $"{StringTable.BcQ()}{gn}{StringTable.Tf()}{code}{StringTable.yX()}{gt}{StringTable.Bcq()}{position.Price.vat_rate.Normalize()}{StringTable.BcR()}", EventLog.EventType.Information );
                    productId = lnL;
                }
            }
        }

        return productId;
    }

    public bool CzyTowarIstnieje(string symbol)
    {
        // Any failure counts as missing, including duplicate symbols and query errors, not only
        // the not-found case.
        try
        {
            PobierzSymbolTowaru(symbol);
            return true;
        }
        catch
        {
            return false;
        }
    }
}
