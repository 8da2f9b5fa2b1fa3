/*
 * Builds and saves return (ZW) or correction (KFS) documents for a return order, working on InsERT
 * Subiekt document objects and the broker order positions. CreateDocument starts a document from a
 * source document. BuildCorrectionLines turns its positions into ReturnLine objects through
 * CreatePositionsProvider and BuildPositionMaps. ApplyQuantityCorrections writes corrected
 * quantities into the document's positions, and SaveDocument saves it and links its identifier to
 * a remote order id. LogReturnDocuments writes the positions involved to the event log, and
 * LoadReturnCorrections reads stored correction units through SQL. Several steps call members by
 * runtime binding; their call sites are built on first use, kept in static fields and shared by
 * every instance and call.
 */
using Broker.BrokerTypes;
using InsERT;
using SubSync2.BLL;
using SubSync2.Types.Returns;
using System;
using System.Collections.Generic;
using System.Linq;
using App.Erp.Sync;
using App.Resources2;
using static SOLVONIX.ConfigEnums;

namespace SOLVONIX
{
    public partial class SferaGT : Sfera
    {
        /// <summary>
        /// Returns true straight away when enabled is false. Otherwise it returns true only when
        /// the product check on the position's TowarSymbol is falsy and no broker position matches
        /// the context built from this position. Example: enabled is false, so the result is true.
        /// The check returns true, so the result is false and positions is not enumerated. The
        /// check returns false and one position matches, so the result is false. The check returns
        /// false and none match, so the result is true.
        /// </summary>
        private bool CheckPositionMatch(bool enabled, System.Collections.Generic.IEnumerable<Broker.BrokerTypes.OrderPosition> positions, InsERT.SuPozycja position)
        {
            // Holds the unit name that context.Matches compares against. It must be filled before
            // positions.Any runs below.
            ReturnPositionContext context = new ReturnPositionContext();
            bool result = true;
            // When the check is disabled, the method reports a match so that callers treat every
            // position as acceptable.
            if (!enabled)
            {
                return result;
            }

            // The dynamic call site is created once and stored in a static field, then reused by
            // later calls on any instance.
            if (SferaGT.MemberCallSites.TextGet is null)
            {
                SferaGT.MemberCallSites.TextGet = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, string>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.Convert(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, typeof(string), typeof(SferaGT)));
            }

            Func<System.Runtime.CompilerServices.CallSite, object, string> textTarget = SferaGT.MemberCallSites.TextGet.Target;
            System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, string>> textSite = SferaGT.MemberCallSites.TextGet;
            if (SferaGT.MemberCallSites.TypedInvokeSferaTarget is null)
            {
                // Binds, at runtime, a static member of System.Convert whose name comes from
                // StringTable.ConvertMethodName(). If no member with that name accepts the
                // argument, the runtime binder throws when the site is invoked.
                SferaGT.MemberCallSites.TypedInvokeSferaTarget = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, Type, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, StringTable.ConvertMethodName(), null, typeof(SferaGT), new[]{Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType | Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.IsStaticType, null),
            Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null)}));
            }

            // Passes the position's UslJednNazwa through the Convert member, then converts the
            // dynamic result to string for the match context.
            context.UnitName = textTarget(textSite, SferaGT.MemberCallSites.TypedInvokeSferaTarget.Target(SferaGT.MemberCallSites.TypedInvokeSferaTarget, typeof(System.Convert), position.UslJednNazwa));

            if (SferaGT.MemberCallSites.BoolTarget is null)
            {
                SferaGT.MemberCallSites.BoolTarget = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, bool>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.Convert(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, typeof(bool), typeof(SferaGT)));
            }

            Func<System.Runtime.CompilerServices.CallSite, object, bool> boolTarget = SferaGT.MemberCallSites.BoolTarget.Target;
            System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, bool>> boolSite = SferaGT.MemberCallSites.BoolTarget;
            if (SferaGT.MemberCallSites.ObjectGet is null)
            {
                SferaGT.MemberCallSites.ObjectGet = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.UnaryOperation(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.Not, typeof(SferaGT), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[]{
            Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null)}));
            }

            Func<System.Runtime.CompilerServices.CallSite, object, object> notTarget = SferaGT.MemberCallSites.ObjectGet.Target;
            System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, object>> notSite = SferaGT.MemberCallSites.ObjectGet;
            if (SferaGT.MemberCallSites.SferaInvoke is null)
            {
                // Binds an instance member of this class, named by
                // StringTable.ProductCheckMethodName(), so it resolves against the runtime type of
                // the argument.
                SferaGT.MemberCallSites.SferaInvoke = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, SferaGT, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.InvokeSimpleName, StringTable.ProductCheckMethodName(), null, typeof(SferaGT), new[]{Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType, null),
            Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null)}));
            }

            // Negates the dynamic result of the product check on the symbol, so notFound is true
            // when the check reports false.
            object notFound = notTarget(notSite, SferaGT.MemberCallSites.SferaInvoke.Target(SferaGT.MemberCallSites.SferaInvoke, this, position.TowarSymbol));

            if (SferaGT.MemberCallSites.BoolGet is null)
            {
                SferaGT.MemberCallSites.BoolGet = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, bool>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.UnaryOperation(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.IsFalse, typeof(SferaGT), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[]{
            Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null)}));
            }

            object combined;
            // Short-circuit logical AND on a dynamic value. When notFound is false, the result
            // stays false and the broker positions are never enumerated.
            if (!SferaGT.MemberCallSites.BoolGet.Target(SferaGT.MemberCallSites.BoolGet, notFound))
            {
                if (SferaGT.MemberCallSites.BoolSet is null)
                {
                    SferaGT.MemberCallSites.BoolSet = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, bool, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.BinaryOperation(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.BinaryOperationLogical, System.Linq.Expressions.ExpressionType.And, typeof(SferaGT), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[]{
            Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null),
            Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType, null)}));
                }

                // Both operands hold, so the result also needs every broker position to fail
                // context.Matches. An empty positions sequence makes this side true.
                combined = SferaGT.MemberCallSites.BoolSet.Target(SferaGT.MemberCallSites.BoolSet, notFound, !positions.Any(context.Matches));
            }
            else
            {
                combined = notFound;
            }

            // Converts the dynamic outcome back to bool. A check that returns a non-boolean type
            // would fail in this conversion.
            result = boolTarget(boolSite, combined);

            return result;
        }

        /// <summary>
        /// Enumerates each position of the correction document and casts it to SuPozycjaKorekty. A
        /// position that matches a ReturnLine gets that line's NewQuantityInSaleUnit as its
        /// corrected quantity. An unmatched position is set to zero only when three things hold:
        /// the setting read below is on, its TowarRodzaj equals 2, and either the product check on
        /// its symbol is truthy or a broker position passing HasPositionTypeOne matches its name.
        /// Any other unmatched position keeps its quantity unchanged.
        /// </summary>
        private void ApplyQuantityCorrections(InsERT.SuDokument document, ReturnLine[] lines, Broker.BrokerTypes.OrderPosition[] positions)
        {
            // When this setting is false, unmatched positions are never changed, because kindCheck
            // is then false for every one.
            bool zeroUnmatched = Settings.GetBool(StringTable.ResourceString6250());
            // This is a lazy filter, so it is re-evaluated over positions each time Any is called
            // on it for an unmatched correction.
            System.Collections.Generic.IEnumerable<Broker.BrokerTypes.OrderPosition> typeOnePositions = positions.Where(DelegateCache.Instance.HasPositionTypeOne);

            // The position collection is walked with an explicit enumerator. The finally block
            // disposes it if it implements IDisposable, the same as a foreach would.
            System.Collections.IEnumerator enumerator = document.Pozycje.GetEnumerator();

            try
            {
                while (enumerator.MoveNext())
                {
                    // A new matcher is made for each position, so MatchesReturnLine and
                    // MatchesCorrectionName compare against that position only.
                    CorrectionMatcher matcher = new CorrectionMatcher();
                    matcher.Correction = (InsERT.SuPozycjaKorekty)enumerator.Current;
                    // Only the first matching ReturnLine is used. Any later line that also matches
                    // this position is ignored.
                    ReturnLine line = lines.FirstOrDefault(matcher.MatchesReturnLine);

                    if (line != null)
                    {
                        // A matched position takes the returned quantity in the sale unit,
                        // replacing whatever quantity it had after correction.
                        matcher.Correction.IloscJmPoKorekcie = line.NewQuantityInSaleUnit;
                    }
                    else
                    {
                        if (SferaGT.ComparisonCallSites.BoolTargetD is null)
                        {
                            SferaGT.ComparisonCallSites.BoolTargetD = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, bool>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.UnaryOperation(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.IsTrue, typeof(SferaGT), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[]{
            Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null)}));
                        }

                        Func<System.Runtime.CompilerServices.CallSite, object, bool> isTrueTarget = SferaGT.ComparisonCallSites.BoolTargetD.Target;
                        System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, bool>> isTrueSite = SferaGT.ComparisonCallSites.BoolTargetD;

                        object kindCheck;

                        // Dynamic AND of the setting with the comparison TowarRodzaj == 2.
                        // Example: the setting is on and TowarRodzaj is 3, so kindCheck is false
                        // and the position is left as it is.
                        if (zeroUnmatched)
                        {
                            if (SferaGT.ComparisonCallSites.BoolCompare is null)
                            {
                                SferaGT.ComparisonCallSites.BoolCompare = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, bool, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.BinaryOperation(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.BinaryOperationLogical, System.Linq.Expressions.ExpressionType.And, typeof(SferaGT), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[]{
            Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType, null),
            Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null)}));
                            }

                            Func<System.Runtime.CompilerServices.CallSite, bool, object, object> andTarget = SferaGT.ComparisonCallSites.BoolCompare.Target;
                            System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, bool, object, object>> andSite = SferaGT.ComparisonCallSites.BoolCompare;
                            bool left = zeroUnmatched;
                            if (SferaGT.ComparisonCallSites.IntGet is null)
                            {
                                SferaGT.ComparisonCallSites.IntGet = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, int, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.BinaryOperation(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.Equal, typeof(SferaGT), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[]{
            Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null),
            Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType | Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.Constant, null)}));
                            }

                            kindCheck = andTarget(andSite, left, SferaGT.ComparisonCallSites.IntGet.Target(SferaGT.ComparisonCallSites.IntGet, matcher.Correction.TowarRodzaj, 2));
                        }
                        else
                        {
                            // With the setting off, kindCheck is simply false, which skips the
                            // product check below.
                            kindCheck = zeroUnmatched;
                        }

                        if (SferaGT.ComparisonCallSites.BoolTargetC is null)
                        {
                            SferaGT.ComparisonCallSites.BoolTargetC = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, bool>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.UnaryOperation(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.IsFalse, typeof(SferaGT), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[]{
            Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null)}));
                        }

                        object condition;
                        // The product check and the name match are evaluated only when kindCheck
                        // is not false, in the same way as a C# && on dynamic operands.
                        if (!SferaGT.ComparisonCallSites.BoolTargetC.Target(SferaGT.ComparisonCallSites.BoolTargetC, kindCheck))
                        {
                            if (SferaGT.ComparisonCallSites.ObjectCompare is null)
                            {
                                SferaGT.ComparisonCallSites.ObjectCompare = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.BinaryOperation(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.BinaryOperationLogical, System.Linq.Expressions.ExpressionType.And, typeof(SferaGT), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[]{
            Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null),
            Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null)}));
                            }

                            Func<System.Runtime.CompilerServices.CallSite, object, object, object> objectAndTarget = SferaGT.ComparisonCallSites.ObjectCompare.Target;
                            System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, object, object>> objectAndSite = SferaGT.ComparisonCallSites.ObjectCompare;
                            object leftCheck = kindCheck;
                            if (SferaGT.ComparisonCallSites.SferaCompare is null)
                            {
                                SferaGT.ComparisonCallSites.SferaCompare = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, SferaGT, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.InvokeSimpleName, StringTable.ProductCheckMethodName(), null, typeof(SferaGT), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[]{
            Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType, null),
            Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null)}));
                            }

                            // Calls the same runtime-bound product check that CheckPositionMatch
                            // uses, here on the correction's TowarSymbol.
                            object productCheck = SferaGT.ComparisonCallSites.SferaCompare.Target(SferaGT.ComparisonCallSites.SferaCompare, this, matcher.Correction.TowarSymbol);

                            if (SferaGT.ComparisonCallSites.BoolTargetB is null)
                            {
                                SferaGT.ComparisonCallSites.BoolTargetB = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, bool>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.UnaryOperation(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, System.Linq.Expressions.ExpressionType.IsTrue, typeof(SferaGT), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[]{
            Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null)}));
                            }

                            object rightCheck;
                            // Short-circuit OR. A truthy product check is used as it is, and the
                            // broker positions are searched by name only when it is falsy.
                            if (!SferaGT.ComparisonCallSites.BoolTargetB.Target(SferaGT.ComparisonCallSites.BoolTargetB, productCheck))
                            {
                                if (SferaGT.ComparisonCallSites.BoolSet is null)
                                {
                                    SferaGT.ComparisonCallSites.BoolSet = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, bool, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.BinaryOperation(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.BinaryOperationLogical, System.Linq.Expressions.ExpressionType.Or, typeof(SferaGT), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[]{
            Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null),
            Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType, null)}));
                                }

                                // Example: the product check is false and one broker position
                                // passing HasPositionTypeOne matches the correction name, so
                                // rightCheck becomes true.
                                rightCheck = SferaGT.ComparisonCallSites.BoolSet.Target(SferaGT.ComparisonCallSites.BoolSet, productCheck, typeOnePositions.Any(matcher.MatchesCorrectionName));
                            }
                            else
                            {
                                rightCheck = productCheck;
                            }

                            // The final condition is kindCheck AND (product check OR name match),
                            // combined dynamically.
                            condition = objectAndTarget(objectAndSite, leftCheck, rightCheck);
                        }
                        else
                        {
                            condition = kindCheck;
                        }

                        // Sets the corrected quantity to zero, which removes the whole quantity of
                        // this unmatched position in the correction.
                        if (isTrueTarget(isTrueSite, condition))
                        {
                            matcher.Correction.IloscJmPoKorekcie = 0;
                        }
                    }
                }
            }
            finally
            {
                // The enumerator returned by the collection may not be disposable, so it is
                // disposed only when the cast succeeds.
                System.IDisposable disposable = enumerator as System.IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// Creates a ZW document when createReturn is true, and otherwise a KFS document. It bases
        /// the new document on sourceDocumentId, sets its issue date and subtitle, and returns it
        /// without saving. Only the ZW branch sets the issuer name.
        /// </summary>
        private InsERT.SuDokument CreateDocument(long sourceDocumentId, InsERT.SuDokumentyManager manager, System.DateTime returnDate, bool createReturn, string issuedBy, string subtitle)
        {
            InsERT.SuDokument document;
            if (createReturn)
            {
                document = manager.DodajZW();
                document.Wystawil = issuedBy;
            }
            else
            {
                document = manager.DodajKFS();
            }

            // NaPodstawie fills the new document from the source document identified by
            // sourceDocumentId. The date and subtitle are set after it, so the values given here
            // are the ones the document keeps.
            document.NaPodstawie(sourceDocumentId);
            // The integer setting is cast to ReturnDate. Any value other than FromApiField falls
            // through to the current local time.
            ConfigEnums.ReturnDate dateMode = (ConfigEnums.ReturnDate)Settings.GetInt(StringTable.ResourceString6251());
            // Example: in FromApiField mode the returnDate from the API is used as the issue date.
            // In any other mode DateTime.Now is used, ignoring returnDate.
            document.DataWystawienia = dateMode == ConfigEnums.ReturnDate.FromApiField ? returnDate : DateTime.Now;
            document.Podtytul = subtitle;
            return document;
        }

        /// <summary>
        /// Saves the document and links its Identyfikator to remoteId through a runtime-bound
        /// member, then returns the document. In the background path the save runs through
        /// state.Show on a background thread, and a DBNull identifier afterwards means the save did
        /// not happen. In the direct path it saves with Zapisz, links, then tries a non-fiscal
        /// print.
        /// </summary>
        private InsERT.SuDokument SaveDocument(InsERT.SuDokument document, Broker.BrokerTypes.RemoteOrSubId remoteId, bool inBackground)
        {
            DocumentSaveState state = new DocumentSaveState();
            state.Document = document;

            // The two branches differ in how the save runs and in what follows it. Only the direct
            // branch prints, and only the background branch checks for a missing identifier.
            if (inBackground)
            {
                // InvokeWithBackgroundThread runs state.Show. The identifier is read only after
                // that call returns, so the check below sees the outcome of that run.
                this.InvokeWithBackgroundThread(new System.Action(state.Show));

                object id = state.Document.Identyfikator;
                // A DBNull identifier means no database id was assigned. The method throws before
                // linking, so remoteId is never linked to an unsaved document.
                if (id is DBNull)
                {
                    throw new Exception(StringTable.DocumentNotSavedMessage());
                }

                // The link member's name comes from StringTable.DocumentLinkMethodName() and is
                // resolved on this instance at runtime. Its result is discarded.
                if (SferaGT.DocumentBindingSites.RemoteOrderSet is null)
                {
                    SferaGT.DocumentBindingSites.RemoteOrderSet = System.Runtime.CompilerServices.CallSite<Action<System.Runtime.CompilerServices.CallSite, SferaGT, object, Broker.BrokerTypes.RemoteOrSubId>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.InvokeSimpleName | Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.ResultDiscarded, StringTable.DocumentLinkMethodName(), null, typeof(SferaGT), new[]{Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType, null),
            Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null),
            Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType, null)}));
                }

                SferaGT.DocumentBindingSites.RemoteOrderSet.Target(SferaGT.DocumentBindingSites.RemoteOrderSet, this, state.Document.Identyfikator, remoteId);
            }
            else
            {
                // Zapisz saves the document in place. Any exception from it propagates before
                // linking or printing takes place.
                state.Document.Zapisz();

                if (SferaGT.DocumentBindingSites.RemoteOrderSetTwo is null)
                {
                    SferaGT.DocumentBindingSites.RemoteOrderSetTwo = System.Runtime.CompilerServices.CallSite<Action<System.Runtime.CompilerServices.CallSite, SferaGT, object, Broker.BrokerTypes.RemoteOrSubId>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.InvokeSimpleName | Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.ResultDiscarded, StringTable.DocumentLinkMethodName(), null, typeof(SferaGT), new[]{Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType, null),
            Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null),
            Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType, null)}));
                }

                // The link is made before printing. A failed print still leaves the document saved
                // and linked to remoteId.
                SferaGT.DocumentBindingSites.RemoteOrderSetTwo.Target(SferaGT.DocumentBindingSites.RemoteOrderSetTwo, this, state.Document.Identyfikator, remoteId);

                // A print failure is logged with the non-fiscal print message and then rethrown,
                // so the caller sees the exception even though the document was saved.
                try
                {
                    TryPrintNonFiscalDocument(state.Document);
                }
                catch (Exception ex)
                {
                    EventLog.Write(ex, StringTable.NonFiscalPrintError());
                    throw;
                }
            }

            return state.Document;
        }

        /// <summary>
        /// Collects the order, the target document, the source documents and the fromInvoices flag
        /// in a ReturnBuildState. It computes the ERP Lp map, maps the document's positions to
        /// SalePosition objects and asks BuildReturnLines for the return lines. The state's Run
        /// method is passed as the callback that BuildReturnLines receives for unmatched cases.
        /// </summary>
        private ReturnLine[] BuildCorrectionLines(SubSync2.Types.Returns.RetunOrderDto returnOrder, InsERT.SuDokument document, InsERT.SuDokument[] sourceDocuments, bool fromInvoices)
        {
            ReturnBuildState state = new ReturnBuildState();
            state.Owner = this;
            state.ReturnOrder = returnOrder;
            state.Document = document;
            state.Documents = sourceDocuments;
            state.Notify = fromInvoices;

            SalePosition[] salePositions;
            System.Action onUnmatched;
            ReturnLine[] lines;

            System.Collections.Generic.Dictionary<int, int> positionMap;
            // ComputeErpLpMap receives a provider delegate instead of a finished list, so the
            // document's positions are read only when the base method invokes it.
            base.ComputeErpLpMap(this.CreatePositionsProvider(state.Document), state.ReturnOrder, out positionMap);

            // The mapping is done in the document's own position order, so index i of
            // salePositions matches the i-th document position.
            salePositions = this.BuildPositionMaps(state.Document, state.Documents, state.Notify);
            // state.Run is bound here, so the callback works on the same order, document and
            // sources that were captured above.
            onUnmatched = new System.Action(state.Run);

            // The second argument is passed as null, and the result of BuildReturnLines is
            // returned unchanged.
            lines = this.BuildReturnLines(state.ReturnOrder, null, salePositions, onUnmatched);
            return lines;
        }

        /// <summary>
        /// Maps every position of the document to a SalePosition through MapPosition, in
        /// enumeration order, and returns them as an array. A document without positions yields an
        /// empty array. An exception from MapPosition stops the loop after the enumerator has been
        /// disposed.
        /// </summary>
        private SalePosition[] BuildPositionMaps(InsERT.SuDokument document, InsERT.SuDokument[] sourceDocuments, bool fromInvoices)
        {
            System.Collections.Generic.List<SalePosition> result = new System.Collections.Generic.List<SalePosition>();
            System.Collections.IEnumerator enumerator = document.Pozycje.GetEnumerator();

            try
            {
                InsERT.SuPozycja position;
                SalePosition salePosition;
                while (enumerator.MoveNext())
                {
                    position = (InsERT.SuPozycja)enumerator.Current;
                    // Each mapping can use all the source documents and the fromInvoices flag. The
                    // mapping of one position does not depend on the other positions.
                    salePosition = this.MapPosition(position, sourceDocuments, fromInvoices);
                    result.Add(salePosition);
                }
            }
            finally
            {
                System.IDisposable disposable = enumerator as System.IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Writes up to three information entries to the event log. The first lists the document's
        /// positions. The second, written only when sourceDocuments is non-null and non-empty,
        /// lists each source document with its number and positions. The third lists the order's
        /// returned positions. Each entry starts with its resource prefix and puts one line per
        /// item, joined with Environment.NewLine.
        /// </summary>
        private void LogReturnDocuments(SubSync2.Types.Returns.RetunOrderDto returnOrder, InsERT.SuDokument document, InsERT.SuDokument[] sourceDocuments, bool fromInvoices)
        {
            ReturnLineFormatter formatter = new ReturnLineFormatter();
            formatter.ReturnOrder = returnOrder;

            System.Collections.Generic.List<string> positionLines = new System.Collections.Generic.List<string>();
            System.Collections.IEnumerator enumerator = document.Pozycje.GetEnumerator();

            try
            {
                InsERT.SuPozycja position;
                string text;
                while (enumerator.MoveNext())
                {
                    position = (InsERT.SuPozycja)enumerator.Current;
                    // Each line formats Lp, Id, TowarSymbol and Ilosc in that order, so the
                    // PositionLogFormat string expects arguments 0 to 3.
                    text = string.Format(StringTable.PositionLogFormat(), new object[] { position.Lp, position.Id, position.TowarSymbol, position.Ilosc });
                    positionLines.Add(text);
                }
            }
            finally
            {
                System.IDisposable disposable = enumerator as System.IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }

            string positionsText = string.Join(Environment.NewLine, positionLines);
            // The document's positions are logged even when the document has none, in which case
            // the entry holds only the prefix.
            EventLog.Write(StringTable.ResourceString6255() + positionsText, EventLog.EventType.Information);

            // Without source documents the second entry is skipped entirely, while the first and
            // third are still written.
            if (sourceDocuments != null && sourceDocuments.Any())
            {
                System.Collections.Generic.List<string> documentLines = new System.Collections.Generic.List<string>();

                // Invoice sources cast their positions to SuPozycja. Correction sources cast them
                // to SuPozycjaKorekty and use their own format strings, so the flag has to match
                // the real kind of the source documents.
                if (fromInvoices)
                {
                    foreach (InsERT.SuDokument sourceDocument in sourceDocuments)
                    {
                        System.Collections.Generic.List<string> sourceLines = new System.Collections.Generic.List<string>();
                        System.Collections.IEnumerator sourceEnumerator = sourceDocument.Pozycje.GetEnumerator();
                        try
                        {
                            InsERT.SuPozycja sourcePosition;
                            string sourceText;
                            while (sourceEnumerator.MoveNext())
                            {
                                sourcePosition = (InsERT.SuPozycja)sourceEnumerator.Current;
                                sourceText = string.Format(StringTable.SourcePositionLogFormat(), new object[] { sourcePosition.Lp, sourcePosition.Id, sourcePosition.TowarSymbol, sourcePosition.Ilosc });
                                sourceLines.Add(sourceText);
                            }
                        }
                        finally
                        {
                            System.IDisposable sourceDisposable = sourceEnumerator as System.IDisposable;
                            if (sourceDisposable != null)
                            {
                                sourceDisposable.Dispose();
                            }
                        }

                        string sourcePositionsText = string.Join(Environment.NewLine, sourceLines);
                        documentLines.Add(string.Format(StringTable.SourceDocumentLogFormat(), sourceDocument.Numer, sourcePositionsText));
                    }
                }
                else
                {
                    // Each correction document is logged with its Numer followed by its positions,
                    // formatted with the correction-specific format strings.
                    foreach (InsERT.SuDokument correctionDocument in sourceDocuments)
                    {
                        System.Collections.Generic.List<string> correctionLines = new System.Collections.Generic.List<string>();
                        System.Collections.IEnumerator correctionEnumerator = correctionDocument.Pozycje.GetEnumerator();
                        try
                        {
                            InsERT.SuPozycjaKorekty correctionPosition;
                            string correctionText;
                            while (correctionEnumerator.MoveNext())
                            {
                                correctionPosition = (InsERT.SuPozycjaKorekty)correctionEnumerator.Current;
                                correctionText = string.Format(StringTable.CorrectionPositionLogFormat(), new object[] { correctionPosition.Lp, correctionPosition.Id, correctionPosition.TowarSymbol, correctionPosition.Ilosc });
                                correctionLines.Add(correctionText);
                            }
                        }
                        finally
                        {
                            System.IDisposable correctionDisposable = correctionEnumerator as System.IDisposable;
                            if (correctionDisposable != null)
                            {
                                correctionDisposable.Dispose();
                            }
                        }

                        string correctionPositionsText = string.Join(Environment.NewLine, correctionLines);
                        documentLines.Add(string.Format(StringTable.CorrectionDocumentLogFormat(), correctionDocument.Numer, correctionPositionsText));
                    }
                }
                string documentsText = string.Join(Environment.NewLine, documentLines);
                // The source documents go out as one event-log entry, not one entry per document.
                EventLog.Write(StringTable.ResourceString6256() + documentsText, EventLog.EventType.Information);
            }

            // The formatter holds the return order, and FormatReturnedLine turns each returned
            // position into one line of the final entry.
            string returnedText = string.Join(Environment.NewLine, formatter.ReturnOrder.ReturnedPositions.Select(formatter.FormatReturnedLine));

            EventLog.Write(StringTable.ResourceString6257() + returnedText, EventLog.EventType.Information);
        }

        /// <summary>
        /// Returns a delegate that builds (int, string) tuples from the document only when it is
        /// invoked, so it reflects the document's positions at call time rather than at creation.
        /// </summary>
        private Func<System.ValueTuple<int, string>[]> CreatePositionsProvider(InsERT.SuDokument document)
        {
            PositionTupleBuilder builder = new PositionTupleBuilder();
            builder.Document = document;

            // The delegate keeps the builder, and through it the document, alive for as long as
            // the delegate is held.
            return new Func<System.ValueTuple<int, string>[]>(builder.BuildPositionTuples);
        }

        /// <summary>
        /// Looks up the broker ids stored for the order number, removes zeros and duplicates, then
        /// reads a name and the unit list for each id. Each non-blank name maps to its units. The
        /// method returns null as soon as any id has no units, dropping the entries already
        /// collected. With no ids it returns an empty dictionary.
        /// </summary>
        internal override System.Collections.Generic.Dictionary<string, ProductUnit[]> LoadReturnCorrections(string orderNumber)
        {
            System.Collections.Generic.Dictionary<string, ProductUnit[]> result = new System.Collections.Generic.Dictionary<string, ProductUnit[]>();
            // The order number is escaped before it is formatted into the query text. Example: ids
            // read as [5, 0, 5, 7] become [5, 7] after the non-zero filter and Distinct.
            int[] ids = sqlSrv.Query(string.Format(ReturnIdsQuery, SqlSrv.Escape(orderNumber))).Select(DelegateCache.Instance.ReadBrokerIdInt).Where(DelegateCache.Instance.IsNonZero).Distinct().ToArray();

            if (ids != null && ids.Length > 0)
            {
                foreach (int id in ids)
                {
                    // Only the first symbol row is used. An id with no name row yields null, and
                    // that id is later skipped instead of being added.
                    string name = sqlSrv.Query(string.Format(ReturnNameQuery, id)).Select(DelegateCache.Instance.ReadSymbol).FirstOrDefault();
                    // The positions query takes the id and the integer prefix setting under
                    // ReturnPrefixKey as its two format arguments.
                    ProductUnit[] units = sqlSrv.Query(string.Format(ReturnPositionsQuery, id, Settings.GetPrefixValueInt(StringTable.ReturnPrefixKey()))).Select(DelegateCache.Instance.ReadUnitOfMeasure).ToArray();

                    // Example: id 5 has units and is added, then id 7 has none, so the whole call
                    // returns null and the entry for 5 is lost.
                    if (!units.Any())
                    {
                        return null;
                    }

                    // Dictionary.Add throws if two ids resolve to the same name, so names must be
                    // unique across the ids of one order.
                    if (!string.IsNullOrWhiteSpace(name) && units.Length > 0)
                    {
                        result.Add(name, units);
                    }
                }
            }

            return result;
        }
    }
}
