using System;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using App.Erp.Sync;
using Broker.BrokerTypes;

namespace SOLVONIX
{
    // The caches of the dynamic call sites that SferaGT.ReturnCorrections.cs builds on first use (one static field each).
    public partial class SferaGT
    {
        private static class ComparisonCallSites
        {
            internal static CallSite<Func<CallSite, bool, object, object>> BoolCompare;
            internal static CallSite<Func<CallSite, object, bool, object>> BoolSet;
            internal static CallSite<Func<CallSite, object, bool>> BoolTargetB;
            internal static CallSite<Func<CallSite, object, bool>> BoolTargetC;
            internal static CallSite<Func<CallSite, object, bool>> BoolTargetD;
            internal static CallSite<Func<CallSite, object, int, object>> IntGet;
            internal static CallSite<Func<CallSite, object, object, object>> ObjectCompare;
            internal static CallSite<Func<CallSite, SferaGT, object, object>> SferaCompare;
        }

        private static class DocumentBindingSites
        {
            internal static CallSite<Action<CallSite, SferaGT, object, Broker.BrokerTypes.RemoteOrSubId>> RemoteOrderSet;
            internal static CallSite<Action<CallSite, SferaGT, object, Broker.BrokerTypes.RemoteOrSubId>> RemoteOrderSetTwo;
        }

        private static class MemberCallSites
        {
            internal static CallSite<Func<CallSite, object, bool>> BoolGet;
            internal static CallSite<Func<CallSite, object, bool, object>> BoolSet;
            internal static CallSite<Func<CallSite, object, bool>> BoolTarget;
            internal static CallSite<Func<CallSite, object, object>> ObjectGet;
            internal static CallSite<Func<CallSite, SferaGT, object, object>> SferaInvoke;
            internal static CallSite<Func<CallSite, object, string>> TextGet;
            internal static CallSite<Func<CallSite, Type, object, object>> TypedInvokeSferaTarget;
        }

        /// <summary>
        /// The lambdas SferaGT.ReturnCorrections.cs passes to LINQ. The rows are read by position, in the order the
        /// (hidden) queries name their columns.
        /// </summary>
        private sealed class DelegateCache
        {
            internal static readonly DelegateCache Instance = new DelegateCache();

            internal bool HasPositionTypeOne(OrderPosition position) => position.type == (OrderPosition.PositionType)1;

            internal int ReadBrokerIdInt(OrderedDictionary row) => SqlSrv.Coalesce<int>(row[0], 0);

            internal bool IsNonZero(int id) => id != 0;

            internal string ReadSymbol(OrderedDictionary row) => row[0]?.ToString();

            internal ProductUnit ReadUnitOfMeasure(OrderedDictionary row) => new ProductUnit
            {
                Symbol = row[0]?.ToString(),
                QuantityMultiplier = SqlSrv.Coalesce<decimal>(row[1], 0m),
                CustomUnitId = row.Count > 2 && !SqlSrv.IsNull(row[2]) ? Convert.ToInt32(row[2]) : (int?)null
            };
        }

        /// <summary>
        /// Carries a correction position's unit name into the predicate over the order positions.
        /// </summary>
        private sealed class ReturnPositionContext
        {
            internal string UnitName;

            internal bool Matches(OrderPosition position) => string.Equals(position.name, UnitName, StringComparison.OrdinalIgnoreCase);
        }

        private sealed partial class CorrectionMatcher
        {
            internal InsERT.SuPozycjaKorekty Correction;

            /// <summary>
            /// A returned line belongs to the correction position with the same line number.
            /// </summary>
            internal bool MatchesReturnLine(ReturnLine line) => line.ErpLp == Correction.Lp;
        }
    }
}
