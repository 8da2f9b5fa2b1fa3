/*
 * Carries out order-side operations against the Subiekt GT database: it sets an order's e-mail
 * status, reads an order's e-mail address, cancels an order and the documents built from it, maps
 * between remote and local ids, and lists goods or VAT rates for selection. All SQL goes through
 * the shared sqlSrv connection. Cancelling also uses the Subiekt COM document manager. Each lookup
 * in the wis__Relation table adds the same gt_name condition. It also adds a gt_operator condition
 * built from wyroznikMapowaniaKategorii, so a missing value matches only rows whose operator is
 * NULL. The stored procedure call passes the same operator value.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace SOLVONIX
{
    public partial class SferaGT : Sfera
    {
        public override void UstawStatusWiadomosciEmail(long order_id)
        {
            sqlSrv.Execute(
                $"DECLARE @ERR INT; EXEC [PSUbiektTest].[dbo].[nsp_UstawWiadomoscEmailStatusWysylke] @doc_id = {order_id}" +
                $", @gt_name = 'PSUbiektTest'" +
                (!wyroznikMapowaniaKategorii.HasValue ? $", @gt_operator = NULL" : $", @gt_operator = {wyroznikMapowaniaKategorii.ToString()}") +
                ", @ERR = @ERR OUTPUT; SELECT @ERR");
        }

        /// <summary>
        /// Returns an address only for a document with dok_RW 302 whose combined e-mail field
        /// contains a semicolon. Any other document, or a missing or empty Email value, gives null.
        /// </summary>
        public override string? PobierzEmailViaIdDokumentu(int order_id)
        {
            SqlSrv sqlSrv = this.sqlSrv;
            // The coalesce to '' makes a document with no e-mail fail the LIKE '%;%' test instead
            // of passing NULL through. RN = 1 picks the row whose Property Value sorts highest as
            // text in descending order. The order id is concatenated straight into the SQL text.
            string sql = @"
            WITH Dokumenty as (
	            -- dokumenty, które mają więcej jak jeden e-mail
	            -- przypisany. Przypisany w sensie w zamówieniu 
	            -- SubiektGT służy do komunikacji z klientem.				
	            SELECT
	            	*
	            FROM [PSUbiektTest].[dbo].[dok__Dokument] d (nolock)
	            WHERE d.dok_RW IN (302)
	            -- odrobna z '' dlatego, że w polu email może rzeczywiście nie być nic,
	            -- ale to już wystarczy żeby Rozlosuj_email wątpliwość rozwiązał
	            AND coalesce((
		            SELECT Email 
		            FROM [PSUbiektTest].[dbo].[fn_EmailDok](d.dok_Id) e 
		            WHERE email IS NOT NULL
	            ), '') LIKE '%;%'
                AND dok_Id = " + order_id + @"
            -- ograniczenie, żeby nie skanować na nowo wszystkich dokumentów
            ), Garbage AS (
	            SELECT 
		            d.dok_Id, 
		            d.dok_NrPelny, 
		            -- maile w tym polu są poprzedzone prefiksem 'E-mail: '
		            REPLACE(c.[Property Value],N'E-mail: ','') AS Email,
		            -- dzięki temu numerowi dl ostatni wstawiony mail będzie miał 1, 
		            -- przedostatni 2 itd. Będzie to pomocne przy wybieraniu ostatniego
		            -- maila, na który wysłany został plik outu.
		            ROW_NUMBER() OVER (partition by d.dok_id ORDER BY c.[Property Value] DESC) as RN
	            FROM Dokumenty d
	            CROSS APPLY [PSUbiektTest].[dbo].[fn_EmailDok](d.dok_Id) c) 
            SELECT 
	            g.dok_Id,  
	            g.Email 
            FROM Garbage g 
            -- to ono tu filtruje tylko ostatni wstawiony email
            WHERE g.RN = 1
            ";
            var row = sqlSrv.GetRow(sql);
            // A missing row and a NULL column both become null, and the Length check folds an
            // empty string into the same null result.
            String? result = row == null ? null : row["Email"]?.ToString();
            if (result == null || result.Length == 0)
            {
                return null;
            }
            // The e-mail address is given back.
            return result;
        }

        /// <summary>
        /// Cancels in a fixed order. An optional module hook runs first. Next the invoice check
        /// runs and the relation is removed. Then the order itself is invalidated through COM.
        /// Last, every document whose dok_id_zrodlowy points at the order is invalidated.
        /// </summary>
        public override void AnulujZamowienie(OrderRelation relation)
        {
            var sdm = this.Subiekt.Value.SuDokumentyManager;
            // Takes the first id present, in ZK, DS, WZ order. For example, ZK_Id null and DS_Id
            // 15 give 15. The number is chosen by the same order but separately, so it can come
            // from a different relation.
            var order_id = relation.ZK_Id ?? relation.DS_Id ?? relation.WZ_Id;
            var moje_numery = relation.ZK_Numer ?? relation.DS_Numer ?? relation.WZ_Numer;

            if (!order_id.HasValue)
            {
                throw new Exception($"AnulujZamowienie nie zadziałało, gdyż wszystkie z trzech relacji pustę puste.");
            }
            EventLog.Write($"Anulowanie dokumentu docelowego '{moje_numery}', ID = '{order_id}'.", EventLog.EventType.Information);

            // The hook runs only when the named method exists. A true result ends the cancellation
            // with the relation left in place. A false result falls through to the standard path.
            if (RtExtensions.MethodExists("MagazynyModul.AnulujDokument"))
            {
                dynamic magazyny = new ExpandoObject();
                magazyny.sgt = this.Subiekt.Value;
                magazyny.sqlSrv = this.sqlSrv;
                magazyny.id_dok_docelowy = order_id;
                magazyny.remote_id = relation.remote_id;
                if (RtExtensions.Invoke<bool>("MagazynyModul.AnulujDokument", magazyny, false) == true)
                {
                    return;
                }
            }
            // The finally block deletes the relation even when the document row is missing or the
            // invoiced check throws. The exception still propagates, so the COM cancellation below
            // is skipped.
            try
            {
                var order_row = sqlSrv.GetRow($"SELECT dok.[dok_Id] ,dok.[dok_NrPelny] ,dok.[dok_Uwagi] ,dok.[dok_PodBrutto] ,dok.[dok_WartoscBrutto] ,dok.[dok_Status] ,dok.[dok_Wystawiony],dok.[dok_SubiektGT] FROM [PSUbiektTest].[dbo].[dok__Dokument] dok WHERE dok_Id = {order_id}");
                if (order_row == null)
                {
                    throw new Exception($"Nie znalzłem w SubiektGT dokumentu o ID = {order_id}");
                }
                EventLog.Write($"Wczytałem z SubiektGT dokument ID = {order_id}, 'dok_NrPelny': {order_row["dok_NrPelny"]} ", EventLog.EventType.Information);
                // wyrzucić wyjatek jesli dokument został zafakturowany!
                if (Settings.GetBool("nie_usuwaj_zafakturowanego_zamowienia"))
                {
                    // The block only fires when the setting is on and the row has dok_Status 16
                    // together with dok_SubiektGT 8. Either value alone does not stop the
                    // cancellation.
                    var status_dok = Convert.ToInt32(order_row["dok_Status"]);
                    var wystawiony = Convert.ToInt32(order_row["dok_SubiektGT"]);
                    if (status_dok == 16 && wystawiony == 8)
                    {
                        throw new Exception("Uwaga: dokument zafakturowany, nie zostanie usunięty!");
                    }
                }
            }
            finally
            {
                relation.Delete(sqlSrv);
            }

            var ZK = sdm.WczytajDokument(order_id);
            if (ZK != null)
            {
                // For StatusDokumentu 0 or 2 the code only logs, with no invalidation. The
                // document is still closed and released below.
                if (ZK.StatusDokumentu == 0 || ZK.StatusDokumentu == 2)
                {
                    EventLog.Write("Dokument nie jest w buforze, nie można usunąć.", EventLog.EventType.Information);
                }
                else
                {
                    try
                    {
                        ZK.Uniewaznij();
                    }
                    catch (Exception e)
                    {
                        // Wraps the COM error with the document number. Because it throws here,
                        // the Zamknij and release calls below are not reached.
                        throw new Exception($"Wystąpił błąd przy próbie anulowania dokumentu '{ZK.NumerPelny}' w SubiektGT. Błąd: '{e.Message}'", e);
                    }
                }

                ZK.Zamknij();
                ReleaseComObject(ZK);
            }

            //Przeszukiwanie dokumentów:
            var z_id = sqlSrv.Query($"SELECT dok.[dok_Id], dok.dok_NrPelny, dok.[dok_SubiektGT] FROM [PSUbiektTest].[dbo].[dok__Dokument] dok WHERE dok_id_zrodlowy = {order_id}");
            foreach (var il in z_id)
            {
                var subiekt_gt = Convert.ToInt32(il["dok_SubiektGT"]);
                // The values 0 and 2 are the ones RemoteIdToDocumentNumber reports as cancelled,
                // so those documents are skipped silently.
                if (subiekt_gt == 0 || subiekt_gt == 2)
                {
                }
                else
                {
                    EventLog.Write($"Rozpoczęto anulowanie WZ/FS/PA '{il["dok_NrPelny"]}' wystawionego w oparciu o to zamówienie, ID: '{il["dok_Id"]}'.", EventLog.EventType.Information);
                    var doc_to_cancel = sdm.WczytajDokument(Convert.ToInt32(il["dok_Id"]));
                    if (doc_to_cancel != null)
                    {
                        try
                        {
                            // A NotImplementedException is swallowed and the document is still
                            // closed and released. Any other error is rethrown with the document
                            // number.
                            doc_to_cancel.Uniewaznij();
                        }
                        catch (NotImplementedException)
                        {
                            //Nic tu nie trzeba i nie wolno wykonywać.. 
                        }
                        catch (Exception e)
                        {
                            throw new Exception($"Wystąpił błąd przy próbie anulowania dokumentu '{doc_to_cancel.NumerPelny}' w SubiektGT. Błąd: '{e.Message}'", e);
                        }
                        doc_to_cancel.Zamknij();
                        ReleaseComObject(doc_to_cancel);
                    }
                }
            }
        }

        /// <summary>
        /// A non-blank sub_id switches the lookup from remote_id to the escaped remote_sub_id. For
        /// example, "  " counts as blank and falls back to remote_id.
        /// </summary>
        public override int RemoteIdToLocalId(long remote_id, string? sub_id)
        {
            var has_sub_id = !String.IsNullOrWhiteSpace(sub_id);
            var id = sqlSrv.GetValue<int>(
                "SELECT " +
                $"local_id FROM [PSUbiektTest].[dbo].[wis__Relation] (nolock) " +
                (!has_sub_id ? $"WHERE remote_id = {remote_id} " : $"WHERE remote_sub_id = {SqlSrv.Escape(sub_id)} ") +
                $"and gt_name = 'PSUbiektTest' " +
                (!wyroznikMapowaniaKategorii.HasValue ? $"and gt_operator IS NULL" : $"and gt_operator = {wyroznikMapowaniaKategorii.ToString()}"));
            // GetValue yields 0 when no relation matches, so 0 is treated as "not found". The
            // message shows remote_id even when sub_id was used.
            if (id == 0)
            {
                throw new ArgumentOutOfRangeException($"W bazie SubiektGT nie istnieje zamówienie o id = {remote_id}");
            }
            return id;
        }

        /// <summary>
        /// Reverse of RemoteIdToLocalId, keyed only on local_id, with 0 again meaning no matching
        /// relation.
        /// </summary>
        public override long LocalIdToRemoteId(long local_id)
        {
            var id = sqlSrv.GetValue<long>(
                    "SELECT " +
                    $"remote_id FROM [PSUbiektTest].[dbo].[wis__Relation] (nolock) " +
                    $"WHERE local_id = {local_id} " +
                    $"and gt_name = 'PSUbiektTest' " +
                    (!wyroznikMapowaniaKategorii.HasValue ? $"and gt_operator IS NULL" : $"and gt_operator = {wyroznikMapowaniaKategorii.ToString()}"));
            if (id == 0)
            {
                throw new ArgumentOutOfRangeException($"W bazie SubiektGT nie istnieje zamówienie o id = {local_id}");
            }
            return id;
        }

        public override void RemoteIdToDocumentNumber(long remote_id, string? sub_id, out bool relation_exists, out bool is_document_cancelled, out string? document_number)
        {
            // These defaults are what callers get when no row matches: no relation, cancelled, and
            // no number. Because of the INNER JOIN, a relation whose document no longer exists
            // also lands here.
            is_document_cancelled = true;
            relation_exists = false;
            var has_sub_id = !String.IsNullOrWhiteSpace(sub_id);
            document_number = null;
            var dok_o = sqlSrv.GetRow(
                    "SELECT " +
                    "dok.dok_Status,dok.dok_NrPelny,dok.dok_SubiektGT " +
                    "FROM [PSUbiektTest].[dbo].[wis__Relation] rel " +
                    "INNER JOIN [PSUbiektTest].[dbo].[dok__Dokument] dok ON rel.local_id = dok.[dok_Id] " +
                    (!has_sub_id ? $"WHERE rel.remote_id = {remote_id} " : $"WHERE rel.remote_sub_id = {SqlSrv.Escape(sub_id)} ") +
                    $"and gt_name = 'PSUbiektTest' " +
                    (!wyroznikMapowaniaKategorii.HasValue ? $"and gt_operator IS NULL" : $"and gt_operator = {wyroznikMapowaniaKategorii.ToString()}"));
            if (dok_o != null)
            {
                relation_exists = true;
                // A NULL dok_SubiektGT becomes -1, which keeps is_document_cancelled true. A value
                // of 0 or 2 gives true, and any other value such as 1 gives false.
                int dok_SubiektGT = SqlSrv.Coalesce<int>(dok_o["dok_SubiektGT"], -1);
                if (dok_SubiektGT != -1)
                {
                    is_document_cancelled = dok_SubiektGT == 0 || dok_SubiektGT == 2;
                }
                document_number = SqlSrv.Coalesce<string>(dok_o["dok_NrPelny"], null);
            }
        }

        /// <summary>
        /// Opens the goods picker with multi-selection and a sales-condition filter. Each selected
        /// id becomes a pair of the goods symbol and name, in selection order. An empty or missing
        /// selection returns an empty list.
        /// </summary>
        public override IEnumerable<IdNamePair> WybierzTowaryZListy()
        {
            var wynik = new List<IdNamePair>();

            var okno = towary.Wybierz();
            okno.MultiSelekcja = true;
            okno.FiltrRodzaj = InsERT.FiltrTowarRodzajEnum.prTowaryTylkoWarunekSprzedazy;
            // TransformWhere is read on a background thread through InvokeWithBackgroundThread and
            // its value is discarded.
            InvokeWithBackgroundThread(() => { _ = okno.TransformWhere.ToString(); });

            var selekcja = okno.ZaznaczoneId();
            if (selekcja != null && selekcja.LiczbaElementow > 0)
            {
                foreach (int id in selekcja)
                {
                    // Rows with a NULL name or symbol are filtered out by the query itself, and
                    // the id is concatenated into the SQL text.
                    var tras = sqlSrv.GetRow("SELECT [A_Symbol],[tw_Nazwa] FROM [PSUbiektTest].[dbo].[tw__Towar] where [tw_Id] = " + id + " and tw_Nazwa is not null  and A_Symbol is not null");
                    wynik.Add(new IdNamePair(tras["A_Symbol"].ToString(), tras["tw_Nazwa"].ToString()));
                }
            }

            return wynik;
        }

        /// <summary>
        /// With tylko_zerowe true only 0% rates are returned. Otherwise every rate with a non-NULL
        /// percentage is returned, highest percentage first.
        /// </summary>
        public static IEnumerable<IdNamePair> PobierzStawkiVat(SqlSrv sqlSrv, bool tylko_zerowe)
        {
            var tabela = sqlSrv.Query(@"SELECT [sa_Symbol], [sa_Nazwa] FROM [PSUbiektTest].[dbo].[stawki_VAT] where [sa_Procent] " + (tylko_zerowe ? "= 0" : "IS NOT NULL") + " and sa_Symbol is not null and sa_Nazwa is not null order by sa_Procent desc");

            // Columns are read by position, symbol then name. The Select is lazy, so the pairs are
            // only built when the caller enumerates them.
            return tabela.Select(row => new IdNamePair(row[0].ToString(), row[1].ToString()));
        }
    }
}
