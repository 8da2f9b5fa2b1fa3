/*
 * Adds nexo-specific operations to SferaNexo: showing a product window, reading the product change
 * queue, pruning customer addresses, adjusting schema objects, fiscalizing a sales document by
 * number and applying product actions. Some of these go through Sfera business objects fetched
 * from lazyHandle, found with Znajdz and saved with Zapisz. Others run SQL text directly through
 * sqlSrv. EnsureSchema calls DropLegacyIndexes before renaming two triggers.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using SubSync2.BLL;

namespace SOLVONIX
{
	public partial class SferaNexo : Sfera
	{
		public override void PokazTowar(long id_tw)
		{
			// The window object is fetched before the product lookup and is used only inside the
			// delegate that staRunner executes.
			var u = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymentOkno>();

			var asortyment = iAsortymenty.Dane.Wszystkie().FirstOrDefault(x => x.Id == id_tw);

			// The found entity is disposed when this block ends, so the delegate has to be done
			// with it by then.
			using (var a = iAsortymenty.Znajdz(asortyment))
			{
				Action p = delegate
				{
					u.Pokaz(a);
				};

				staRunner.Run(p);
			}
		}

		public override IEnumerable<OrderedDictionary> PobierzKolejkeZmianTowarow()
		{
			// The table name is the tracker prefix, then _ZMIANY, then the suffix, and rows come
			// back in ascending id order.
			return sqlSrv.Query("select * from " + Sfera.ChangesTrackerPrefix + "_ZMIANY" + Sfera.ChangesTrackerSuffix + " order by id");
		}

		internal int SyncCustomerAddresses()
		{
			EventLog.Write("Przystępuję do próby ustalenia adresów kontrahentów", EventLog.EventType.Information);

			// Each call handles at most 100 rows with czy_zrobione = 0, lowest id first.
			var list = sqlSrv.Query("select top 100 * from dbo.sl_enovaxReplicatorKontrahentWysylka where czy_zrobione = 0 order by id");

			var customerNumber = 0;

			var removedTotal = 0;

			{
				var iPodmioty = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Klienci.IPodmioty>();

				foreach(var item in list)
				{
					customerNumber++;

					var removedForCustomer = 0;

					var id_k = Convert.ToInt32(item["RET_Id"]);

					EventLog.Write($"Pobieram podmiot nr {id_k} ({item["Nazwa"]}) z Nexo, Synchronizacja kontrahenta {customerNumber}/{list.Count()}", EventLog.EventType.Information);

					var podmiot = iPodmioty.Dane.Wszystkie().FirstOrDefault(x => x.Id == id_k);

					// A customer missing from nexo is skipped with nothing saved for it.
					if(podmiot == null)
					{
						continue;
					}

					using(var entity = iPodmioty.Znajdz(podmiot))
					{
						var removalCount = 0;

						var adresPodmiotus = from x in sqlSrv.Query("select * from [dbo].sl_enovaxReplicatorKontrahentAdresWysylkaView where PodmiotId = " + entity.Dane.Id + ";")
						                     select Convert.ToInt32(x["Id"]);

						// Addresses whose Id is absent from the replicator view are removed.
						// ToArray takes the snapshot first, so removals don't change the
						// collection being looped over.
						var array = entity.Dane.Adresy.Where(d => !adresPodmiotus.Contains(d.Id)).ToArray();

						EventLog.Write($"Przystępuję do usunięcia {adresPodmiotus.Count()}/{entity.Dane.Adresy.Count()} adresów podmiotu", EventLog.EventType.Information);

						foreach(var address in array)
						{
							entity.UsunAdres(address);

							removedForCustomer++;
							removalCount++;

							// Saves every 50 removals. With 120 removals, saves run after the 50th
							// and 100th, and the save after the loop covers the last 20.
							if(removalCount % 50 == 0)
							{
								EventLog.Write("Zapisuję zmiany z kontrahentem", EventLog.EventType.Information);

								if(entity.Zapisz())
								{
									removedTotal += removedForCustomer;
								}
								else
								{
									EventLog.Write("Błąd przy zapisie transakcji", System.Diagnostics.EventLogEntryType.Error);
								}
							}
						}

						//
						//	Ustawienie pierwszego adresu jako podstawowego kiedy nie ma adresu podstawowego
						if(entity.Dane.AdresPodstawowy == null && entity.Dane.Adresy.Any())
						{
							entity.Dane.AdresPodstawowy = entity.Dane.Adresy.First();
						}

						EventLog.Write("Zapisuję zmiany z kontrahentem", EventLog.EventType.Information);

						// The last save stores the remaining removals and any primary address set
						// above. On failure only an error is logged, and the loop moves on to the
						// next customer.
						if(entity.Zapisz())
						{
							EventLog.Write("Zapisano", EventLog.EventType.Information);

							removedTotal += removedForCustomer;
						}
						else
						{
							EventLog.Write("Błąd przy zapisie transakcji", System.Diagnostics.EventLogEntryType.Error);
						}
					}
				}
			}

			EventLog.Write("Kończę ustalanie adresów kontrahentów", EventLog.EventType.Information);

			return removedTotal;
		}

		/// <summary>
		/// Returns 2 on every run, because it counts the two rename statements sent, not the
		/// triggers actually renamed.
		/// </summary>
		internal static int EnsureSchema(SqlSrv sql)
		{
			var num = 0;

			DropLegacyIndexes(sql);

			// The existence check in SYSOBJECTS makes a repeat run skip a trigger that has already
			// been renamed.
			sql.Execute("if exists (SELECT * FROM SYSOBJECTS WHERE type = 'tr' AND name = 'TR_TW_Towar_Znacznik_UPD') exec sp_rename 'TR_TW_Towar_Znacznik_UPD', '#ERTOOLS#TR_TW_Towar_Znacznik_UPD'");

			num++;

			sql.Execute("if exists (SELECT * FROM SYSOBJECTS WHERE type = 'tr' AND name = 'TR_TW_Towar_Znacznik_INS') exec sp_rename 'TR_TW_Towar_Znacznik_INS', '#ERTOOLS#TR_TW_Towar_Znacznik_INS'");

			num++;

			return num;
		}

		/// <summary>
		/// Returns how many of the two indexes were found and disabled, from 0 to 2.
		/// </summary>
		internal static int DropLegacyIndexes(SqlSrv sql)
		{
			var num = 0;

			if(sql.IndexExists("TW__Atrybut", "#ERTOOLS#TW__Atrybut_Wartosc"))
			{
				sql.Execute("ALTER INDEX #ERTOOLS#TW__Atrybut_Wartosc ON dbo.[TW__Atrybut] DISABLE");

				num++;
			}

			if(sql.IndexExists("TW__Atrybut", "#ERTOOLS#TW__Atrybut_Wartosc_Not_Null_Sync"))
			{
				sql.Execute("ALTER INDEX #ERTOOLS#TW__Atrybut_Wartosc_Not_Null_Sync ON dbo.[TW__Atrybut] DISABLE");

				num++;
			}

			return num;
		}

		public override void Fiskalizuj(string dok_numer)
		{
			var dokumentySprzedazy = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IDokumentySprzedazy>();

			var list = dokumentySprzedazy.Dane.Wszystkie();

			// The match needs the exact full signature. With none, it throws, and otherwise it
			// passes the document Id to the Fiskalizuj overload.
			var dokumentDS = list.FirstOrDefault(x => x.NumerWewnetrzny.PelnaSygnatura == dok_numer);

			if(dokumentDS == null)
			{
				throw new Exception("Nie znaleziono dokumentu o numerze " + dok_numer + ";");
			}

			Fiskalizuj(dokumentDS.Id);
		}

		public override void RunProductAction(ProductAction action, long tw_Id)
		{
			if(action.parameter == ProductAction.Parameters.Znacznik)
			{
				// Maps the flag to a column suffix, so DoSklepuInternetowego updates
				// tw_Znacznik_si.
				var zn = action.znacznik switch
				{
					ProductAction.Znaczniki.DoSprzedazyMobilnej => "sm",
					ProductAction.Znaczniki.DoSerwisuAukcyjnego => "sa",
					ProductAction.Znaczniki.DoSklepuInternetowego => "si",
					_ => throw new ArgumentOutOfRangeException(nameof(action.znacznik)),
				};

				// Przypisz writes 1 and any other mode writes 0.
				var Sql = @$"
					UPDATE tw__Towar 
					SET 
						tw_Znacznik_{zn} = {(action.mode == ProductAction.Modes.Przypisz ? "1" : "0")}
					WHERE 
						1 = 1
						AND tw_Id = {tw_Id}
				";

				sqlSrv.Execute(Sql);

				return;
			}
			else if(action.parameter == ProductAction.Parameters.Grupę && action.mode == ProductAction.Modes.Przypisz && (action.id ?? 0) > 0)
			{
				var Sql = @$"
					UPDATE tw__Towar 
					SET 
						tw_IdGrupa = {action.id}
					WHERE 
						1 = 1
						AND tw_Id = {tw_Id}
				";

				sqlSrv.Execute(Sql);

				return;
			}
			else if(action.parameter == ProductAction.Parameters.Cechę && (action.id ?? 0) > 0)
			{
				// Deleting first and then inserting, inside one transaction, leaves exactly one
				// tw__Atrybut row for this product and feature. Mode isn't checked in this branch.
				sqlSrv.BeginTransaction();

				try
				{
					var Sql_ODEPNIJ = @$"
						DELETE FROM tw__Atrybut 
						WHERE 1 = 1
							AND tw_Id = {tw_Id}
							AND ta_IdCecha = {action.id}
					";

					sqlSrv.Execute(Sql_ODEPNIJ);

					var Sql_PRZYPISZ = @$"
						INSERT INTO tw__Atrybut (tw_Id,ta_IdCecha,ta_Wartosc,ta_IdWartoscSlownikowa,ta_Status,ta_Lp,ta_Archiwalny)
						VALUES ({tw_Id}, {action.id}, '', NULL, 1, 1, 0);
					";

					sqlSrv.Execute(Sql_PRZYPISZ);

					sqlSrv.Commit();
				}
				catch
				{
					// On failure both statements are rolled back and the exception is rethrown.
					sqlSrv.Rollback();

					throw;
				}

				return;
			}

			// Reached by any parameter, mode and id combination that no branch above accepts.
			throw new ArgumentOutOfRangeException(nameof(action));
		}
	}
}
