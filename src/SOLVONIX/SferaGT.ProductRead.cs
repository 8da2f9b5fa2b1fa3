/*
 * Builds one Product for a single goods id from the joined database. A single SQL row joins Towary
 * with the configured price table, and the product is then filled section by section. Each section
 * is gated by a flag in the ZakresSynchronizacji scope and by named settings, and extra queries
 * fetch barcodes, promo and mapped prices, stock, categories and attributes. A Towar object is
 * created lazily only when images or extended own fields are read; the finally block closes and
 * releases it only if it was created. An RtExtensions hook may replace the product before cleanup,
 * and failures inside the try are rethrown wrapped with the goods id.
 */
using Broker;
using Broker.BrokerTypes;
using InsERT;
using InsERT.Mox.ObjectModel;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Xml.Linq;

namespace SOLVONIX
{
    public partial class SferaGT : Sfera
    {
        /// <summary>
        /// Pobiera towar ze złączonej usługi.
        /// </summary>
        /// <param name="twId">Identyfikator wewnętrzny towaru</param>
        /// <returns>Informacje o towarze</returns>
        public override Product PobierzTowar(long twId, int[] magId, ZakresSynchronizacji zakres)
        {
            long towId = twId;

            #region Ustawienia synchronizacji
            // Settings used several times below are read once here; the rest are read at the point
            // of use, so each section sees the current setting value.
            bool pokazRezerwacje = Settings.GetBool("Pokaż stan magazynowy z uwzględnieniem rezerwacji towaru");
            bool zczytywacCenyIndywidualneZNazwy = Settings.GetBool("Zczytywać ceny indywidualne ze złączonej bazy danych");
            // Starts empty and is only replaced by the category query result, so it stays empty
            // when categories are outside the scope.
            List<OrderedDictionary> postSyncQueries = new List<OrderedDictionary>();
            string tableWithPrices = Settings.GetString("Miejsce zczytywania cen");
            #endregion

            // "TowaryCeny" is treated as "Towary", so the join then pairs Towary with itself; the
            // barcode check below compares after this mapping, so either value disables extra
            // barcodes.
            if (tableWithPrices == "TowaryCeny")
                tableWithPrices = "Towary";
            // The extra barcodes are a column of a separate price table only.
            bool synchronizujDodatkoweKody = tableWithPrices != "Towary" && Settings.GetBool("Synchronizuj dodatkowe kody kreskowe");

            // {0} becomes the bracketed price table aliased as Ceny, {2} the goods id, and {3}
            // either ", Ceny.eany" or nothing, so the eany column only exists in the row when
            // synchronizujDodatkoweKody is true, the same flag that guards reading it below.
            string query = string.Format("SELECT Towary.towidentyfikator, Towary.towkod, Towary.toweskod, Towary.towopis, Towary.towstatus," +
                " Towary.towkraj, Towary.towproducent, Towary.towzatw, Towary.towjm, Towary.towopco, Towary.towopcoval, Towary.towww, " +
                "Towary.towdostzewewn, Towary.towwaga, Towary.towtyp, Ceny.vatstdproc, Ceny.vatstdwart, Ceny.cenanetto, Ceny.cenabrutto," +
                " Towary.towdataost, Towary.towGNazwaTowaru, Towary.towGOPISTOWARU, Towary.Model, Towary.PublikowaniNaSerwisAukc," +
                " Towary.PublikowaniNaWWW, Towary.PublikowaniNaMobile, Towary.towopis, Towary.towWymiaryKarta, Towary.towWymiaryPusta," +
                " Towary.towDodatkoweCechy1, Towary.towDodatkoweCechy2, Towary.towDodatkoweCechy3, Towary.towDodatkoweCechy4," +
                " Towary.towDodatkoweCechy5, Towary.towDodatkoweCechy6, Towary.towDodatkoweCechy7, Towary.towDodatkoweCechy8{3} " +
                "FROM Towary INNER JOIN [{0}] AS Ceny ON Ceny.towidentyfikator=Towary.towidentyfikator " +
                "WHERE Towary.towidentyfikator={2} AND Ceny.messytuacja-liczbik is null",
                tableWithPrices,
                Settings.GetPrefixValueInt("Prefiks tabeli cen"),
                towId,
                synchronizujDodatkoweKody ? ", Ceny.eany" : "");

            // A missing row throws here, before the try block, so this error is not wrapped with
            // the later message and no Towar cleanup is needed.
            OrderedDictionary data = sqlSrv.GetRow(query);
            if (data == null)
                throw new Exception("Error getting product for " + towId);

            // Both values are column names taken from settings and used as keys into the row, so
            // they must match one of the selected columns for the name and manufacturer lookups
            // below.
            string manufacturerFieldName = Settings.GetString("Pole zawierające producenta");
            string nameFieldName = Settings.GetString("Pole zawierające nazwę towaru");

            // Set only inside the lazy factory, so the finally block can tell whether the Towar
            // object was ever loaded; the Lazy instance itself always exists.
            bool modified = false;
            // Nothing is loaded until towar.Value is first read (images, or extended own fields);
            // reading Value again reuses the same object.
            Lazy<Towar> towar = new(() =>
            {
                modified = true;
                gt.Value.WczytajTowar(towId, "twID");
                return gt.Value.PobierzTowar();
            });
            try
            {
                // Builds the always-present fields from the row; is_pack is true only when the
                // type column text is "2", and Coalesce turns null values into empty strings
                // before ToString.
                Product product = new Product
                {
                    symbol = data["towkod"].ToString(),
                    name = data[nameFieldName].ToString(),
                    local_id = towId,
                    is_pack = (data["towTyp"].ToString() == "2"),
                    ean = Helper.Coalesce(data["toweskod"], string.Empty).ToString(),
                    manufacturer = Helper.Coalesce(data[manufacturerFieldName], string.Empty).ToString(),
                    manufacturer_code = Helper.Coalesce(data["towproducent"], string.Empty).ToString()
                };

                // The extra barcodes from the price table are stored as a JSON extended property
                // named towEanyDodatkowe, with an empty string when the column is null.
                if (synchronizujDodatkoweKody)
                {
                    product.SetExtendedProperties_Json("towEanyDodatkowe", Helper.Coalesce(data["eany"], string.Empty).ToString());
                }

                // When producers are outside the scope, both manufacturer fields are cleared after
                // being read above.
                if (!zakres.HasFlag(ZakresSynchronizacji.Producenci))
                {
                    product.manufacturer = null;
                    product.manufacturer_code = null;
                }

                // Without the barcode scope, the main barcode is cleared and the extra list is
                // empty but not null. With it, the list holds every non-empty Ean from Extra_Eans
                // for this goods id.
                if (!zakres.HasFlag(ZakresSynchronizacji.Kody_Kreskowe))
                {
                    product.ean = null;
                    product.extra_eans = new List<string>();
                }
                else
                {
                    product.extra_eans = new List<string>(sqlSrv.Query(string.Format("SELECT Extra_Eans.Ean FROM Extra_Eans " + "WHERE Towar = {0}", towId)).Select(x => x["Ean"]?.ToString()).Where(x => !string.IsNullOrEmpty(x)));
                }

                // The name is cleared when names are outside the scope, but the next block runs
                // regardless of that scope and can fill it again.
                if (!zakres.HasFlag(ZakresSynchronizacji.Nazwy))
                    product.name = null;

                if (Settings.GetBool("Tylko nazwy z pola definicji"))
                {
                    // The name is replaced only when the definition field is neither null nor
                    // blank; otherwise the name from the configured field, or null, is kept.
                    if (!Helper.IsNull(data["towGNAZWATOWARU"]) && !string.IsNullOrWhiteSpace(data["towGNAZWATOWARU"].ToString()))
                    {
                        // Line breaks are removed before trimming, so "Kubek\r\n 300 ml " becomes
                        // "Kubek 300 ml".
                        product.name = data["towGNAZWATOWARU"].ToString().Replace("\n", "").Replace("\r", "").Trim();
                    }
                }

                if (Settings.GetBool("Synchronizuj definicję towaru do właściwości rozszerzonych"))
                {
                    // Adds a DEFINICJATOWARU element holding the definition text, or an empty
                    // element when the column is null.
                    XElement xProp = new XElement("DEFINICJATOWARU");
                    xProp.SetValue(!Helper.IsNull(data["towGOPISTOWARU"]) ? data["towGOPISTOWARU"] : "");
                    product.ExtendedProperties.Add(xProp);
                }

                // A non-blank model marks the product as a variant, which on its own can open the
                // attribute section further down.
                if (Settings.GetBool("Synchronizuj model do pola wariant"))
                {
                    product.model = data["Model"].ToString();
                    product.is_variant = !string.IsNullOrWhiteSpace(product.model);
                }

                // Only three of the activity markers are handled here; for the stock marker,
                // enabled is set later once quantity is known, and any other marker leaves enabled
                // untouched.
                if (zakres.HasFlag(ZakresSynchronizacji.Statusy))
                {
                    if (znacznikAktywnosciTowaru == ZnacznikAktywnosciTowaru.WWW)
                        product.enabled = Convert.ToBoolean(data["PublikowaniNaWWW"]);
                    else if (znacznikAktywnosciTowaru == ZnacznikAktywnosciTowaru.SerwisAukcyjny)
                        product.enabled = Convert.ToBoolean(data["PublikowaniNaSerwisAukc"]);
                    else if (znacznikAktywnosciTowaru == ZnacznikAktywnosciTowaru.Mobilny)
                        product.enabled = Convert.ToBoolean(data["PublikowaniNaMobile"]);
                }

                if (zakres.HasFlag(ZakresSynchronizacji.Ceny))
                {
                    // The unit conversion factor defaults to 1 and scales every price below.
                    // Example: a base-unit net price of 2.50 with towopcoval 12 gives 30.00.
                    var wspolczynnikPrzeliczeniaJednostki = 1.00000m;
                    if (Settings.GetBool("Stosować jednostkę podstawową przy cenach towarów?") && Convert.ToBoolean(data["towopco"]) && !SqlSrv.IsNull(data["towopcoval"]))
                    {
                        wspolczynnikPrzeliczeniaJednostki = Convert.ToDecimal(data["towopcoval"]);
                    }

                    // vat_rate is the percentage from the price table, and both prices are
                    // multiplied by the same factor.
                    product.Price = new Price()
                    {
                        vat_rate = Convert.ToDecimal(data["vatstdproc"]),
                        price_net = Convert.ToDecimal(data["cenaNetto"]) * wspolczynnikPrzeliczeniaJednostki,
                        price_gross = Convert.ToDecimal(data["cenaBrutto"]) * wspolczynnikPrzeliczeniaJednostki,
                    };
                    // Net is recomputed from gross. Example: gross 123 at VAT 23 gives 123 / 1.23
                    // = 100, rounded to six decimals.
                    if (Settings.GetBool("Cena netto stanowi przelicznik ceny brutto na ceny netto"))
                    {
                        product.Price.price_net = Math.Round(product.Price.price_gross / ((100 + product.Price.vat_rate) / 100), 6);
                    }

                    // Each mapping item links a shop-side key to a system price id. Only ids
                    // present in the dictionary from GetPriceDictionary produce an entry, which
                    // carries the base VAT rate and is then converted with FromNetToGross(2).
                    if (Settings.GetBool("Zczytuj ceny z mapowania cen"))
                    {
                        var map = Settings.GetObject<IdNamePairMapping>("Mapowania cen");
                        // A missing mapping object, a null item list or an empty list all skip the
                        // mapped prices.
                        if (map?.Items?.Any() ?? false)
                        {
                            var cenySys = GetPriceDictionary(towId, wspolczynnikPrzeliczeniaJednostki, product.Price.vat_rate);
                            if (cenySys != null)
                            {
                                product.PriceMapping = new Dictionary<string, Price>();
                                foreach (var item in map.Items)
                                {
                                    if (cenySys.ContainsKey(item.value.id))
                                    {
                                        product.PriceMapping[item.key.id] = new() { price_net = cenySys[item.value.id], vat_rate = product.Price.vat_rate };
                                        product.PriceMapping[item.key.id].FromNetToGross(2);
                                    }
                                }
                            }
                        }
                    }

                    // A promo price list is consulted only when its id is set. A goods item
                    // missing from CenyCennik throws, which aborts the whole product through the
                    // outer catch.
                    if (IdCennikaPromocyjnego != null)
                    {
                        Price promoPrice = new Price
                        {
                            vat_rate = product.Price.vat_rate
                        };

                        // The price list id and the goods id are formatted straight into the SQL
                        // text.
                        var promoPriceData = sqlSrv.GetRow(string.Format("SELECT * FROM CenyCennik WHERE CenyCennik.Cennik={0} AND CenyCennik.TowarID={1}", IdCennikaPromocyjnego, towId));
                        if (promoPriceData == null)
                        {
                            throw new Exception("Nie znaleziono towaru w CenyCennik lub brak dostępu");
                        }

                        promoPrice.price_net = Convert.ToDecimal(promoPriceData["cenaNetto"]) * wspolczynnikPrzeliczeniaJednostki;
                        promoPrice.price_gross = Convert.ToDecimal(promoPriceData["cenaBrutto"]) * wspolczynnikPrzeliczeniaJednostki;

                        // The promo price is recalculated the same way as the base price, so the
                        // comparison below uses net values built on the same basis.
                        if (Settings.GetBool("Cena netto stanowi przelicznik ceny brutto na ceny netto"))
                        {
                            promoPrice.price_net = Math.Round(promoPrice.price_gross / ((100 + promoPrice.vat_rate) / 100), 6);
                        }

                        // Example: base net 100 and promo net 90 sends the promo; a promo of 100
                        // or more is sent only when the always-send setting is on.
                        if (promoPrice.price_net < product.Price.price_net || Settings.GetBool("Zawsze wysyłaj promocję towaru z magazynu"))
                        {
                            product.PromoPrice = promoPrice;
                        }
                    }

                    // The section runs when any of the three individual price sources is active,
                    // and it collects them into one POZCENAINDYWIDUALNA element.
                    if (zczytywacCenyIndywidualneZNazwy || Settings.GetBool("Zczytuj ceny indywidualne z właściwości rozszerzonych") || RtExtensions.MethodExists("PobierzCenyIndywidualne"))
                    {
                        var eIndividualPrices = new XElement("POZCENAINDYWIDUALNA");

                        #region Zdefiniowane poza dodatkiem

                        List<IndividualPrice> individualPricingCustom = new List<IndividualPrice>();

                        #region Ceny indywidualne z właściwości rozszerzonych
                        if (zczytywacCenyIndywidualneZNazwy || Settings.GetBool("Zczytuj ceny indywidualne z właściwości rozszerzonych"))
                        {
                            // The rows from GetIndividualPrices are built with the same conversion
                            // factor and the base VAT rate.
                            individualPricingCustom.AddRange(GetIndividualPrices(towId, wspolczynnikPrzeliczeniaJednostki, product.Price.vat_rate));
                        }
                        #endregion

                        #region Metoda zdefiniowana w dodatku RtExtensions
                        // The extension returns one decimal, which becomes a single price marked
                        // "DODATEK" and is scaled by the conversion factor.
                        if (RtExtensions.MethodExists("PobierzCenyIndywidualne"))
                        {
                            var cenaIndywidualna = new IndividualPrice();
                            dynamic paramObj = new ExpandoObject();
                            paramObj.sqlSrv = sqlSrv;
                            paramObj.towID = towId;
                            cenaIndywidualna.mark = "DODATEK";
                            cenaIndywidualna.price = RtExtensions.Invoke<decimal>("PobierzCenyIndywidualne", paramObj, 0) * wspolczynnikPrzeliczeniaJednostki;
                            individualPricingCustom.Add(cenaIndywidualna);
                        }
                        #endregion

                        // The element gets one child per collected price, in source order, and is
                        // attached even when no prices were found.
                        foreach (var i in individualPricingCustom)
                        {
                            eIndividualPrices.Add(i.ToXElement());
                        }

                        product.ExtendedProperties.Add(eIndividualPrices);
                        #endregion
                    }
                }

                if (zakres.HasFlag(ZakresSynchronizacji.Opisy))
                {
                    string tresc = "";
                    // A failure in WyczyscHtml is swallowed, leaving the description as an empty
                    // string instead of aborting the product.
                    try
                    {
                        tresc = WyczyscHtml(data["towopis"]?.ToString() ?? "");
                    }
                    catch
                    {
                    }

                    product.description = tresc;
                }

                if (zakres.HasFlag(ZakresSynchronizacji.Krotkie_Opisy))
                {
                    // Without this setting, short_description is left as it was after
                    // construction.
                    if (Settings.GetBool("Pobierać opis krótki ze złączonej bazy danych"))
                    {
                        product.short_description = data["towGNAZWATOWARU"].ToString();
                    }
                }

                if (zakres.HasFlag(ZakresSynchronizacji.StanyMagazynowe))
                {
                    decimal stan = 0;
                    decimal stanDostawcy = 0;

                    // The unit is set whenever stock is in scope, with an empty string for a null
                    // unit.
                    product.unit = Helper.Coalesce(data["towjm"], "").ToString();

                    // In summed mode, each store mapping gets its own rounded ProductStock entry,
                    // and the total is read separately afterwards.
                    if (Settings.GetBool("Sumuj stany magazynowe") && stockMapping?.Items != null)
                    {
                        product.ProductStock = new List<ProductStock>();
                        decimal stanSuma = 0;
                        foreach (StockMappingItem mapItem in stockMapping.Items)
                        {
                            // Warehouse ids are converted from the mapping's string ids. The out
                            // value stanDostawcy is overwritten by every call in this section.
                            stan = PobierzStanMag(towId, mapItem.stocks.Select(s => Convert.ToInt32(s.id)).ToArray(), pokazRezerwacje, out stanDostawcy);

                            if (trybZaokraglaniaIlosci != TrybZaokraglania.Brak)
                            {
                                stan = Zaokraglij(stan, trybZaokraglaniaIlosci);
                            }

                            product.ProductStock.Add(new ProductStock { quantity = stan, store_id = Convert.ToInt32(mapItem.store.id) });
                        }

                        // The total is one call over the distinct union of all mapped warehouses,
                        // so a warehouse shared by two stores counts once. Example: stores using
                        // {1,2} and {2,3} give a total for {1,2,3}. The total is not rounded.
                        stanSuma = PobierzStanMag(towId, stockMapping.Items.SelectMany(i => i.stocks).Select(s => Convert.ToInt32(s.id)).Distinct().ToArray(), pokazRezerwacje, out stanDostawcy);
                        product.quantity = stanSuma;
                    }
                    else
                    {
                        // Without summed mode, the warehouses passed by the caller give one
                        // rounded quantity.
                        stan = PobierzStanMag(towId, magId, pokazRezerwacje, out stanDostawcy);

                        if (trybZaokraglaniaIlosci != TrybZaokraglania.Brak)
                        {
                            stan = Zaokraglij(stan, trybZaokraglaniaIlosci);
                        }

                        product.quantity = stan;
                    }

                    if (Settings.GetBool("Zczytywać dostępność w magazynach"))
                    {
                        // The warehouse list is loaded on first need and kept in the field for
                        // later calls.
                        if (magazyny == null)
                        {
                            magazyny = PobierzMagazyny();
                        }

                        // Each entry pairs a warehouse name (id) with its rounded quantity as text
                        // (name); product.quantity is already set and is not changed here.
                        product.ProductAviability = [];
                        foreach (var m in magazyny)
                        {
                            stan = PobierzStanMag(towId, new int[] { Convert.ToInt32(m.id) }, pokazRezerwacje, out stanDostawcy);
                            if (trybZaokraglaniaIlosci != TrybZaokraglania.Brak)
                            {
                                stan = Zaokraglij(stan, trybZaokraglaniaIlosci);
                            }
                            var aviability = new IdNamePair
                            {
                                id = m.name,
                                name = stan.ToString()
                            };
                            product.ProductAviability.Add(aviability);
                        }
                    }

                    #region Zdefiniowane poza dodatkiem

                    #region Dostępna (też do zamówienia) ilość u dostawcy
                    // supplier_quantity starts from the out value of the last stock call made
                    // above, which is the per-warehouse loop when availability is on.
                    if (license.HasFeature(License.Features.Replenishment))
                    {
                        var dropshippingInfo = new DropshippingInfo
                        {
                            supplier_quantity = stanDostawcy,
                            allow_dropshipping = HasPriceForProduct(towId)
                        };

                        // A non-empty setting is a SQL format string whose {0} receives the goods
                        // id; its scalar result replaces the supplier quantity.
                        string st = Settings.GetString("Dostępna ilość u dostawcy");
                        if (!string.IsNullOrEmpty(st))
                        {
                            if (magazyny == null)
                            {
                                magazyny = PobierzMagazyny();
                            }

                            dropshippingInfo.supplier_quantity = sqlSrv.GetValue<decimal>(string.Format(st, towId));
                        }
                        product.ExtendedProperties.Add(dropshippingInfo.ToXElement());
                    }
                    #endregion

                    #endregion

                    // With the stock marker, the product is enabled only when quantity is above
                    // zero; in summed mode that is the unrounded total.
                    if (znacznikAktywnosciTowaru == ZnacznikAktywnosciTowaru.StanMagazynowy && zakres.HasFlag(ZakresSynchronizacji.Statusy))
                    {
                        product.enabled = product.quantity > 0;
                    }
                }

                if (zakres.HasFlag(ZakresSynchronizacji.Wagi))
                {
                    // A weight that cannot be converted is ignored, leaving weight unchanged.
                    try
                    {
                        product.weight = Convert.ToDecimal(data["towWaga"]);
                    }
                    catch
                    {
                    }
                }

                #region Zdjęcia
                // The first pass adds only the main image and stops at it, and the second adds
                // every other image, so the main image comes first in the list. The first read of
                // towar.Value loads the Towar object.
                if (zakres.HasFlag(ZakresSynchronizacji.Zdjecia))
                {
                    foreach (dynamic img in towar.Value.Zdjecia)
                    {
                        if (img.Glowne)
                        {
                            product.images.Add((byte[])img.Zdjecie);
                            break;
                        }

                        ReleaseComObject(img);
                    }

                    foreach (dynamic img in towar.Value.Zdjecia)
                    {
                        if (!img.Glowne)
                            product.images.Add((byte[])img.Zdjecie);

                        ReleaseComObject(img);
                    }
                }
                else if (zakres.HasFlag(ZakresSynchronizacji.Zdjecia_Zaktualizowane))
                {
                    //pobierz info o zmianie zdjecia
                    var imgUpdated = sqlSrv.GetValue<int>($"select changed_at_fieldnum from sys_changes_gt where changed_at_fieldnum = {256} and changed_at_table = '{Sfera.ChangesTrackerSuffix}' and tw_id = {towId}") == 256;
                    // The updated-images mode is checked only without the full image flag. When no
                    // change row with field number 256 exists for this goods id, images becomes
                    // null; otherwise all images are added in stored order.
                    if (!imgUpdated)
                    {
                        product.images = null;
                    }
                    else
                    {
                        foreach (dynamic img in towar.Value.Zdjecia)
                        {
                            product.images.Add((byte[])img.Zdjecie);

                            ReleaseComObject(img);
                        }
                    }
                }
                #endregion

                // The query text is reset so that the category section builds a fresh query.
                query = string.Empty;

                #region Kategorie
                // The category source chooses the base query, and a catalog filter is always
                // appended, either the configured marker or IS NULL.
                if (zakres.HasFlag(ZakresSynchronizacji.Kategorie))
                {
                    product.categories = new List<int>();
                    if (zrodloKategorii == ZrodloKategorii.Grupy)
                    {
                        query = string.Format("SELECT grnid FROM gratowary WHERE twrkod = {0} ", towId);
                    }
                    else if (zrodloKategorii == ZrodloKategorii.Cechy)
                    {
                        query = string.Format("SELECT twccenaid FROM towarycechy WHERE twcidtowar = {0} ", towId);
                    }

                    if (wyroznikMapowaniaKategorii != null)
                    {
                        query = query + "AND twpidkatalog = " + wyroznikMapowaniaKategorii;
                    }
                    else
                    {
                        query = query + "AND twpidkatalog is NULL"; // brak wyróżnika przypisania towaru do katalogu
                    }

                    postSyncQueries = sqlSrv.Query(query);

                    // Each category id is the first column of a result row, converted to int.
                    foreach (OrderedDictionary r in postSyncQueries)
                    {
                        product.categories.Add(Convert.ToInt32(r[0]));
                    }
                }
                #endregion

                #region Atrybuty
                // && binds tighter than ||, so the section runs for (attribute scope and attribute
                // setting) or for a variant product with the model setting, whatever the attribute
                // scope.
                if (zakres.HasFlag(ZakresSynchronizacji.Atrybuty) && Settings.GetBool("Synchronizuj właściwości produktu jako atrybuty") ||
                    (product.is_variant == true && Settings.GetBool("Synchronizuj model do pola wariant")))
                {
                    product.attributes = new List<IdNamePair>();
                    if (zrodloCech == ZrodloCech.ZWlasciwosciTowaru && !string.IsNullOrWhiteSpace(Settings.GetString("Znak roz. nazwy/wartości cechy z właściwości")))
                    {
                        query = string.Format("SELECT twptowczwartosc FROM towcechyprod WHERE twptowid = {0} ", towId);
                        var result = sqlSrv.Query(query);
                        foreach (var att in result)
                        {
                            // The split uses each character of the separator setting. The first
                            // piece is the name, and the rest is rejoined with the setting, so
                            // "Kolor:Czarny:Mat" with ":" gives "Kolor" and "Czarny:Mat".
                            var arr = att[0].ToString().Split(Settings.GetString("Znak roz. nazwy/wartości cechy z właściwości").ToCharArray());
                            var nazwa = arr.Length > 0 ? arr[0] : "";
                            var wartosc = arr.Length > 1 ? String.Join(Settings.GetString("Znak roz. nazwy/wartości cechy z właściwości"), arr.Skip(1)) : "";
                            if (!string.IsNullOrWhiteSpace(nazwa) && !string.IsNullOrWhiteSpace(wartosc))
                            {
                                product.attributes.Add(new global::IdNamePair(nazwa, wartosc));
                            }
                        }
                    }

                    if (zrodloCech == ZrodloCech.ZWlasciwosciModelu)
                    {
                        // Choosing this source always throws, and the outer catch wraps the
                        // message with the goods id.
                        throw new Exception("Opcja niedostępna w InsERT GT.");
                    }

                    if (zrodloCech == ZrodloCech.ZUwag)
                    {
                        // Lines are split on '\n' only, with empty lines dropped, and then parsed
                        // by PobierzAtrybutyZLinii.
                        string[] lines = data["towGOPISTOWARU"].ToString().Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                        PobierzAtrybutyZLinii(product, lines);
                    }

                    if (zrodloCech == ZrodloCech.ZOpisow)
                    {
                        string[] lines = data["towGNAZWATOWARU"].ToString().Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                        PobierzAtrybutyZLinii(product, lines);
                    }

                    // Attribute name and value are the feature id and value id from towarycechy,
                    // as text; rows with either one blank are skipped.
                    if (zrodloCech == ZrodloCech.ZWartosci)
                    {
                        var queryAttr = string.Format(
                        "SELECT twcidcecha,twcidWartosc "+
                        "FROM towarycechy " +
                        "WHERE twcidtowar = {0} ", towId);

                        var result = sqlSrv.Query(queryAttr);

                        foreach (var row in result)
                        {
                            var attName = row["twcidcecha"]?.ToString();
                            var attVal = row["twcidWartosc"]?.ToString();
                            if (!string.IsNullOrWhiteSpace(attName) && !string.IsNullOrWhiteSpace(attVal))
                            {
                                product.attributes.Add(new global::IdNamePair(attName, attVal));
                            }
                        }
                    }

                    if (zrodloCech == ZrodloCech.ZPolWlasnych)
                    {
                        // Own fields 1 to 8 are read from the main row. An index is used only when
                        // polaWlasne has a non-empty name for it and the field content is not
                        // blank.
                        for (int i = 1; i <= 8; i++)
                        {
                            if (!Helper.IsNull(data["towDodatkoweCechy" + i]))
                            {
                                if (polaWlasne.ContainsKey(i.ToString()))
                                {
                                    string cimg = polaWlasne[i.ToString()];
                                    if (!string.IsNullOrEmpty(cimg))
                                    {
                                        string stContent = data["towDodatkoweCechy" + i].ToString();
                                        if (!string.IsNullOrWhiteSpace(stContent))
                                            product.attributes.Add(new global::IdNamePair(cimg, stContent));
                                    }
                                }
                            }
                        }
                    }

                    if (zrodloCech == ZrodloCech.ZRozszerzonychPolWlasnych)
                    {
                        // Reading a field through towar.Value loads the Towar object. The value is
                        // wrapped in brackets, so an empty value gives "[]", which is not blank;
                        // for SQL and dictionary kinds, PobierzWartosc resolves that bracketed
                        // text.
                        foreach (var r in rozszerzonePolaWlasne)
                        {
                            IdNamePair att = new IdNamePair(r.nazwa, string.Format("[{0}]", towar.Value[r.nazwa]));
                            if (r.rodzaj == RozszerzonePoleWlasne.Rodzaj.SQL || r.rodzaj == RozszerzonePoleWlasne.Rodzaj.Słownik)
                            {
                                att.name = r.PobierzWartosc(att.name, sqlSrv, towId);
                            }
                            if (!string.IsNullOrWhiteSpace(att.id) && !string.IsNullOrWhiteSpace(att.name))
                            {
                                product.attributes.Add(att);
                            }
                        }
                    }

                    // Skipped attributes are removed first, and then the attribute group for the
                    // goods id is set.
                    UsunPominieteAtrybuty(product);
                    product.attribute_set = PobierzGrupeAtrybutow(towId);
                }
                #endregion

                #region Zastępowanie atrybutów wartościami
                // This runs whether or not the attribute section ran above.
                if (Settings.GetBool("Zastępowanie nazwy atrybutu jego wartością"))
                {
                    Sfera.ZamienAtrybutZWartoscia(product);
                }
                #endregion

                #region Obsługa dodatku RtExtensions
                // The hook receives the raw row, the SQL connection, the scope as a number and the
                // product, and its returned Product replaces the current one, with the current
                // product passed as the third argument.
                if (RtExtensions.MethodExists("ModyfikacjaTowarPrzedWysylkaWartosciami"))
                {
                    dynamic paramObj = new ExpandoObject();
                    paramObj.data = data;
                    paramObj.sqlSrv = sqlSrv;
                    paramObj.synchonizacja = (long)zakres;
                    paramObj.produkt = product;
                    product = RtExtensions.Invoke<Product>("ModyfikacjaTowarPrzedWysylkaWartosciami", paramObj, product);
                }
                #endregion

                // Control characters are stripped after the hook, so values set by the extension
                // are cleaned too.
                Helper.RemoveControlCharactersFromObject(product);

                if (Settings.GetBool("Konwertuj kody znaków HTML do postaci literowej"))
                {
                    product.ReplaceHtmlEntities();
                }

                return product;
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception, and its message is
                // prefixed with the goods id.
                throw new Exception(string.Format("Nastąpił błąd przy pobieraniu towaru {0}. Błąd: {1}", towId, ex.Message), ex);
            }
            finally
            {
                // Cleanup runs only if the lazy factory ran. Errors from Zamknij, including a
                // factory exception that Lazy rethrows on a later read of Value, are swallowed so
                // the release call still runs.
                if (modified)
                {
                    if (towar != null)
                    {
                        try
                        {
                            towar.Value.Zamknij();
                        }
                        catch
                        {

                        }
                        ReleaseComObject(towar);
                    }
                }
            }

        }
    }
}
