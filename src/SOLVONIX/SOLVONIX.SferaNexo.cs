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
      /// Builds one text line per missing item, giving the missing quantity, unit symbol, item
      /// symbol and name.
      /// </summary>
      private static List<string> DescribeMissingItems( InsERT.Moria.Dokumenty.Logistyka.IBraki ba) {
         List<string> bb = new List<string>();
         foreach( InsERT.Moria.Dokumenty.Logistyka.IBrakujacaPozycja bd in ba.Lista) {
            bb.Add($"{StringTable.TextItem16()}{bd.IloscBrakujaca}{StringTable.ry()}{bd.Pozycja.JednostkaMiaryAs.Symbol()}{StringTable.ResourceString6106()}{bd.Pozycja.AsortymentAktualny?.Symbol}{StringTable.TextItem13()}{bd.Pozycja.AsortymentAktualny.Nazwa}");
         }
         return bb;
      }

      /// <summary>
      /// Same text as the IBraki overload, taken from the shortages of the external issue document.
      /// </summary>
      private static List<string> DescribeMissingItems( InsERT.Moria.Dokumenty.Logistyka.IWydanieZewnetrzne ba) {
         List<string> bb = new List<string>();
         foreach( InsERT.Moria.Dokumenty.Logistyka.IBrakujacaPozycja bd in ba.Braki.Lista) {
            bb.Add($"{StringTable.TextItem16()}{bd.IloscBrakujaca}{StringTable.ry()}{bd.Pozycja.JednostkaMiaryAs.Symbol()}{StringTable.ResourceString6106()}{bd.Pozycja.AsortymentAktualny?.Symbol}{StringTable.TextItem13()}{bd.Pozycja.AsortymentAktualny.Nazwa}");
         }
         return bb;
      }

      /// <summary>
      /// Pobiera z listy towarów towar wybrany przez użytkownika
      /// </summary>
      /// <returns>Obiekt IdNamePair, którego ID jest ID wybranego towaru w Nexo, a Nazwa jest nazwą wybranego towaru. Zwraca null, jeżeli użytkownik zrezygnuje z wyboru.</returns>
      public override IdNamePair WybierzTowarZListy(  ) {
         InsERT.Moria.Asortymenty.IAsortymentOkno bza = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymentOkno>();

         if( bza == null)
            throw new Exception( StringTable.ResourceString6107());

         IdNamePair bzs = null;

         // The selection window runs through staRunner, which runs the callback on the thread the
         // window needs. bzs is assigned inside the callback and read after Run returns.
         staRunner.Run( () => {
            Int64 a = bza.SelectWindow();

            // A value below 1 means the operator closed the window without a choice, so null is
            // returned.
            if( a >= 1) {
               // zamieniamy index ASORTYMENTU na index TOWARU
               Int32 b = sqlSrv.GetValue<Int32>( StringTable.BAX() + a + $" {StringTable.SD()} " + $" {StringTable.BAW()}" + a.ToString( CultureInfo.InvariantCulture));

               // tworzymy odpowiedź z danymi o towarze, który został wybrany przez operatora
               bzs = new IdNamePair( b, sqlSrv.GetValue( StringTable.BgH() + b + StringTable.TextItem13() + a));
            }
         });

         return bzs;
      }

      public override Boolean PobierzStatusWiadomosciSMS( SmsMessageTemplate smsMessageTemplate, Int64 remote_id, String sub_id) {
         Boolean ba = !string.IsNullOrWhiteSpace( sub_id);
         String bb = StringTable.YO();
         // The template picks which status column is read; every template other than PoRealizacji
         // shares the default column.
         if( smsMessageTemplate == SmsMessageTemplate.PoRealizacji)
            bb = StringTable.Yo();
         // The mapping filter depends on wyroznikMapowaniaKategorii: without a value one fixed
         // fragment is used, otherwise its value is appended. The result is true only when the
         // returned value equals StringTable.SD().
         return sqlSrv.GetValue( $"{StringTable.ResourceString6108()}{bb}{StringTable.ResourceString6109()}{(ba ? StringTable.ResourceString6111() + SqlSrv.Escape( sub_id) + StringTable.TextItem20() : $"{StringTable.ResourceString6110()}{remote_id}{StringTable.TextItem20()}")}{StringTable.uT()}{(!Sfera.wyroznikMapowaniaKategorii.HasValue ? StringTable.Ug() : StringTable.UG() + Sfera.wyroznikMapowaniaKategorii)}{StringTable.ux()}") == StringTable.SD();
      }

      public override void UstawStatusWiadomosciSMS( SmsMessageTemplate smsMessageTemplate, Int64 remote_id, String sub_id) {
         Boolean ba = !string.IsNullOrWhiteSpace( sub_id);
         String bb = StringTable.YO();
         // Must choose the same column as PobierzStatusWiadomosciSMS, or a status written here
         // would not be read back.
         if( smsMessageTemplate == SmsMessageTemplate.PoRealizacji)
            bb = StringTable.Yo();
         sqlSrv.Execute( $"{StringTable.ResourceString6112()}{bb}{StringTable.ResourceString6113()}{(ba ? StringTable.ResourceString6111() + SqlSrv.Escape( sub_id) + StringTable.TextItem20() : $"{StringTable.ResourceString6110()}{remote_id}{StringTable.TextItem20()}")}{StringTable.ResourceString6114()}{(!Sfera.wyroznikMapowaniaKategorii.HasValue ? StringTable.Ug() : StringTable.UG() + Sfera.wyroznikMapowaniaKategorii)}{StringTable.ux()}");
      }

      public override Boolean PobierzStatusWiadomosciEmail( Int64 order_id) {
         // Returns true only when the stored value equals StringTable.SD(); a missing row gives
         // false.
         return sqlSrv.GetValue( $"{StringTable.ResourceString6115()}{StringTable.aay()}{order_id}{StringTable.Wg()}{(!Sfera.wyroznikMapowaniaKategorii.HasValue ? StringTable.Ug() : StringTable.UG() + Sfera.wyroznikMapowaniaKategorii)}{StringTable.ux()}") == StringTable.SD();
      }

      public override void UstawStatusWiadomosciEmail( Int64 order_id) {
         sqlSrv.Execute( $"{StringTable.ResourceString6116()}{StringTable.aay()}{order_id}{StringTable.Wg()}{(!Sfera.wyroznikMapowaniaKategorii.HasValue ? StringTable.Ug() : StringTable.UG() + Sfera.wyroznikMapowaniaKategorii)}{StringTable.ux()}");
      }

      public Supplies PobierzDostawy( Int64 twId) {
         List<Supply> ba = new List<Supply>();

         String bb = StringTable.ResourceString6117() + $"{StringTable.ResourceString6118()}{twId}{StringTable.TextItem20()}" + StringTable.ResourceString6119();

         List<OrderedDictionary> bc = sqlSrv.Query( bb);

         // Dates are parsed with one fixed culture and an exact format, independent of the
         // machine's settings.
         CultureInfo bd = new CultureInfo( StringTable.TextItem11());

         foreach( OrderedDictionary bg in bc) {
            // A row whose date or quantity cannot be parsed is skipped silently, so the result may
            // hold fewer supplies than rows.
            try {
               String bh = SqlSrv.Coalesce<String>( bg[StringTable.ResourceString6120()], StringTable.TextItem21());

               // Rows with a null or empty expiration date are left out.
               if( !String.IsNullOrEmpty( bh))
                  ba.Add( new Supply { expiration_date = DateTime.ParseExact( bh, StringTable.ResourceString6121(), bd), quantity = Convert.ToDecimal( bg[StringTable.BeR()])});
            } catch {
            }
         }

         return new Supplies {supplies = ba.ToArray()};
      }

      public override String PobierzEmailViaIdDokumentu( Int32 order_id) {
         string ba = sqlSrv.GetValue( StringTable.ResourceString6122() + $"{StringTable.ResourceString6123()}{order_id}{StringTable.VA()}");
         // Both null and an empty string give null to the caller.
         if( ba != null) {
            if( ba.Any()) {
               return Helper.Coalesce( ba, StringTable.TextItem21()).ToString();
            }
         }

         return null;
      }

      public override void AnulujZamowienie( OrderRelation relation) {
         // numer dla logu
         Int32? bx = relation.ZK_Id ?? relation.DS_Id ?? relation.WZ_Id;
         String bb = relation.ZK_Numer ?? relation.DS_Numer ?? relation.WZ_Numer;

         // The relation row is deleted inside the same transaction as the document change, so a
         // rollback restores it if the order can be neither deleted nor cancelled.
         sqlSrv.BeginTransaction();

         try {
            InsERT.Moria.Dokumenty.Logistyka.IDokumenty be = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IDokumenty>();
            relation.Delete( sqlSrv);

            // No matching document throws before any change is committed, so the relation delete
            // is rolled back.
            Dokument bf = be.Dane.Wszystkie().Where( aaa => aaa.Id == bx).FirstOrDefault();

            if( bf == null)
               throw new Exception( StringTable.CachedString5457() + bx + StringTable.TextItem20());

            if( !string.IsNullOrEmpty( bf.NumerWewnetrzny?.PelnaSygnatura))
               EventLog.Write( StringTable.yA() + bx + StringTable.VG() + bf.NumerWewnetrzny?.PelnaSygnatura + StringTable.TextItem20(), EventLog.EventType.Information);

            // bg is set when the document was deleted and bh when it was saved as cancelled. bi
            // keeps the last failure message for the final exception.
            Boolean bg = false, bh = false;
            String bi = null;
            using( InsERT.Mox.ObiektyBiznesowe.IObiektBiznesowy bo = be.Znajdz( bf)) {
               if( bo.MoznaUsunac) {
                  bg = bo.Usun();
                  if( !bg)
                     bi = bf.NumerWewnetrzny?.PelnaSygnatura + StringTable.ZQ() + bo.A();
               }
            }
            // Cancelling by status is tried only when deletion was not possible or failed. Only a
            // customer order is given the cancelled status; any other document type leaves bh
            // false and ends in the exception below.
            if( !bg) {
               using( InsERT.Mox.ObiektyBiznesowe.IObiektBiznesowy bs = be.Znajdz( bf)) {
                  InsERT.Moria.ModelDanych.IStatusyDokumentowDaneDomyslne bt = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IStatusyDokumentow>().DaneDomyslne;
                  if( bs is InsERT.Moria.Dokumenty.Logistyka.IZamowienieOdKlienta bu) {
                     bu.Dokument.StatusDokumentu = bt.ZamowienieOdKlienta_Anulowane;

                     bh = bs.Zapisz();
                     if( !bh)
                        bi = bf.NumerWewnetrzny?.PelnaSygnatura + StringTable.ZQ() + bs.A();
                  }
               }
            }
            // Either a successful delete or a successful cancel is enough to commit.
            if( !bg && !bh) {
               throw new Exception( StringTable.ResourceString6124() + bi);
            }

            sqlSrv.Commit();
         } catch {
            sqlSrv.Rollback();
            throw;
         }
      }

      public override Int32 RemoteIdToLocalId( Int64 remote_id, String sub_id) {
         // A non-blank sub_id takes precedence over remote_id when locating the mapping row.
         Boolean ba = !string.IsNullOrWhiteSpace( sub_id);

         Int32 bb = sqlSrv.GetValue<Int32>( StringTable.ResourceString6125() + $"{(ba ? StringTable.ResourceString6111() + SqlSrv.Escape( sub_id) + StringTable.TextItem20() : $"{StringTable.ResourceString6110()}{remote_id}{StringTable.TextItem20()}")}{StringTable.uT()}{(!Sfera.wyroznikMapowaniaKategorii.HasValue ? StringTable.Ug() : StringTable.UG() + Sfera.wyroznikMapowaniaKategorii)}{StringTable.ux()}");

         // 0 is treated as "no mapping", so an id of 0 can never be returned.
         if( bb == 0)
            throw new ArgumentOutOfRangeException( StringTable.ResourceString6126() + remote_id);

         return bb;
      }

      public override Int64 LocalIdToRemoteId( Int64 local_id) {
         Int64 ba = sqlSrv.GetValue<Int64>( StringTable.ResourceString6127() + StringTable.BCY() + local_id + StringTable.Wg() + (!Sfera.wyroznikMapowaniaKategorii.HasValue ? StringTable.Ug() : StringTable.UG() + Sfera.wyroznikMapowaniaKategorii) + StringTable.ux());

         // As with the reverse lookup, 0 means no mapping and raises an exception instead of being
         // returned.
         if( ba == 0)
            throw new ArgumentOutOfRangeException( StringTable.ResourceString6128() + local_id);

         return ba;
      }

      public override void RemoteIdToDocumentNumber( Int64 remote_id, String sub_id, out Boolean relation_exists, out Boolean is_document_cancelled, out String document_number) {
         Boolean ba = !String.IsNullOrWhiteSpace( sub_id);

         // wartości domyślne
         is_document_cancelled = true;
         relation_exists = false;
         document_number = null;

         OrderedDictionary bb = sqlSrv.GetRow( StringTable.ResourceString6129() + $"{(ba ? StringTable.ResourceString6131() + SqlSrv.Escape( sub_id) + StringTable.TextItem20() : $"{StringTable.ResourceString6130()}{remote_id}{StringTable.TextItem20()}")}{StringTable.ResourceString6132()}{(!Sfera.wyroznikMapowaniaKategorii.HasValue ? StringTable.Ug() : StringTable.UG() + Sfera.wyroznikMapowaniaKategorii)}{StringTable.ux()}");
         // A missing row leaves relation_exists false and document_number null.
         if( bb != null) {
            relation_exists = true;

            Int32 bf = SqlSrv.Coalesce<Int32>( bb[StringTable.ResourceString6133()], -1);
            if( bf != -1)
               is_document_cancelled = bf == 3;

            document_number = SqlSrv.Coalesce<String>( bb[StringTable.ResourceString6134()], null);
         }
      }

      public static IEnumerable<IdNamePair> PobierzFlagiDokumentow( SqlSrv sqlSrv) {
         List<OrderedDictionary> ba = sqlSrv.Query( StringTable.ResourceString6135());

         return ba.Select( baaa => new IdNamePair( id: baaa[StringTable.Wa()], name: baaa[StringTable.u__()] as String));
      }

      public override IEnumerable<SOLVONIX.Sfera.UploadOrdersInformationList> GetUploadOrdersInformationList() {
         List<SOLVONIX.Sfera.UploadOrdersInformationList> ba = new List<SOLVONIX.Sfera.UploadOrdersInformationList>();

         // A separate SqlSrv instance is opened and disposed here rather than the shared sqlSrv.
         using( SqlSrv bb = new SqlSrv()) {
            List<OrderedDictionary> bc = bb.Query( $"{StringTable.ResourceString6136()}{StringTable.ResourceString6137()}{StringTable.ResourceString6138()}{StringTable.ResourceString6139()}{StringTable.ResourceString6140()}{(!Sfera.wyroznikMapowaniaKategorii.HasValue ? StringTable.Ug() : StringTable.UG() + Sfera.wyroznikMapowaniaKategorii)}{StringTable.ResourceString6141()}{StringTable.ResourceString6142()}{StringTable.ResourceString6143()}{StringTable.ResourceString6139()}{StringTable.ResourceString6144()}{(!Sfera.wyroznikMapowaniaKategorii.HasValue ? StringTable.Ug() : StringTable.UG() + Sfera.wyroznikMapowaniaKategorii)}{StringTable.ResourceString6145()}");

            foreach( OrderedDictionary bg in bc) {
               UploadOrdersInformationList bh = new UploadOrdersInformationList();

               bh.local_id = Convert.ToInt32( bg[StringTable.uW()]);
               bh.remote_id = Convert.ToInt32( bg[StringTable.uw()]);
               bh.sub_id = SqlSrv.Coalesce<String>( bg[StringTable.Yj()], StringTable.TextItem21());
               // The stored flag is negated: NumerDokumentu is true while the invoice number has
               // not been sent yet.
               bh.NumerDokumentu = !Convert.ToBoolean( bg[StringTable.ResourceString6146()]);
               bh.NumerDokumentuText = bg[StringTable.ResourceString6147()].ToString();
               bh.NumerNadaniaText = SqlSrv.Coalesce<String>( bg[StringTable.ResourceString6148()], null);
               bh.NumerZamowienia = SqlSrv.Coalesce<String>( bg[StringTable.CachedString5361()], null);
               // A tracking number is marked for upload only when its flag is unset and a number
               // is actually present.
               bh.NumerNadania = !Convert.ToBoolean( bg[StringTable.ResourceString6149()]) && !string.IsNullOrEmpty( bh.NumerNadaniaText);
               bh.OperatorPrzesylkiText = SqlSrv.Coalesce<String>( bg[StringTable.ResourceString6150()], null);

               // The invoice number action is always set. The tracking action is added only when
               // both the number and the carrier are known.
               bh.actions = UploadOrdersInformationList.Actions.UploadInvoiceNumber;
               if( !string.IsNullOrEmpty( bh.NumerNadaniaText) && !string.IsNullOrEmpty( bh.OperatorPrzesylkiText))
                  bh.actions |= UploadOrdersInformationList.Actions.UploadTrackingNumber;

               ba.Add( bh);
            }
         }

         return ba;
      }

      public override void SetUploadOrdersInformationList( SOLVONIX.Sfera.UploadOrdersInformationList uploadOrdersInformation) {
         // Writes the two flags back as 1/0 for the row matched by remote_id and the current
         // mapping filter.
         sqlSrv.Execute( $"{StringTable.ResourceString6151()}{(uploadOrdersInformation.NumerDokumentu ? 1 : 0)}{StringTable.ResourceString6152()}{(uploadOrdersInformation.NumerNadania ? 1 : 0)}{StringTable.TextItem20()}{StringTable.ResourceString6153()}{uploadOrdersInformation.remote_id}{StringTable.TextItem20()}{StringTable.uT()}{(!Sfera.wyroznikMapowaniaKategorii.HasValue ? StringTable.Ug() : StringTable.UG() + Sfera.wyroznikMapowaniaKategorii)}{StringTable.ux()}");
      }

      public override Int32 UsunKontrahentaWgNazwy( String NazwaSkrocona) {
         Int32 bb = 0;

         InsERT.Moria.Klienci.IPodmioty bc = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Klienci.IPodmioty>();

         // Every contractor with exactly this short name is deleted, not only the first.
         foreach( Podmiot bg in bc.Dane.Wszystkie().Where( aaa => aaa.NazwaSkrocona == NazwaSkrocona)) {
            // w celu utworzenia klasy reprezentującej nowy obiekt
            using( InsERT.Moria.Klienci.IPodmiot bh = bc.Znajdz( bg)) {
               // The count includes only contractors whose Usun call returned true.
               bb += bh.Usun() ? 1 : 0;
            }
         }
         return bb;
      }

      public override IEnumerable<IdNamePair> WybierzTowaryZListy() {
         // pobieramy okienko wyboru towaru. Uwaga - to jest "Asortymenty", nie towary!
         InsERT.Moria.Asortymenty.IAsortymentOkno bza = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymentOkno>();

         if( bza == null)
            throw new Exception( StringTable.ResourceString6107());

         List<IdNamePair> bzv = new List<IdNamePair>();

         staRunner.Run( () => {
            Int64 a = bza.SelectMultWindow();

            // A value below 1 means nothing was selected, so an empty list is returned.
            if( a >= 1) {
               Dictionary<Int64, Int32?> b = bza.Dane.PobierzSlownikIdIdTowaru( a);

               foreach( KeyValuePair<Int64, Int32?> c in b) {
                  // Assortment entries with no goods id (null value) are skipped.
                  if( c.Value != null) {
                     // zamieniamy index ASORTYMENTU na index TOWARU
                     Int32 d = sqlSrv.GetValue<Int32>( StringTable.BHK() + c.Key + $" {StringTable.SD()} " + $" {StringTable.ResourceString6154()}" + c.Key.ToString( CultureInfo.InvariantCulture));

                     // tworzymy sobie cały czas integer indexes żeby nie przekraczać limitu 31bit.
                     bzv.Add( new IdNamePair( d, sqlSrv.GetValue( StringTable.BgH() + d + StringTable.TextItem13() + c.Key)));
                  }
               }
            }
         });

         return bzv;
      }

      public static IEnumerable<IdNamePair> PobierzStawkiVat( SqlSrv sqlSrv, Boolean tylko_zerowe) {
         // tworzymy listę
         List<OrderedDictionary> ba = sqlSrv.Query( StringTable.ResourceString6154() + (tylko_zerowe ? StringTable.ResourceString6155() : StringTable.TextItem21()) + StringTable.ux());

         // A row with a missing or non-Int32 id gets -1 as its id.
         return ba.Select( baaa => new IdNamePair( id: baaa[StringTable.BHk()] as Int32? ?? -1, name: baaa[StringTable.TextItem12()] as String));
      }
   }
}
