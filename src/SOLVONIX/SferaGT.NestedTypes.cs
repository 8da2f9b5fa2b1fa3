/*
 * Nested helpers for SferaGT, plus a paged SQL lookup that maps document ids to uploaded-document
 * ids. Each helper class holds the data one call needs (an order, a document, a return or a window
 * list) in public fields, and exposes a method that works on those fields. OrderSaver passes a
 * dynamic context to a runtime-registered method, and ForegroundWindowActivator polls for a new
 * window and then brings it to the foreground.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using App.Erp.Sync;
using App.Resources2;
using Broker.BrokerTypes;
using InsERT;
using SubSync2.Types.Returns;

namespace SOLVONIX
{
	public partial class SferaGT : Sfera
	{
		private enum GetOrderInvoicesIdsFields
		{
			document_uploaded,
			sms_sent_processed,
			email_sent_processed,
			status_uploaded
		}

		/// <summary>
		/// The result holds the positive document_uploaded values from the query rows, not the
		/// input ids. The page count comes from Helper.GetPagesCount, and page i takes the ids from
		/// i*200 up to i*200+199.
		/// </summary>
		public override async Task<long[]> FilterDocumentIdsByKsefRealizationAsync(long[] ids, CancellationToken token = default)
		{
			var allInvoices = new List<long>();

			var pageSize = 200;

			var orginalOrderIdsPages = Helper.GetPagesCount(ids.Length, pageSize);

			var orderInvoicesIdsTask = SqlSrvAsync.CreateAsync(token);
			// One connection serves every page and is disposed only after the last page has been
			// queried.
			using (var sqlSrvAsync = await orderInvoicesIdsTask)
			{
				for (int i = 0; i < orginalOrderIdsPages; i++)
				{
					var pageIds = ids.Skip(i * pageSize).Take(pageSize);

					// For example, the ids 5, 7 and 9 become "5,7,9", which fills the placeholder
					// in the lookup query.
					var orderIdsStr = string.Join(",", pageIds);

					var format = LookupStrings.ThirdLookupText;

					var sqlQuery = String.Format(format, orderIdsStr);

					var invoiceData = await sqlSrvAsync.QueryAsync(sqlQuery, token);

					// The value is unboxed straight to long, so the column must come back as a
					// long. Rows with zero or negative values are dropped.
					allInvoices.AddRange(invoiceData.Select(x => (long)x["document_uploaded"]).Where(x => x > 0));
				}
			}

			return allInvoices.ToArray();
		}

		private enum TypFormyPlatnosciDokumentuGT : int
		{
			ZapłaconPrzelewem=-2,
			Gotówka=-1,
			KredytKupiecki=0,
			Karta=1,
			Kredyt=3
		}

		private sealed partial class CorrectionMatcher
		{
			/// <summary>
			/// The position name must equal the correction's UslJednNazwa, ignoring case.
			/// </summary>
			internal bool MatchesCorrectionName(OrderPosition position)
			{
				return string.Equals(position.name, this.Correction.UslJednNazwa, StringComparison.OrdinalIgnoreCase);
			}
		}

		private sealed class DocumentSaveState
		{
			public SuDokument Document;

			internal void Show() => Document.Wyswietl(false);
		}

		private sealed class ReturnBuildState
		{
			public SferaGT Owner;
			public RetunOrderDto ReturnOrder;
			public SuDokument Document;
			public SuDokument[] Documents;
			public bool Notify;


			internal void Run() => Owner.LogReturnDocuments(ReturnOrder, Document, Documents, Notify);
		}

		private sealed class ReturnLineFormatter
		{
			public RetunOrderDto ReturnOrder;

			/// <summary>
			/// The bracketed number is the position's index from Array.IndexOf. It is -1 when the
			/// position is absent, and a position that appears twice gets its first index.
			/// </summary>
			internal string FormatReturnedLine(OrderReturnPosition position) => $"[{Array.IndexOf(this.ReturnOrder.ReturnedPositions, position)}] {position.Symbol} {position.Quantity} szt.";
		}

		private sealed class PositionTupleBuilder
		{
			public SuDokument Document;


			/// <summary>
			/// Pairs each position's Lp with its product symbol, keeping the document's position
			/// order.
			/// </summary>
			internal (int positionGid, string pozTowSymbol)[] BuildPositionTuples()
			{
				List<(int positionGid, string pozTowSymbol)> result = new();

				foreach (SuPozycja pos in this.Document.Pozycje)
				{
					int positionGid = pos.Lp;

					string pozTowSymbol = pos.TowarSymbol;

					result.Add((positionGid, pozTowSymbol));
				}

				return result.ToArray();
			}
		}

		private sealed class OrderSaver
		{
			public Order Order;
			public SferaGT Owner;
			public SuDokument Document;

			/// <summary>
			/// Does nothing unless the named runtime method exists. Otherwise the document id,
			/// order, SQL connection, owner and Subiekt instance are passed under keys taken from
			/// StringTable.
			/// </summary>
			internal void SaveOrder(int documentId)
			{
				if (RtExtensions.MethodExists(StringTable.BRS()))
				{
					var context = new ExpandoObject();
					IDictionary<string, object> values = context;
					values[StringTable.aef()] = documentId;
					values[StringTable.Ux()] = Order;
					values[StringTable.YG()] = Owner.sqlSrv;
					values[StringTable.aFo()] = Owner;
					values[StringTable.BNy()] = Owner.Subiekt.Value;
					RtExtensions.Invoke<object>(StringTable.BRS(), context, null);
				}
			}

			internal void Show()
			{
				Document.Wyswietl(false);
			}
		}

		private sealed class PositionMatcher
		{
			public OrderPosition Position;

			internal bool MatchesPosition(OrderPosition position)
			{
				// Only positions of the default type match, with symbols compared ignoring case.
				return position.type == default(OrderPosition.PositionType) && string.Compare(position.symbol, Position.symbol, true) == 0;
			}
		}

		private sealed class ForegroundWindowActivator
		{
			public IEnumerable<nint> ExistingWindows;
			public bool Waiting;

			/// <summary>
			/// Checks every 300 ms for a window that is not in ExistingWindows and focuses the
			/// first one found. Setting Waiting to false from outside ends the loop, and focus
			/// failures are ignored.
			/// </summary>
			internal void WaitAndFocus()
			{
				while (Waiting)
				{
					IEnumerable<nint> windows = FindSubiektWindows(StringTable.aQy(), StringTable.BjW());
					IEnumerable<nint> newWindows = windows.Except(ExistingWindows);
					if (newWindows.Any())
					{
						Waiting = false;
						try
						{
							Helper.SetForegroundWindow(newWindows.First());
						}
						catch
						{
						}
						return;
					}
					Thread.Sleep(300);
				}
			}
		}

		private sealed class CustomerMatcher
		{
			public Order Order;
			public Kontrahent Customer;

			internal bool HasEmailEnding(string ending) => Order.CustomerPayment.email.EndsWith(ending, StringComparison.CurrentCultureIgnoreCase);

			internal void Show()
			{
				Customer.Wyswietl(false);
			}
		}
	}
}
