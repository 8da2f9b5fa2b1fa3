/*
 * Sends a sales document to KSeF, loads custom field definitions for sales documents, queries
 * order relations and saves logistics documents. Sending first generates the e-invoice without
 * sending it, and only then hands it over for sending. In Auto_Sync mode it then polls for the
 * KSeF number. Order relations are chosen by a status column and the configured completion
 * criterion, and can be narrowed to those whose source appears in the linked NagZP headers. The
 * four save methods share one pattern: a preview save through a window run by staRunner, or a
 * direct Zapisz that turns failures and stock shortages into exceptions.
 */
using Broker;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.Bufor;
using InsERT.Moria.Cechy;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Producenci;
using InsERT.Moria.Sfera;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Rozszerzenia;
using InsERT.Moria.Slowniki;
using InsERT.Moria.Uzytkownicy;
using InsERT.Mox.ObiektyBiznesowe;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using InsERT.Mox.Core;
using InsERT.Moria.KSeF.Delegaty.Dzialalnosc.Handlowa;
using static SOLVONIX.ConfigEnums;
using InsERT.Moria.Dokumenty.Logistyka.Pobieranie.Odbiorca.Obsluga;
using InsERT.Mox.Logika.Parametry;
using InsERT.Moria.API.Logowanie;
using System.Windows;
using System.Windows.Controls;
using System.Linq.Expressions;
using Microsoft.CSharp.RuntimeBinder;
using System.Transactions;
using InsERT.Moria.Obsluga.PracaWModulachWymienialnych;
using System.Security.Policy;
using InsERT.Moria.Dokumenty.Logistyka.Tworzenie;
using InsERT.Mox.DataObjects;
using InsERT.Moria.ZamowieniePodstawowe;

using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Sfera;
namespace SOLVONIX;
public partial class SferaNexo : Sfera {
	/// <summary>
	/// Returns the KSeF number only in Auto_Sync mode after processing finishes successfully. In
	/// every other case that passes the checks it returns null. Any failure along the way is raised
	/// as a KSeFException carrying the document number and database Id.
	/// </summary>
	private string SendSalesDocumentToKSeF(IDokumentSprzedazy dokSpr, KSeFEngineModes trybPracySilnikaKSeF, RegulaPodatkowa regulaOficjalny) {

		// The tax rule is checked before anything is logged or generated, so documents under a
		// rule that OznaczDoKSeF rejects leave no trace here.
		if (!OznaczDoKSeF(regulaOficjalny))
			return null;

		EventLog.Write($"Generuj_eFakture; pre dokSpr.Dane.Id = {dokSpr.Dane.Id}", EventLog.EventType.Information);

		// Timeout in seconds for the Auto_Sync polling loop. A zero or negative setting falls back
		// to 15 seconds.
		int insert_timeout = Settings.GetInt("GenerujeFaktureEPoWygenerowaniuDS_InsERT_IFV_timeout");
		if (insert_timeout <= 0)
			insert_timeout = 15;

		var numerFaktury = dokSpr.Dane.NumerWewnetrzny.PelnaSygnatura;
		var docDbId_NagId = dokSpr.Dane.Id;

		// The document must qualify for KSeF and the payer must have either a formatted NIP or an
		// EU NIP. If both are blank or whitespace, the reason values are logged and null is
		// returned without generating anything.
		if (!(dokSpr.Dane.CzyDokumentDoWyslaniaDoKSeF() && 
		    (!string.IsNullOrWhiteSpace(dokSpr.Dane.Platnik?.NIPSformatowany) ||
		     !string.IsNullOrWhiteSpace(dokSpr.Dane.Platnik?.NIPUE)))) {
			EventLog.Write($"Nie wysylam e-Faktury (nr= {numerFaktury}; nr_db = {docDbId_NagId}) do KSeF. Blokada na podstawie DateTime faktury, kategorii lub kontrahanta."+
			               $" dokSpr.Dane.CzyDokumentDoWyslaniaDoKSeF() = {dokSpr.Dane.CzyDokumentDoWyslaniaDoKSeF()};" +
			               $" NIPSformatowany:'{dokSpr.Dane.Platnik?.NIPSformatowany}'; NIPUE:'{dokSpr.Dane.Platnik?.NIPUE}'",EventLog.EventType.Information);
			return null;
		}
		
		EventLog.Write($"WysylaKSeF.nr= {numerFaktury}; nr_db = {docDbId_NagId}; pre: // Auto e-Faktura", EventLog.EventType.Information);
				
		var koordynatorWysylaniaEFakturNow = lazyHandle.Value.PodajObiektTypu<KoordynatorWysylaniaEFaktur>();
		
		EventLog.Write($"WysylaKSeF.nr= {numerFaktury}; nr_db = {docDbId_NagId}; post: var koordynatorWysylaniaEFakturNow", EventLog.EventType.Information);
		
		// The Contains check keeps the shared fallback list from gaining a duplicate entry on each
		// call, since this method can run many times against the same SchemaExtractor list.
		if (!SchemaExtractor.AdditionalSchemaExtractionFallbackMethods.Contains(MetodaDostarczaniaSchemyStreamFaktury))
			SchemaExtractor.AdditionalSchemaExtractionFallbackMethods.Add(MetodaDostarczaniaSchemyStreamFaktury);
				
		// Wyslij = false only builds the e-invoice. Handing it over for sending is a separate step
		// below, taken only in the Auto modes.
		var wynikWygenerowaniaEFaktury = dokSpr.ObslugaKSeF.WygenerujEFakture(
			new ParametryGenerowaniaEFaktury() { Wyslij = false });

		// A null result and an unsuccessful result both abort. The second case joins all reported
		// errors with "; ".
		if (wynikWygenerowaniaEFaktury is null) {
			throw new KSeFException($"WysylaKSeF.nr= {numerFaktury}; nr_db = {docDbId_NagId}; Wystąpił problemu przy generowaniu e-faktury po wygenerowaniu DS w InsERT. " +
			                        $"Nie uzyskano informacji zwrotnej odnośnie wygenerowanej e-Faktury.");
		}
		if (!wynikWygenerowaniaEFaktury.Sukces) {
			throw new KSeFException($"WysylaKSeF.nr= {numerFaktury}; nr_db = {docDbId_NagId}; Wystąpił problemu przy generowaniu e-faktury po wygenerowaniu DS w InsERT. " +
			                        $"Oto szczegóły błędu(ów): {String.Join("; ", wynikWygenerowaniaEFaktury.Bledy)}.");
		}
				
		// In modes other than Auto_Sync and Auto_Async, the e-invoice stays generated but is not
		// handed over, and the method returns null.
		if (trybPracySilnikaKSeF == KSeFEngineModes.Auto_Sync || trybPracySilnikaKSeF == KSeFEngineModes.Auto_Async) {
			    EventLog.Write($"WysylaKSeF. Wysylanie wybranego dokumentu do KSeF. nr= {numerFaktury}; nr_db = {docDbId_NagId}; tryb: {trybPracySilnikaKSeF}", EventLog.EventType.Information);
			    
			    // The start time is taken before PrzekazDoWysylki, so the timeout covers the
			    // handover as well as the polling.
			    DateTime dt1 = DateTime.Now;
			    var res_EF = dokSpr.ObslugaKSeF.PrzekazDoWysylki();
			    if (!res_EF.Sukces) {
				    throw new KSeFException($"WysylaKSeF.nr= {numerFaktury}; nr_db = {docDbId_NagId}; Problem z przekazaniem dokumentu do wysyłki do KSeF. Szczegóły: {String.Join("; ", res_EF.Bledy)}.");
			    }

			    // Auto_Async stops after a successful handover and returns null. Only Auto_Sync
			    // waits for the outcome.
			    if (trybPracySilnikaKSeF == KSeFEngineModes.Auto_Sync) {							    

				    IWynikSprawdzaniaStatusuWysylki res_result_EF = null;
				    // Each pass reads the status, then checks elapsed time, then sleeps 100 ms,
				    // and the loop ends only when PrzetwarzanieZakonczone is set. The time check
				    // comes before the loop condition is tested. With the default of 15 s, a
				    // status that first reports finished after more than 15 s still throws.
				    do {
				    	res_result_EF = dokSpr.ObslugaKSeF.CzyPrzetwarzanieZakonczone();
				    	if((DateTime.Now-dt1).TotalSeconds > insert_timeout) {
				    		throw new KSeFException($"Przekazywanie dokumentu do wysyłki do KSeF nie zakończyło się przez {insert_timeout} s - niepowodzenie. WysylaKSeF.nr= {numerFaktury}; nr_db = {docDbId_NagId};");
				    	}
				    	System.Threading.Thread.Sleep(100);
				    } while (!res_result_EF.PrzetwarzanieZakonczone);

				    if (!res_result_EF.Sukces) {
				    	throw new KSeFException($"WysylaKSeF.nr= {numerFaktury}; nr_db = {docDbId_NagId}; Wystąpił błąd podczas wysyłania faktury do KSeF. Szczegóły: {System.String.Join("; ", (res_result_EF.Bledy))}.");
				    }

				    if (!string.IsNullOrEmpty(res_result_EF.NumerKsef)) {
					    EventLog.Write($"WysylaKSeF.nr= {numerFaktury}; nr_db = {docDbId_NagId}; KSeF.DocumentNumber = {res_result_EF.NumerKsef}", EventLog.EventType.Information);
				    }

				    // A successful result with an empty or null NumerKsef is returned as is,
				    // without the log line above.
				    return res_result_EF.NumerKsef;

			    }
		}
		return null;
	}

	/// <summary>
	/// Reads sales-document attribute definitions in the older layout. Indeks_zlozony holds
	/// space-separated indexes, and Nazwa holds one line per field as index%p&amp;name. For each
	/// index, the line whose first segment equals it is taken. The remaining segments are rejoined
	/// with %p&amp;, so a line "3%p&amp;Uwagi%p&amp;A" gives index "3" and name "Uwagi%p&amp;A".
	/// </summary>
	private IEnumerable<CustomFieldDefinition> LoadLegacyCustomFields()
	{
		try
		{
			var result = new List<CustomFieldDefinition>();

			var rows = sqlSrv.Query(
				"SELECT Indeks_Rodzaj, atlnk.Nazwa, a.Nazwa as Temat, Indeks_zlozony, atlnk.Tabela AS TypPowiazania FROM dbo.Atrybut a INNER JOIN dbo.atrybutlnk atlnk ON a.S_Id= atlnk.SId WHERE a.Indeks_zlozony is Not Null AND Kategoria='DokumentySprzedazy' AND Format='InsERT.0FT0-1.0' AND Wersja_modułu='1.0.000.7' AND ((a.Typ = 1 and a.Tabela = 3) OR (a.Typ = 1 and a.Tabela = 9)) ORDER BY Nazwa");
			foreach (var row in rows)
			{
				var indexes = row["Indeks_zlozony"].ToString().Split(' ').Select(i => i.Trim());
				var lines = row["Nazwa"].ToString().Split('\n').Select(k => k.Trim().Split(new[] { "%p&" }, StringSplitOptions.None));
				foreach (var index in indexes)
				{
					// Single throws when no line or more than one line starts with the index. The
					// catch below then reports it as a schema field error.
					var fields = lines.Where(f => f[0] == index).Single();
					var name = string.Join("%p&", fields.Skip(1));
					result.Add(new CustomFieldDefinition()
					{
						Index = index,
						Name = name,
						Type = SferaNexo.TypZaawansowanegoPolaWlasnego.Tekst,
						ZaawansowanePole = false
					});
				}
			}

			return result;
		}
		catch (Exception x)
		{
			// The original exception is kept as the inner exception, and its message is appended
			// to the new one.
			throw new Exception("Błąd PobierzPolaDokumentuZeSchematu " + x.Message, x);
		}
	}

	/// <summary>
	/// A null orders argument, which is the default, loads all relations whose Status column is 0.
	/// Any non-null sequence is resolved item by item instead, and an empty one yields an empty
	/// list.
	/// </summary>
	internal static IEnumerable<OrderRelation> GetOrderRelations(IEnumerable<Broker.BrokerTypes.OrderListItem> orders = default) {
		if (orders != null)
			return GetOrderRelationsByItems(orders);
		else
			return QueryOrderRelations(@"Status");
	}

	/// <summary>
	/// These three variants differ only in which status column must equal 0: StatusO, Status_Nexo
	/// or Status_Pierwotny.
	/// </summary>
	internal static IEnumerable<OrderRelation> GetPendingOrderRelations() => QueryOrderRelations(@"StatusO");

	internal static IEnumerable<OrderRelation> GetOpenOrderRelations() => QueryOrderRelations(@"Status_Nexo");

	internal static IEnumerable<OrderRelation> GetClosedOrderRelations() => QueryOrderRelations(@"Status_Pierwotny");
	/// <summary>
	/// Builds conditions from the given status column, which must equal 0, plus the completion
	/// criterion. Wystawiono_DS requires UID_ST to be set, Wystawiono_WZ requires UID_MM, and
	/// Wystawiono_DS_WZ requires both. Any other criterion adds no extra condition.
	/// </summary>
	private static IEnumerable<OrderRelation> QueryOrderRelations(string statusOrderColumnName) {
		using (var sqlSrv = new SqlSrv()) {
			var conditions = new List<OrderRelation.Condition> {
				new OrderRelation.Condition(statusOrderColumnName, OrderRelation.Condition.ConditionTypes.Equals, 0)
			};
			
			if (KryteriumRealizacji == KryteriaRealizacji.Wystawiono_DS)
				conditions.Add(new OrderRelation.Condition(@"UID_ST", OrderRelation.Condition.ConditionTypes.IsNotNull));
			if (KryteriumRealizacji == KryteriaRealizacji.Wystawiono_DS_WZ) {
				conditions.Add(new OrderRelation.Condition(@"UID_ST", OrderRelation.Condition.ConditionTypes.IsNotNull));
				conditions.Add(new OrderRelation.Condition(@"UID_MM", OrderRelation.Condition.ConditionTypes.IsNotNull));
			}
			if (KryteriumRealizacji == KryteriaRealizacji.Wystawiono_WZ)
				conditions.Add(new OrderRelation.Condition(@"UID_MM", OrderRelation.Condition.ConditionTypes.IsNotNull));

			var orderRelations = OrderRelation.GetMany(sqlSrv, conditions);

			// Applied after the status query, so this filter only removes relations and never adds
			// any.
			if (Settings.GetBool("NieZaciagajZamowienBezPZP"))
				orderRelations = FilterByQueriedIds(sqlSrv, orderRelations);

			return orderRelations;
		}
	}

	/// <summary>
	/// Keeps relations that have no ZPZP columns. A relation that has them is kept only if its
	/// ZPZP_ZrdId appears among the source Ids of the NagZP headers it references, and a null ZrdId
	/// is compared as 0.
	/// </summary>
	private static IEnumerable<OrderRelation> FilterByQueriedIds(SqlSrv sqlSrv, IEnumerable<OrderRelation> orderRelations) {
		// zamPZP is a lazy query over orderRelations. Count and every page below enumerate it
		// again.
		var zamPZP = orderRelations
			.Where(_ => AffiliatedColumns.ZPZPIN(_.ColumnsNames()))
			.Select(_ => (int?) _[@"ZPZP_ID"])
			.Where(_ => _ != null);

		var zrodla = new List<int>();

		// Ids go to SQL in pages of 200. Page p covers Ids p*200 through p*200+199, so the second
		// page takes Ids 200–399 of the sequence.
		var choiceCount = 200;
		var pages = Helper.GetPagesCount(zamPZP.Count(), choiceCount);

		for (var p = 0; p < pages; ++p) {
			var choiceIds = zamPZP
				.Skip(p * choiceCount)
				.Take(choiceCount);
			// Only headers whose ZPZP_Nop is 106 or 107 contribute their source ID. The IDs are
			// concatenated into the SQL text; relations whose ZPZP_ID is null are not part of the
			// list.
			var zamPZPData = sqlSrv.Query(@"SELECT nagzp.ZPZP_ZrdId FROM dbo.NagZP AS nagzp WHERE (nagzp.ZPZP_Nop=106 or nagzp.ZPZP_Nop=107)AND nagzp.ZPZP_ID in(" + string.Join(@",", choiceIds) + @")");
			// Source Ids from all pages are collected into one list before any relation is tested.
			zrodla.AddRange(zamPZPData.Select(_ => (int) _[@"ZPZP_ZrdId"]));
		}

		// With a 106 or 107 header whose ZPZP_ZrdId is 55, a relation passes only when its own
		// ZPZP_ZrdId is also 55.
		return orderRelations.Where(_ => !AffiliatedColumns.ZPZPIN(_.ColumnsNames()) || zrodla.Contains((int?) _[@"ZPZP_ZrdId"] ?? 0));
	}
	/// <summary>
	/// The check returns early for both null and empty input. For null, !null?.Any() is null, and
	/// null != false is true. For empty, !false is true. Only a non-empty sequence gives false and
	/// goes on to the query.
	/// </summary>
	private static IEnumerable<OrderRelation> GetOrderRelationsByItems(IEnumerable<Broker.BrokerTypes.OrderListItem> orderListItems) {
		if (!orderListItems?.Any() != false)
			return new List<OrderRelation>();

		using (var sqlSrv = new SqlSrv()) {
			var relations = OrderRelation.GetByOrderListItems(sqlSrv, orderListItems);

			if (Settings.GetBool("NieZaciagajZamowienBezPZP"))
				relations = FilterByQueriedIds(sqlSrv, relations);

			return relations;
		}
	}

	/// <summary>
	/// The v2 layout reads AtrybutAnaliza rows of category 3 and object version 1. Each row becomes
	/// an advanced field with index "#Id" and the type taken from RodzajWartosci. The other branch
	/// parses the older layout with the %p&amp; scheme, but for format IFV.0FT0-1.0, and marks
	/// those fields as advanced too.
	/// </summary>
	private IEnumerable<CustomFieldDefinition> LoadCustomFields() {
		try {
			var result = new List<CustomFieldDefinition>();

			if (konfiguracja_pol_wlasnych_v2) {
				// The {3} and {1} placeholders are constants written into the SQL text, not query
				// parameters.
				var fields = sqlSrv.Query($"SELECT Id, Nazwa = cast(Indeks_zlozony as nvarchar(max))" +
				                          $"       , RodzajWartosci, Slownik = convert(bit, case when Slownik_ID is null then 0 else 1 end)" +
				                          $"FROM InsERT.InsERT.AtrybutAnaliza WITH(READUNCOMMITTED) WHERE Kategoria = {3} AND Indeks_zlozony IS NOT NULL AND Wersja_obiektu = {1}");
				foreach (var field in fields) {
					var entry = new CustomFieldDefinition {
						Id = Convert.ToInt32(field["Id"]),
						Index = "#" + field["Id"],
						Name = field["Nazwa"].ToString(),
						Type = (SferaNexo.TypZaawansowanegoPolaWlasnego)Convert.ToInt32(field["RodzajWartosci"]),
						ZaawansowanePole = true
					};

					// Jeżeli to pole własne słownikowe
					if (entry.Type == SferaNexo.TypZaawansowanegoPolaWlasnego.Slownik) {
						// Zostawiamy typ jako słownikowe, ale indeksy pozostają jak dla pól tekstowych - bez #, z minusem na początku
						entry.Index = "-" + field["Id"];
					}

					result.Add(entry);
				}
			} else {
				var rows = sqlSrv.Query(@"SELECT  
Indeks_Rodzaj,   
atlnk.Nazwa,   
a.Nazwa as Temat,  
Indeks_zlozony,  
atlnk.Tabela AS TypPowiazania  FROM dbo.Atrybut a 
INNER JOIN dbo.atrybutlnk atlnk 
ON a.S_Id= atlnk.SId 
 WHERE a.Indeks_zlozony is Not Null 
 AND Kategoria='DokumentySprzedazy' 
 AND Format='IFV.0FT0-1.0' 
 AND Wersja_modułu='1.0.000.7' 
 AND ((a.Typ = 1 and a.Tabela = 3) OR (a.Typ = 1 and a.Tabela = 9))
 ORDER BY Nazwa");
				
				// Same parsing as LoadLegacyCustomFields. A name is everything after the first %p&
				// on the line that starts with the index.
				foreach (var row in rows) {
					var indexes = row["Indeks_zlozony"].ToString().Split(' ').Select(i => i.Trim());
					var lines = row["Nazwa"].ToString().Split('\n').Select(k => k.Trim().Split(new[] { "%p&" }, StringSplitOptions.None));
					foreach (var index in indexes) {
						var fieldParts = lines.Where(f => f[0] == index).Single();
						var name = string.Join("%p&", fieldParts.Skip(1));
						var entry = new CustomFieldDefinition { Index = index, Name = name, Type = SferaNexo.TypZaawansowanegoPolaWlasnego.Tekst, ZaawansowanePole = true };
						result.Add(entry);
					}
				}
			}

			return result;
		} catch (Exception x) {
			throw new Exception("Błąd PobierzPolaDokumentu " + x.Message, x);
		}
	}

	/// <summary>
	/// In preview mode, the number preview is prepared and the window is shown through staRunner. A
	/// document whose Id is still 0 after Run returns counts as not saved, and the method throws.
	/// In direct mode, a failed Zapisz with shortages lists the missing items and the warehouse
	/// symbol. Any other failure throws with the detailed error text.
	/// </summary>
	private void SaveExternalIssue(IWydanieZewnetrzne document, bool zapisPodgladowy) {
		if (zapisPodgladowy) {
			document.PodajPodgladNumeru();
			var okno = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IWydanieZewnetrzneOkno>();

			if (okno == null)
				throw new Exception("Nie znaleziono żadnego zarejestrowanego obiektu dziedziczącego po IOkno");
			
			staRunner.Run(() => okno.Wyswietl(document));

			if (((Dokument)document.Dane).Id == 0)
				throw new Exception("Un-save attempt");
			}
		else {
			if (!document.Zapisz()) {
				if (document.Braki.PosiadaBraki) {
					// This variant passes the whole document to DescribeMissingItems, while the
					// other save methods pass document.Braki.
					var missingItems = DescribeMissingItems(document);
					throw new BrakiMagazynoweException("Braki towaru na magazynie " + ((Dokument)document.Dane).Magazyn.Symbol + ": " + String.Join(";", missingItems));
				}
				throw new Exception(document.SzczegolyBledowZPowodemNieudanejOperacji());
			}
		}
	}
	
	private void SaveCustomerOrder(IZamowienieOdKlienta document, bool zapisPodgladowy) {
		if (zapisPodgladowy) {
			document.PodajPodgladNumeru();
			var okno = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IZamowienieOdKlientaOkno>();

			if (okno == null)
				throw new Exception("Nie znaleziono żadnego zarejestrowanego obiektu dziedziczącego po IOkno");

			staRunner.Run(() => okno.Wyswietl(document));

			if (((Dokument)document.Dane).Id == 0)
				throw new Exception("Un-save attempt");
			} else {
			if (!document.Zapisz()) {
				// A null Braki is treated as having no shortages, so the generic error is thrown
				// instead.
				if (document.Braki?.PosiadaBraki ?? false) {
					var missingItems = DescribeMissingItems(document.Braki);
					throw new BrakiMagazynoweException("Braki towaru na magazynie " + ((Dokument)document.Dane).Magazyn.Symbol + ": " + String.Join(";", missingItems));
				}
				throw new Exception(document.SzczegolyBledowZPowodemNieudanejOperacji());
			}
		}
	}
	
	private void SaveSalesDocument(IDokumentSprzedazy document, bool zapisPodgladowy) {
		if (zapisPodgladowy) {
			document.PodajPodgladNumeru();
			var okno = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IDokumentSprzedazyOkno>();

			if (okno == null)
				throw new Exception("Nie znaleziono żadnego zarejestrowanego obiektu dziedziczącego po IOkno");
			
			staRunner.Run(() => okno.Wyswietl(document));

			if (((Dokument)document.Dane).Id == 0)
				throw new Exception("Un-save attempt");
		} else {
			if (!document.Zapisz())
  			{
				// When DS_ZezwalajGdyBrakTowaru is set, shortages do not produce
				// BrakiMagazynoweException. A failed save still throws the generic exception with
				// the error details.
				if (document.Braki.PosiadaBraki && !Settings.GetBool("DS_ZezwalajGdyBrakTowaru")) {
					var missingItems = DescribeMissingItems(document.Braki);
					throw new BrakiMagazynoweException("Braki towaru na magazynie " + ((Dokument)document.Dane).Magazyn.Symbol + ": " + String.Join(";", missingItems));
				}
				throw new Exception(document.SzczegolyBledowZPowodemNieudanejOperacji());
			}
		}
	}
	
	private void SaveSalesCorrection(IKorektaDokumentuSprzedazy document, bool zapisPodgladowy) {
		if (zapisPodgladowy) {
			document.PodajPodgladNumeru();
			var okno = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IKorektaDokumentuSprzedazyOkno>();

			if (okno == null)
				throw new Exception("Nie znaleziono żadnego zarejestrowanego obiektu dziedziczącego po IOkno");
			
			staRunner.Run(() => okno.Wyswietl(document));

			if (((Dokument)document.Dane).Id == 0)
				throw new Exception("Un-save attempt");
		} else {
			if (!document.Zapisz()) {
				// The same setting as for sales documents decides whether shortages on a
				// correction throw BrakiMagazynoweException or the generic exception.
				if (document.Braki.PosiadaBraki && !Settings.GetBool("DS_ZezwalajGdyBrakTowaru")) {
					var missingItems = DescribeMissingItems(document.Braki);
					throw new BrakiMagazynoweException("Braki towaru na magazynie " + ((Dokument)document.Dane).Magazyn.Symbol + ": " + String.Join(";", missingItems));
				}
				throw new Exception(document.SzczegolyBledowZPowodemNieudanejOperacji());
			}
		}
	}
}
