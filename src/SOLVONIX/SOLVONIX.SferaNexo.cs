/*
 * Implements the Nexo side of the Sfera base class. Goods are picked through the Nexo assortment
 * window, and per-order flags and id mappings are read and written with SQL on sqlSrv. Orders are
 * cancelled or deleted through Nexo business objects taken from lazyHandle. Queries are built from
 * StringTable fragments plus the ids passed in. Many of them end with a clause chosen by whether
 * Sfera.wyroznikMapowaniaKategorii has a value, which adds that value to the filter when it is
 * set. A remote order is located by its escaped sub_id when that is non-blank, otherwise by
 * remote_id.
 */
namespace SOLVONIX {
   using Broker.BrokerTypes;
   using InsERT;
   using InsERT.Moria.ModelDanych;
   using InsERT.Moria.Sfera;
   using InsERT.Moria.API;
   using System;
   using System.Collections.Generic;
   using System.Globalization;
   using System.Linq;
   using System.Windows;
   using System.Windows.Forms;
   using System.Data;
   using System.Collections;
   using System.Collections.Specialized;
   using System.Xml.Serialization;
   using IdNamePair = global::IdNamePair;
   using Broker;
   using App.Resources2;

   public partial class SferaNexo : Sfera {
      /// <summary>
      /// Builds one text line per entry in the shortage list, joining the missing quantity, the
      /// unit symbol, the assortment symbol and the assortment name with StringTable separators. An
      /// empty shortage list gives an empty result.
      /// </summary>
      private static List<string> DescribeMissingItems( InsERT.Moria.Dokumenty.Logistyka.IBraki shortages) {
         List<string> lines = new List<string>();
         foreach( InsERT.Moria.Dokumenty.Logistyka.IBrakujacaPozycja missing in shortages.Lista) {
            lines.Add($"{StringTable.TextItem16()}{missing.IloscBrakujaca}{StringTable.ry()}{missing.Pozycja.JednostkaMiaryAs.Symbol()}{StringTable.ResourceString6106()}{missing.Pozycja.AsortymentAktualny?.Symbol}{StringTable.TextItem13()}{missing.Pozycja.AsortymentAktualny.Nazwa}");
         }
         return lines;
      }

      /// <summary>
      /// Produces the same line format as the overload above, reading the shortages from the issue
      /// document's Braki list.
      /// </summary>
      private static List<string> DescribeMissingItems( InsERT.Moria.Dokumenty.Logistyka.IWydanieZewnetrzne issue) {
         List<string> lines = new List<string>();
         foreach( InsERT.Moria.Dokumenty.Logistyka.IBrakujacaPozycja missing in issue.Braki.Lista) {
            lines.Add($"{StringTable.TextItem16()}{missing.IloscBrakujaca}{StringTable.ry()}{missing.Pozycja.JednostkaMiaryAs.Symbol()}{StringTable.ResourceString6106()}{missing.Pozycja.AsortymentAktualny?.Symbol}{StringTable.TextItem13()}{missing.Pozycja.AsortymentAktualny.Nazwa}");
         }
         return lines;
      }

      /// <summary>
      /// Pobiera z listy towarów towar wybrany przez użytkownika
      /// </summary>
      /// <returns>Obiekt IdNamePair, którego ID jest ID wybranego towaru w Nexo, a Nazwa jest nazwą wybranego towaru. Zwraca null, jeżeli użytkownik zrezygnuje z wyboru.</returns>
      public override IdNamePair WybierzTowarZListy(  ) {
         // The window object comes from the Nexo handle, and a null result stops the call with an
         // exception before anything is shown.
         InsERT.Moria.Asortymenty.IAsortymentOkno window = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymentOkno>();

         if( window == null)
            throw new Exception( StringTable.ResourceString6107());

         IdNamePair selected = null;

         // The selection window runs through staRunner, which runs the callback on the thread the
         // window needs. selected is assigned inside the callback and read after Run returns.
         staRunner.Run( () => {
            // SelectWindow returns the id of the chosen assortment, not of the goods. The SQL
            // lookup below translates it into the goods id that IdNamePair carries.
            Int64 assortmentId = window.SelectWindow();

            // An id below 1 counts as no choice, as when the user closes the window, so selected
            // stays null.
            if( assortmentId >= 1) {
               // zamieniamy index ASORTYMENTU na index TOWARU
               Int32 productId = sqlSrv.GetValue<Int32>( StringTable.BAX() + assortmentId + $" {StringTable.SD()} " + $" {StringTable.BAW()}" + assortmentId.ToString( CultureInfo.InvariantCulture));

               // tworzymy odpowiedź z danymi o towarze, który został wybrany przez operatora
               selected = new IdNamePair( productId, sqlSrv.GetValue( StringTable.BgH() + productId + StringTable.TextItem13() + assortmentId));
            }
         });

         // Null here means no goods were chosen. Otherwise Id is the goods id and Name is the text
         // the second query returns for that goods id and assortment id.
         return selected;
      }

      /// <summary>
      /// Reads one flag column: YO by default, or Yo for the PoRealizacji template. The row is
      /// chosen by sub_id or remote_id and the mapping clause. The method returns true only when
      /// the returned text equals StringTable.SD(); any other result gives false.
      /// </summary>
      public override Boolean PobierzStatusWiadomosciSMS( SmsMessageTemplate smsMessageTemplate, Int64 remote_id, String sub_id) {
         Boolean hasSubId = !string.IsNullOrWhiteSpace( sub_id);
         String statusColumn = StringTable.YO();
         if( smsMessageTemplate == SmsMessageTemplate.PoRealizacji)
            statusColumn = StringTable.Yo();
         return sqlSrv.GetValue( $"{StringTable.ResourceString6108()}{statusColumn}{StringTable.ResourceString6109()}{(hasSubId ? StringTable.ResourceString6111() + SqlSrv.Escape( sub_id) + StringTable.TextItem20() : $"{StringTable.ResourceString6110()}{remote_id}{StringTable.TextItem20()}")}{StringTable.uT()}{(!Sfera.wyroznikMapowaniaKategorii.HasValue ? StringTable.Ug() : StringTable.UG() + Sfera.wyroznikMapowaniaKategorii)}{StringTable.ux()}") == StringTable.SD();
      }

      /// <summary>
      /// Targets the same column choice and row filter as PobierzStatusWiadomosciSMS. Both methods
      /// must keep the same template-to-column rule, or a flag written here would be read from a
      /// different column.
      /// </summary>
      public override void UstawStatusWiadomosciSMS( SmsMessageTemplate smsMessageTemplate, Int64 remote_id, String sub_id) {
         Boolean hasSubId = !string.IsNullOrWhiteSpace( sub_id);
         String statusColumn = StringTable.YO();
         if( smsMessageTemplate == SmsMessageTemplate.PoRealizacji)
            statusColumn = StringTable.Yo();
         sqlSrv.Execute( $"{StringTable.ResourceString6112()}{statusColumn}{StringTable.ResourceString6113()}{(hasSubId ? StringTable.ResourceString6111() + SqlSrv.Escape( sub_id) + StringTable.TextItem20() : $"{StringTable.ResourceString6110()}{remote_id}{StringTable.TextItem20()}")}{StringTable.ResourceString6114()}{(!Sfera.wyroznikMapowaniaKategorii.HasValue ? StringTable.Ug() : StringTable.UG() + Sfera.wyroznikMapowaniaKategorii)}{StringTable.ux()}");
      }

      /// <summary>
      /// Same comparison rule as the SMS variant. The row is found by order_id and the mapping
      /// clause, with no template choice.
      /// </summary>
      public override Boolean PobierzStatusWiadomosciEmail( Int64 order_id) {
         return sqlSrv.GetValue( $"{StringTable.ResourceString6115()}{StringTable.aay()}{order_id}{StringTable.Wg()}{(!Sfera.wyroznikMapowaniaKategorii.HasValue ? StringTable.Ug() : StringTable.UG() + Sfera.wyroznikMapowaniaKategorii)}{StringTable.ux()}") == StringTable.SD();
      }

      /// <summary>
      /// Writes to the row that PobierzStatusWiadomosciEmail reads, using the same order_id and
      /// mapping clause.
      /// </summary>
      public override void UstawStatusWiadomosciEmail( Int64 order_id) {
         sqlSrv.Execute( $"{StringTable.ResourceString6116()}{StringTable.aay()}{order_id}{StringTable.Wg()}{(!Sfera.wyroznikMapowaniaKategorii.HasValue ? StringTable.Ug() : StringTable.UG() + Sfera.wyroznikMapowaniaKategorii)}{StringTable.ux()}");
      }

      /// <summary>
      /// Returns supply quantities with expiry dates for goods twId. Rows whose expiry text is
      /// empty are skipped. A row whose date or quantity fails to convert is also dropped, because
      /// the catch below ignores the error. The result may be an empty array, never null.
      /// </summary>
      public Supplies PobierzDostawy( Int64 twId) {
         List<Supply> supplies = new List<Supply>();

         String query = StringTable.ResourceString6117() + $"{StringTable.ResourceString6118()}{twId}{StringTable.TextItem20()}" + StringTable.ResourceString6119();

         List<OrderedDictionary> rows = sqlSrv.Query( query);

         // The culture is created once per call and used for every row's exact date parse.
         CultureInfo culture = new CultureInfo( StringTable.TextItem11());

         foreach( OrderedDictionary row in rows) {
            try {
               // A database null is replaced by StringTable.TextItem21() before the emptiness
               // test.
               String expirationDate = SqlSrv.Coalesce<String>( row[StringTable.ResourceString6120()], StringTable.TextItem21());

               if( !String.IsNullOrEmpty( expirationDate))
                  supplies.Add( new Supply { expiration_date = DateTime.ParseExact( expirationDate, StringTable.ResourceString6121(), culture), quantity = Convert.ToDecimal( row[StringTable.BeR()])});
            } catch {
            }
         }

         return new Supplies {supplies = supplies.ToArray()};
      }

      /// <summary>
      /// Returns null both when the query yields null and when it yields an empty string, because
      /// Any is false for a string with no characters.
      /// </summary>
      public override String PobierzEmailViaIdDokumentu( Int32 order_id) {
         string email = sqlSrv.GetValue( StringTable.ResourceString6122() + $"{StringTable.ResourceString6123()}{order_id}{StringTable.VA()}");
         if( email != null) {
            if( email.Any()) {
               return Helper.Coalesce( email, StringTable.TextItem21()).ToString();
            }
         }

         return null;
      }

      /// <summary>
      /// Runs in one sqlSrv transaction. It removes the order relation first, then deletes the
      /// linked document. If deletion is not allowed or fails, a customer order is saved with the
      /// cancelled status instead. The document id is the first non-null of ZK_Id, DS_Id and WZ_Id.
      /// If all three are null, no document matches and the call throws.
      /// </summary>
      public override void AnulujZamowienie( OrderRelation relation) {
         // numer dla logu
         Int32? documentId = relation.ZK_Id ?? relation.DS_Id ?? relation.WZ_Id;

         // The transaction starts before relation.Delete, so a failure in any later step rolls
         // back the relation removal too.
         sqlSrv.BeginTransaction();

         try {
            InsERT.Moria.Dokumenty.Logistyka.IDokumenty documents = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IDokumenty>();
            relation.Delete( sqlSrv);

            // Loads the document whose Id matches; a missing document throws, and the catch rolls
            // back.
            Dokument document = documents.Dane.Wszystkie().Where( d => d.Id == documentId).FirstOrDefault();

            if( document == null)
               throw new Exception( StringTable.CachedString5457() + documentId + StringTable.TextItem20());

            // A log entry is written only when the document has a full signature.
            if( !string.IsNullOrEmpty( document.NumerWewnetrzny?.PelnaSygnatura))
               EventLog.Write( StringTable.yA() + documentId + StringTable.VG() + document.NumerWewnetrzny?.PelnaSygnatura + StringTable.TextItem20(), EventLog.EventType.Information);

            // deleted is set when the document was deleted and cancelled when it was saved as
            // cancelled. lastError keeps the last failure message for the final exception.
            Boolean deleted = false, cancelled = false;
            String lastError = null;
            // The business object is disposed when this block ends, whether or not Usun succeeded.
            using( InsERT.Mox.ObiektyBiznesowe.IObiektBiznesowy businessObject = documents.Znajdz( document)) {
               if( businessObject.MoznaUsunac) {
                  deleted = businessObject.Usun();
                  if( !deleted)
                     lastError = document.NumerWewnetrzny?.PelnaSygnatura + StringTable.ZQ() + businessObject.A();
               }
            }
            // Cancelling by status is tried only when deletion was not possible or failed. Only a
            // customer order is given the cancelled status; any other document type leaves cancelled
            // false and ends in the exception below.
            if( !deleted) {
               // A separate business object is opened for the status change after the first one is
               // disposed.
               using( InsERT.Mox.ObiektyBiznesowe.IObiektBiznesowy businessObject = documents.Znajdz( document)) {
                  InsERT.Moria.ModelDanych.IStatusyDokumentowDaneDomyslne defaultStatuses = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IStatusyDokumentow>().DaneDomyslne;
                  if( businessObject is InsERT.Moria.Dokumenty.Logistyka.IZamowienieOdKlienta customerOrder) {
                     customerOrder.Dokument.StatusDokumentu = defaultStatuses.ZamowienieOdKlienta_Anulowane;

                     cancelled = businessObject.Zapisz();
                     if( !cancelled)
                        lastError = document.NumerWewnetrzny?.PelnaSygnatura + StringTable.ZQ() + businessObject.A();
                  }
               }
            }
            // Reaching here with neither flag set throws with the last recorded failure text.
            // lastError is null when the document was neither deletable nor a customer order.
            if( !deleted && !cancelled) {
               throw new Exception( StringTable.ResourceString6124() + lastError);
            }

            // Commit runs only after the relation removal and the delete or cancel all succeed.
            sqlSrv.Commit();
         } catch {
            sqlSrv.Rollback();
            // The original exception is rethrown after the rollback, so callers see the first
            // failure.
            throw;
         }
      }

      /// <summary>
      /// Maps a remote order to its local id, using sub_id when it is non-blank. A result of 0
      /// counts as not found and throws ArgumentOutOfRangeException. The message quotes remote_id
      /// even when the lookup used sub_id.
      /// </summary>
      public override Int32 RemoteIdToLocalId( Int64 remote_id, String sub_id) {
         Boolean hasSubId = !string.IsNullOrWhiteSpace( sub_id);

         Int32 localId = sqlSrv.GetValue<Int32>( StringTable.ResourceString6125() + $"{(hasSubId ? StringTable.ResourceString6111() + SqlSrv.Escape( sub_id) + StringTable.TextItem20() : $"{StringTable.ResourceString6110()}{remote_id}{StringTable.TextItem20()}")}{StringTable.uT()}{(!Sfera.wyroznikMapowaniaKategorii.HasValue ? StringTable.Ug() : StringTable.UG() + Sfera.wyroznikMapowaniaKategorii)}{StringTable.ux()}");

         if( localId == 0)
            throw new ArgumentOutOfRangeException( StringTable.ResourceString6126() + remote_id);

         return localId;
      }

      /// <summary>
      /// Reverse of RemoteIdToLocalId, with the same rule that 0 means no mapping and raises
      /// ArgumentOutOfRangeException.
      /// </summary>
      public override Int64 LocalIdToRemoteId( Int64 local_id) {
         Int64 remoteId = sqlSrv.GetValue<Int64>( StringTable.ResourceString6127() + StringTable.BCY() + local_id + StringTable.Wg() + (!Sfera.wyroznikMapowaniaKategorii.HasValue ? StringTable.Ug() : StringTable.UG() + Sfera.wyroznikMapowaniaKategorii) + StringTable.ux());

         if( remoteId == 0)
            throw new ArgumentOutOfRangeException( StringTable.ResourceString6128() + local_id);

         return remoteId;
      }

      /// <summary>
      /// The defaults describe a missing order: no relation, a cancelled state and no number. They
      /// stay unchanged when the query finds no row.
      /// </summary>
      public override void RemoteIdToDocumentNumber( Int64 remote_id, String sub_id, out Boolean relation_exists, out Boolean is_document_cancelled, out String document_number) {
         Boolean hasSubId = !String.IsNullOrWhiteSpace( sub_id);

         // wartości domyślne
         is_document_cancelled = true;
         relation_exists = false;
         document_number = null;

         OrderedDictionary row = sqlSrv.GetRow( StringTable.ResourceString6129() + $"{(hasSubId ? StringTable.ResourceString6131() + SqlSrv.Escape( sub_id) + StringTable.TextItem20() : $"{StringTable.ResourceString6130()}{remote_id}{StringTable.TextItem20()}")}{StringTable.ResourceString6132()}{(!Sfera.wyroznikMapowaniaKategorii.HasValue ? StringTable.Ug() : StringTable.UG() + Sfera.wyroznikMapowaniaKategorii)}{StringTable.ux()}");
         if( row != null) {
            relation_exists = true;

            // A null status becomes -1 and leaves is_document_cancelled true. Any other value sets
            // it to whether the status equals 3. For example, status 1 gives false, and a null
            // status gives true.
            Int32 status = SqlSrv.Coalesce<Int32>( row[StringTable.ResourceString6133()], -1);
            if( status != -1)
               is_document_cancelled = status == 3;

            // The document number stays null when the column is null, even though relation_exists
            // is true.
            document_number = SqlSrv.Coalesce<String>( row[StringTable.ResourceString6134()], null);
         }
      }

      /// <summary>
      /// Static, so it works on whatever SqlSrv the caller passes. The query runs at once, but the
      /// Select builds each IdNamePair only as the result is enumerated.
      /// </summary>
      public static IEnumerable<IdNamePair> PobierzFlagiDokumentow( SqlSrv sqlSrv) {
         List<OrderedDictionary> rows = sqlSrv.Query( StringTable.ResourceString6135());

         return rows.Select( row => new IdNamePair( id: row[StringTable.Wa()], name: row[StringTable.u__()] as String));
      }

      /// <summary>
      /// Opens its own SqlSrv and disposes it when done, instead of using the shared sqlSrv. Each
      /// row becomes one upload entry.
      /// </summary>
      public override IEnumerable<SOLVONIX.Sfera.UploadOrdersInformationList> GetUploadOrdersInformationList() {
         List<SOLVONIX.Sfera.UploadOrdersInformationList> list = new List<SOLVONIX.Sfera.UploadOrdersInformationList>();

         using( SqlSrv db = new SqlSrv()) {
            List<OrderedDictionary> rows = db.Query( $"{StringTable.ResourceString6136()}{StringTable.ResourceString6137()}{StringTable.ResourceString6138()}{StringTable.ResourceString6139()}{StringTable.ResourceString6140()}{(!Sfera.wyroznikMapowaniaKategorii.HasValue ? StringTable.Ug() : StringTable.UG() + Sfera.wyroznikMapowaniaKategorii)}{StringTable.ResourceString6141()}{StringTable.ResourceString6142()}{StringTable.ResourceString6143()}{StringTable.ResourceString6139()}{StringTable.ResourceString6144()}{(!Sfera.wyroznikMapowaniaKategorii.HasValue ? StringTable.Ug() : StringTable.UG() + Sfera.wyroznikMapowaniaKategorii)}{StringTable.ResourceString6145()}");

            foreach( OrderedDictionary row in rows) {
               UploadOrdersInformationList item = new UploadOrdersInformationList();

               item.local_id = Convert.ToInt32( row[StringTable.uW()]);
               item.remote_id = Convert.ToInt32( row[StringTable.uw()]);
               item.sub_id = SqlSrv.Coalesce<String>( row[StringTable.Yj()], StringTable.TextItem21());
               // NumerDokumentu is true when the row's flag column is false.
               item.NumerDokumentu = !Convert.ToBoolean( row[StringTable.ResourceString6146()]);
               item.NumerDokumentuText = row[StringTable.ResourceString6147()].ToString();
               item.NumerNadaniaText = SqlSrv.Coalesce<String>( row[StringTable.ResourceString6148()], null);
               item.NumerZamowienia = SqlSrv.Coalesce<String>( row[StringTable.CachedString5361()], null);
               // NumerNadania needs both a false flag column and non-empty tracking text.
               item.NumerNadania = !Convert.ToBoolean( row[StringTable.ResourceString6149()]) && !string.IsNullOrEmpty( item.NumerNadaniaText);
               item.OperatorPrzesylkiText = SqlSrv.Coalesce<String>( row[StringTable.ResourceString6150()], null);

               // Every entry gets UploadInvoiceNumber. UploadTrackingNumber is added only when
               // both the tracking text and the carrier text are non-empty.
               item.actions = UploadOrdersInformationList.Actions.UploadInvoiceNumber;
               if( !string.IsNullOrEmpty( item.NumerNadaniaText) && !string.IsNullOrEmpty( item.OperatorPrzesylkiText))
                  item.actions |= UploadOrdersInformationList.Actions.UploadTrackingNumber;

               list.Add( item);
            }
         }

         return list;
      }

      /// <summary>
      /// Writes NumerDokumentu and NumerNadania as 1 or 0 to the row found by remote_id and the
      /// mapping clause. sub_id is not used here.
      /// </summary>
      public override void SetUploadOrdersInformationList( SOLVONIX.Sfera.UploadOrdersInformationList uploadOrdersInformation) {
         sqlSrv.Execute( $"{StringTable.ResourceString6151()}{(uploadOrdersInformation.NumerDokumentu ? 1 : 0)}{StringTable.ResourceString6152()}{(uploadOrdersInformation.NumerNadania ? 1 : 0)}{StringTable.TextItem20()}{StringTable.ResourceString6153()}{uploadOrdersInformation.remote_id}{StringTable.TextItem20()}{StringTable.uT()}{(!Sfera.wyroznikMapowaniaKategorii.HasValue ? StringTable.Ug() : StringTable.UG() + Sfera.wyroznikMapowaniaKategorii)}{StringTable.ux()}");
      }

      /// <summary>
      /// Deletes every contractor whose short name equals NazwaSkrocona exactly. The count includes
      /// only deletions where Usun returned true, so it is 0 when nothing matches or every delete
      /// fails.
      /// </summary>
      public override Int32 UsunKontrahentaWgNazwy( String NazwaSkrocona) {
         Int32 deletedCount = 0;

         InsERT.Moria.Klienci.IPodmioty podmioty = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Klienci.IPodmioty>();

         foreach( Podmiot podmiot in podmioty.Dane.Wszystkie().Where( p => p.NazwaSkrocona == NazwaSkrocona)) {
            // w celu utworzenia klasy reprezentującej nowy obiekt
            using( InsERT.Moria.Klienci.IPodmiot entity = podmioty.Znajdz( podmiot)) {
               // Each match is reopened as a business object and disposed after its delete
               // attempt.
               deletedCount += entity.Usun() ? 1 : 0;
            }
         }
         return deletedCount;
      }

      /// <summary>
      /// Multi-select counterpart of WybierzTowarZListy. SelectMultWindow returns a selection id,
      /// and PobierzSlownikIdIdTowaru expands it into assortment ids paired with goods ids.
      /// </summary>
      public override IEnumerable<IdNamePair> WybierzTowaryZListy() {
         // pobieramy okienko wyboru towaru. Uwaga - to jest "Asortymenty", nie towary!
         InsERT.Moria.Asortymenty.IAsortymentOkno window = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymentOkno>();

         if( window == null)
            throw new Exception( StringTable.ResourceString6107());

         List<IdNamePair> selected = new List<IdNamePair>();

         staRunner.Run( () => {
            // A result below 1 means no choice, which leaves the list empty rather than null.
            Int64 selectionId = window.SelectMultWindow();

            if( selectionId >= 1) {
               Dictionary<Int64, Int32?> productIdsByAssortment = window.Dane.PobierzSlownikIdIdTowaru( selectionId);

               foreach( KeyValuePair<Int64, Int32?> pair in productIdsByAssortment) {
                  // Entries with a null goods id are skipped. For the rest, the goods id used is
                  // re-read through SQL by assortment key, not taken from pair.Value.
                  if( pair.Value != null) {
                     // zamieniamy index ASORTYMENTU na index TOWARU
                     Int32 productId = sqlSrv.GetValue<Int32>( StringTable.BHK() + pair.Key + $" {StringTable.SD()} " + $" {StringTable.ResourceString6154()}" + pair.Key.ToString( CultureInfo.InvariantCulture));

                     // tworzymy sobie cały czas integer indexes żeby nie przekraczać limitu 31bit.
                     selected.Add( new IdNamePair( productId, sqlSrv.GetValue( StringTable.BgH() + productId + StringTable.TextItem13() + pair.Key)));
                  }
               }
            }
         });

         // May be empty but never null, unlike the single-choice method.
         return selected;
      }

      /// <summary>
      /// With tylko_zerowe true, an extra clause from StringTable is added to the query. An id that
      /// is null or not an Int32 becomes -1 in the result.
      /// </summary>
      public static IEnumerable<IdNamePair> PobierzStawkiVat( SqlSrv sqlSrv, Boolean tylko_zerowe) {
         // tworzymy listę
         List<OrderedDictionary> rows = sqlSrv.Query( StringTable.ResourceString6154() + (tylko_zerowe ? StringTable.ResourceString6155() : StringTable.TextItem21()) + StringTable.ux());

         return rows.Select( row => new IdNamePair( id: row[StringTable.BHk()] as Int32? ?? -1, name: row[StringTable.TextItem12()] as String));
      }
   }
}
