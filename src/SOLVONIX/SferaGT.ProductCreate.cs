/*
 * Creates a new goods card through the InsERT COM objects from a Product, then finishes with
 * direct SQL the parts that need the card's saved identifier. UtworzTowar validates the input,
 * fills the Towar from product fields and settings, and lets an optional extension script veto the
 * card. It then saves the card, and only afterwards uses the generated id for the symbol,
 * features, attribute set and catalogue number. Categories and attributes are routed by the
 * zrodloKategorii and zrodloCech fields shared across the partial class, and the COM object is
 * released on both the success and the failure path.
 */
using Broker;
using Broker.BrokerTypes;
using InsERT;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using SOLVONIX;
using System.Dynamic;

namespace SOLVONIX
{
    public partial class SferaGT : Sfera
    {
        /// <summary>
        /// Returns the identifier Sfera assigned to the saved card. Any exception aborts creation
        /// and is rethrown after the COM object is released.
        /// </summary>
        public override int UtworzTowar(Product product)
        {
            InsERT.Towar tw = null;

            // A missing setting yields an empty ProductFilter, whose null flags leave the card's
            // own defaults untouched below.
            var filter = Settings.GetObject<ProductFilter>(Constants.SET_INSERT_PRODUCT_FILTERS) ?? new ProductFilter();

            // Checked before the try block, so in buffer mode nothing is created and there is no
            // COM object to release.
            if (Settings.GetString(Constants.SET_SFERA_UZYWANA_JAKO) == Constants.SFERA_UZYWANA_JAKO_BUFOR)
                throw new ArgumentOutOfRangeException(Constants.NOT_APPLICABLE_FOR + Settings.GetString(Constants.SET_SFERA_UZYWANA_JAKO) + ": ");

            try
            {
                #region Walidacja

                if (string.IsNullOrWhiteSpace(product.symbol))
                    throw new Exception("Brak symbolu produktu");

                if (string.IsNullOrWhiteSpace(product.name))
                    throw new Exception("Produkt nie posiada nazwy");

                // Duplicates are rejected by symbol before DodajTowar, so a repeated product never
                // leaves a half-built card.
                if (CzyTowarIstnieje(product.symbol))
                    throw new Exception("Produkt jest już w bazie Sfera: " + product.symbol);

                if (Settings.GetBool("aZapiszInfoONieSTandardowychTagachDoLogu"))
                    LogUnmappableText(product);
                #endregion

                // From here tw is non-null, so the catch block releases it whatever fails later.
                tw = towary.DodajTowar();

                tw.Nazwa = product.name.Truncate(50);

                // When features come from descriptions, Opis is filled from the attributes further
                // down, so it is left alone here. Otherwise the product name takes priority over
                // the short description.
                if (zrodloCech != ZrodloCech.ZOpisow)
                {
                    if (Settings.GetBool("aZapiszNazweProduktuJakoOpisWSferze"))
                        tw.Opis = product.name.Truncate(250);
                    else if (Settings.GetBool(Constants.SET_ZAPISZ_KROTKI_OPIS_JAKO_OPIS) && !string.IsNullOrEmpty(product.short_description))
                        tw.Opis = product.short_description.Truncate(250);
                }

                // The symbol goes on the card before saving only in Sfera mode or when forced by
                // the setting. A 21-character symbol throws here; other modes assign it after
                // saving through NadajSymbolTw.
                if (Settings.GetString(Constants.SET_SFERA_UZYWANA_JAKO) == Constants.SFERA_UZYWANA_JAKO_SFERA || Settings.GetBool(Constants.SET_ZAWSZE_PROD_SYMBOL_NA_KARTOTECE_TOWARU))
                {
                    if (product.symbol.Length > 20)
                        throw new Exception(Constants.PRODUCT_SYMBOL_IS_TOO_LONG_MUST_BE_20_CHARS_OR_LESS);

                    tw.Symbol = product.symbol;
                }

                // Each nullable flag is applied only when set; null keeps whatever the new card
                // already has.
                if (filter.SklepInternetowy.HasValue)
                    tw.DoSklepuInternetowego = filter.SklepInternetowy.Value;

                if (filter.SerwisAukcyjny.HasValue)
                    tw.DoSerwisuAukcyjnego = filter.SerwisAukcyjny.Value;

                if (filter.SprzedazMobilna.HasValue)
                    tw.DoSprzedazyMobilnej = filter.SprzedazMobilna.Value;

                if (product.Price != null)
                {
                    // The net price is rounded to two decimals before it is stored, e.g. 19.999
                    // becomes 20.00.
                    tw.CenaKartotekowa = Math.Round(product.Price.price_net, 2);

                    if (product.Price != null)
                        ApplyProductPrices(product, tw, false);
                }

                if (product.url != null)
                    tw.WWW = product.url;

                // The description is passed through WyczyscHtml before it is stored in
                // Charakterystyka.
                if (product.description != null)
                    tw.Charakterystyka = WyczyscHtml(product.description);

                // weight is nullable, and the comparison is false for null, so both null and zero
                // leave Masa unset.
                if (product.weight > 0)
                    tw.Masa = product.weight.Value;

                if (product.images != null && product.images.Count > 0)
                {
                    bool first = true;

                    foreach (var imageData in product.images)
                    {
                        var image = (InsERT.TwZdjecie)tw.Zdjecia.Dodaj(imageData);

                        // Only the first image in the list is marked as main; every later one is
                        // added as a non-main image.
                        if (first)
                        {
                            first = false;
                            image.Glowne = true;
                        }
                    }
                }

                if (product.categories != null && product.categories.Count > 0)
                {
                    // Przypisanie katetgorii
                    UstawKategorieTw(product, ref tw);
                }

                // In WAPRO mode the EAN is not written to the card.
                if (Settings.GetString(Constants.SET_SFERA_UZYWANA_JAKO) != Constants.SFERA_UZYWANA_JAKO_WAPRO && !string.IsNullOrWhiteSpace(product.ean))
                {
                    tw.KodyKreskowe.Podstawowy = product.ean;
                }

                if (!string.IsNullOrEmpty(product.manufacturer))
                    tw.ProducentId = DodajZnajdzProducenta(product.manufacturer);

                // Runs before both attribute blocks, so they see any change it makes to
                // product.attributes.
                if (Settings.GetBool("zamienAtrybutZWartoscia"))
                    ZamienAtrybutZWartoscia(product);

                // Attribute names are joined with "; ", e.g. "Red" and "XL" give "Red; XL" (7
                // characters). More than 254 characters aborts the whole creation. This block and
                // the next are exclusive, because zrodloCech has one value.
                if (product.attributes != null && zrodloCech == ZrodloCech.ZUwag)
                {
                    var x = string.Join("; ", product.attributes.Select(x => x.name));

                    if (x?.Length > 254)
                        throw new Exception("Uwaga! Atrybuty produktu przekraczają maksymalną ilość znaków 254 które może umieścić jako uwaga w sferze!");

                    tw.Uwagi = x;
                }

                if (product.attributes != null && zrodloCech == ZrodloCech.ZOpisow)
                {
                    var x = string.Join("; ", product.attributes.Select(x => x.name));

                    if (x?.Length > 254)
                        throw new Exception("Uwaga! Atrybuty produktu przekraczają maksymalną ilość znaków 254 które może umieścić jako opis w sferze!");

                    tw.Opis = x;
                }

                // The script receives the product and the unsaved card, so it can still alter tw.
                // A false result stops creation before Zapisz, and the catch releases the card.
                if (RtExtensions.MethodExists(Constants.EXTENSION_FILE_PREFIX + Constants.SCRIPT_PRZED_UTWORZENIEM_TOWARU)) 
                {
                    dynamic Config = new ExpandoObject();
                    Config.Product = product;
                    Config.Item = tw;
                    if (!RtExtensions.Invoke<bool>(Constants.EXTENSION_FILE_PREFIX + Constants.SCRIPT_PRZED_UTWORZENIEM_TOWARU, Config, true))
                    {
                        throw new Exception("Tworzenie produktu zostało zatrzymane przez skrypt '" + Constants.SCRIPT_PRZED_UTWORZENIEM_TOWARU + "'");
                    }
                }

                // Identyfikator is read only after Zapisz, and the following SQL-based steps all
                // key on that id.
                tw.Zapisz();

                int idTw = tw.Identyfikator;

                // Complements the pre-save symbol step: every mode other than Sfera gets its
                // symbol here by id.
                if (Settings.GetString(Constants.SET_SFERA_UZYWANA_JAKO) != Constants.SFERA_UZYWANA_JAKO_SFERA)
                    NadajSymbolTw(idTw, product.symbol);

                // Custom-field modes write attributes as fields. Otherwise they become features,
                // except when categories already use features or attributes went to remarks.
                if (product.attributes != null && Settings.GetBool(Constants.SET_SYNCHRONIZUJ_ATRYBUTY_JAKO_CECHY))
                {
                    if (zrodloCech == ZrodloCech.ZPolWlasnych || zrodloCech == ZrodloCech.ZRozszerzonychPolWlasnych)
                        ApplyCustomFields(tw, product.attributes);
                    else if (zrodloKategorii != ZrodloKategorii.Cechy && zrodloCech != ZrodloCech.ZUwag)
                    {
                        var attributes = product.attributes.Select(x => x.name);
                        DodajCechyDoTowaru(idTw, attributes, true);
                    }
                }

                if (!string.IsNullOrEmpty(product.attribute_set))
                {
                    // The attribute set is added as a single bracketed feature, e.g. "Clothing"
                    // becomes "[Clothing]".
                    DodajCechyDoTowaru(idTw, new[] { "[" + product.attribute_set + "]" }, false);
                }

                if (!String.IsNullOrWhiteSpace(product.model))
                {
                    PrzypiszModel(idTw, product.model);
                }

                tw.Zamknij();

                ReleaseComObject(tw);

                return idTw;
            }
            catch
            {
                // tw is still null when validation failed before DodajTowar. The bare throw keeps
                // the original stack trace.
                if (tw != null)
                    ReleaseComObject(tw);

                throw;
            }
        }

        /// <summary>
        /// Collects the strings that Helper.SantinizeAllText_Win1250 reports for the product and
        /// for each attribute, and writes them as one informational event-log entry only when at
        /// least one was found.
        /// </summary>
        private static void LogUnmappableText(Product product)
        {
            var tagi = new List<string>();

            tagi.AddRange(Helper.SantinizeAllText_Win1250(product)); // Santinizacja wszytskich stringów i zwrócenie ewentualnych stringów nie certyfikowanych

            // The null-conditional with "?? false" treats a null attribute list like an empty one.
            if (product.attributes?.Any() ?? false)
            {
                foreach (var attribute in product.attributes)
                {
                    tagi.AddRange(Helper.SantinizeAllText_Win1250(attribute)); // Santinizacja wszytskich stringów i zwrócenie ewentualnych stringów nie certyfikowanych
                }
            }

            if (tagi.Any())
                EventLog.Write("Poniższe znaki wykryłem i usunąłem wejściowym ciągu danych (możesz użyć tej informacji do znalezienia ewentualnych anomalii na Twojej stronie www na którą wgrywasz dane: " + String.Join(", ", tagi), EventLog.EventType.Information);
        }

        /// <summary>
        /// Works in two modes chosen by zrodloCech: the extended mode sets each supplied field
        /// through the Subiekt API, and the plain mode writes all known fields with a single SQL
        /// UPDATE on the card row.
        /// </summary>
        private void ApplyCustomFields(InsERT.Towar tw, System.Collections.Generic.List<IdNamePair> attributes)
        {
            // Every attribute id must match a known custom field key; otherwise nothing is
            // written and the whole creation fails.
            var obcePolaWlasne = attributes.Select(x => x.id).Except(polaWlasne.Select(x => x.Key));

            if (obcePolaWlasne.Any())
                throw new Exception("Nie znaleziono następujących pól własnych w kartotece towaru: " + string.Join(", ", obcePolaWlasne));

            if (zrodloCech == ZrodloCech.ZRozszerzonychPolWlasnych)
            {
                foreach (IdNamePair attribute in attributes)
                {
                    Subiekt.Value.UstawPoleWlasne(tw, attribute.id, attribute.name); // Z uwagi na połaczenia z wyższą wersją sferę (RT_2018_3 ma API 2018_2)
                }
            }
            else if (zrodloCech == ZrodloCech.ZPolWlasnych)
            {
                // Every known custom field gets a SET clause, and fields with no matching
                // attribute are written as empty strings. For example, keys A and B with only A
                // supplied as "x" give "@A = 'x', @B = ''".
                List<string> zapytanie = new List<string>();

                foreach (var polWlasn in polaWlasne)
                {
                    // Matching here is by href against the field key, as in the check above.
                    var foundAtr = attributes.Where(atrybut => atrybut.id == polWlasn.Key).FirstOrDefault();

                    zapytanie.Add($"@{polWlasn.Key} = '{SqlSrv.Escape(foundAtr?.name ?? "")}'");
                }

                // The list is empty only when polaWlasne itself is empty, in which case no UPDATE
                // is sent.
                if (zapytanie.Any())
                    sqlSrv.Execute(string.Format("UPDATE CDN.TwArtykuly SET {0} WHERE twa_id = {1}", string.Join(", ", zapytanie), tw.Identyfikator));
            }
        }

        /// <summary>
        /// Returns a new array of nine fixed transaction codes on each call.
        /// </summary>
        public static IEnumerable<string> PobierzTransakcjeVAT()
        {
            return new[] { "TRN_FZWZ", "TRN_FKSWZ", "TRN_FZWWE", "TRN_FKSWE", "TRN_FZWZW", "TRN_FKSWZW", "TRN_PA", "TRN_PagRet", "TRN_Platnosc" };
        }

        /// <summary>
        /// Finds or creates the catalogue-number row for model, then links it to the card idTw in a
        /// second transaction.
        /// </summary>
        protected void PrzypiszModel(int idTw, string model)
        {
            string numerKatalogowy = string.Format("SELECT n.tnk_id FROM CDN.TwrNumery n WHERE n.tnk_Numer = '{0}'", SqlSrv.Escape(model));

            var existingID = sqlSrv.GetValue<int>(numerKatalogowy);

            // A value below 1 is treated as "number not found yet", and a new row is created.
            if (existingID < 1)
            {
                try
                {
                    sqlSrv.BeginTransaction();

                    // The id is read from the numerator and the numerator is bumped in the same
                    // transaction, so the read, the insert and the increment commit or roll back
                    // together.
                    existingID = sqlSrv.GetValue<int>("SELECT NextId FROM CDN.Numeratory WHERE SeriaId = 0 AND Sufiks = '' AND Prefiks = '' AND TypDokumentu = ' '");

                    sqlSrv.Execute(string.Format("INSERT INTO CDN.TwrNumery (tnk_Id, tnk_Numer) VALUES ({0}, '{1}')", existingID, SqlSrv.Escape(model)));

                    sqlSrv.Execute("UPDATE CDN.Numeratory SET NextID = NextID + 1 WHERE SeriaId = 0 AND Sufiks = '' AND Prefiks = '' AND TypDokumentu = ' '");

                    sqlSrv.Commit();
                }
                catch (Exception ex)
                {
                    sqlSrv.Rollback();
                    // After rollback, the error is rethrown with the same message and the original
                    // as inner exception.
                    throw new Exception(ex.Message, ex);
                }
            }

            try
            {
                sqlSrv.BeginTransaction();

                // The ordinal is the maximum over the whole table plus one, so an empty table
                // starts at 1.
                int numerzasobu = sqlSrv.GetValue<int>("SELECT ISNULL(MAX(twn_LpOdWlasciciela),0) + 1 FROM CDN.TwrNumery_Dod");

                sqlSrv.Execute(string.Format("INSERT INTO CDN.TwrNumery_Dod(twn_LpOdWlasciciela, twn_TnkId, twn_TwrId) VALUES({0},{1},{2})", numerzasobu, existingID, idTw));
                // Copies the number id from the link rows onto each card that has a matching
                // twn_TwrId.
                sqlSrv.Execute("UPDATE CDN.TwrKarty SET twr_TnkId = twn_TnkId FROM CDN.TwrNumery_Dod WHERE twr_TwrId = twn_TwrId");

                sqlSrv.Commit();
            }
            catch (Exception ex)
            {
                sqlSrv.Rollback();
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// First clears the card's current category target (features or group), then maps each
        /// remote category id through mapowanieKategorii. Remote ids without a mapping are skipped
        /// silently.
        /// </summary>
        protected void UstawKategorieTw(Product product, ref InsERT.Towar tw)
        {
            #region Cechowanie (wyczyszczenie wszytskich cech)
            if (zrodloKategorii == ZrodloKategorii.Cechy)
            {
                var cechy = tw.Cechy;

                // Always removes the item at index 1 and rechecks Liczba, so the loop runs until
                // the collection is empty.
                while (cechy.Liczba > 0)
                {
                    var cecha = (InsERT.TwCecha)cechy[1];
                    cecha.Usun();

                }
            }
            #endregion

            #region Przypisanie do grupy (wyczyszczenie)
            else if (zrodloKategorii == ZrodloKategorii.Grupy)
            {
                tw.GrupaId = null;
            }
            #endregion

            try
            {
                foreach (var catId in product.categories)
                {
                    // One remote id may map to several local ids, and all of them are used in
                    // feature mode.
                    var idLokalnejKategorii = mapowanieKategorii.Where(x => x.remote_id == catId).Select(x => x.local_id);

                    if (idLokalnejKategorii.Any())
                    {
                        if (zrodloKategorii == ZrodloKategorii.Cechy)
                        {
                            #region Przepisanie do cechy
                            try
                            {
                                foreach (long categoryIdLong in idLokalnejKategorii)
                                {
                                    // Local ids are held as long and narrowed to int for the Cechy
                                    // API.
                                    int categoryId = (int)categoryIdLong;
                                    tw.Cechy.Dodaj(categoryId);
                                }
                            }
                            catch (Exception ex)
                            {
                                throw new Exception(String.Format("Wystąpił nieoczekiwany błąd przy cechowaniu kategorii. Treść błędu {0}", ex.Message), ex);
                            }
                            #endregion
                        }
                        else if (zrodloKategorii == ZrodloKategorii.Grupy)
                        {
                            #region Przepisanie do grupy
                            try
                            {
                                // Group mode keeps only the first mapped id, and each later mapped
                                // category overwrites it. With categories [5, 7] both mapped, the
                                // group ends up from 7.
                                tw.GrupaId = idLokalnejKategorii.First();
                            }
                            catch (Exception ex)
                            {
                                throw new Exception(String.Format("Wystąpił nieoczekiwany błąd przy przypisywaniu do grupy. Treść błędu: {0}", ex.Message), ex);
                            }
                            #endregion
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // When the setting is off, any error while mapping categories is swallowed and the
                // product is created without the missing categories.
                if (Settings.GetBool(Constants.SET_SYNCHRONIZUJ_NIEDODANIE_KATEGORI_JAKO_BLAD))
                    throw new Exception(String.Format("Wykryłem błąd w mapowaniu kategorii dokonanym w pluginie! Nie udało mi się odnaleźć kategorii o wskazanym w regule identyfikatorze. Treść błędu:\n{0} \n\nPonowne próby synchronizacji bez zmiany parametrów nie mają sensu dopóki nie zmienisz reguł mapowania! Podczas pracy pluginu w pamięci wystąpył bład - dla jego usunięcia naciśnij Zatrzymaj -> Uruchom na karcie ustawień w celu przeinicjalizowania pluginu.", ex.GetExceptionDetails(false)), ex);
            }
        }
    }
}
