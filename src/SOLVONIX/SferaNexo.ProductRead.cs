/*
 * Builds broker product records for a set of assortment ids read from the nexo database. Ids are
 * queried in pages, with either a per-user permission filter or none, and each resulting row
 * becomes one product whose sections are filled only when the matching ZakresSynchronizacji flag
 * or setting is on. Many sections run further per-product queries for prices, stock, categories,
 * attributes and manufacturer, and the Asortyment business object is loaded lazily, only when unit
 * conversion, images or attachments need it. Control characters and, optionally, HTML entities are
 * cleaned at the end, and a runtime extension hook may replace the product before it is added to
 * the list.
 */
using Broker.BrokerTypes;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.ModelDanych;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Xml.Linq;
using static SOLVONIX.Sfera;

namespace SOLVONIX
{
    public partial class SferaNexo : Sfera
    {
        #region Products
        /// <summary>
        /// Returns one product per distinct id found, in query order. magId is used as the
        /// warehouse list only when per-store stock levels are not configured. An empty id sequence
        /// returns an empty list without touching the database.
        /// </summary>
        public override List<Broker.BrokerTypes.Product> PobierzTowary(IEnumerable<long> _twIds, int[] magId, ZakresSynchronizacji zakres)
        {
            // Picks which SQL filter is appended: the one tied to UzytkownikId, or the one that
            // skips permission checks. The same flag is passed to every stock calculation below.
            bool wylaczenieSprawdzaniaUprawnien = Settings.GetBool(SettingsNames.bazyDanych.WylaczenieSprawdzaniaUprawnien);
            // The prefix is embedded as a SQL literal below, with apostrophes doubled so a name
            // containing one stays a single string.
            var prefix = Settings.GetPrefixValue(SettingsNames.ceny.PrefixNazwyCenaDetaliczna);
            List<Broker.BrokerTypes.Product> products = new List<Broker.BrokerTypes.Product>();

            // Collects rows from every page before any product is built, so conversion runs over
            // the whole result set at once.
            List<System.Collections.Specialized.OrderedDictionary> results = new List<System.Collections.Specialized.OrderedDictionary>();
            // Read once per call. A partner discount is applied to base and promo prices only when
            // this is set.
            bool usunVat = Settings.GetBool(SettingsNames.ceny.UsunVatZeWszystkichCen);

            // Stops before any query runs when no ids were given.
            if (!_twIds.Any())
                return products;

            // Caps each IN list at 500 ids. For example, page 2 skips the first 1000 ids and takes
            // up to the next 500.
            int page_size = 500;
            int pages = Helper.GetPagesCount(_twIds.Count(), page_size);
            // Keeps only the last page's query text; it is used just in the not-found message
            // below.
            string sql = string.Empty;
            for (int pageNo = 0; pageNo < pages; pageNo++)
            {
                var twIds = _twIds.Skip(pageNo * page_size).Take(page_size);
                // Joins the base product query, the permission filter, the retail price prefix and
                // the primary reference with index 0, then restricts it to this page's ids,
                // ordered by id.
                var sql_part = $"{Environment.NewLine}" +
                        SqlNexoBh.PobierzSqlTowarNexo +
                        $"{Environment.NewLine}" +
                        $"{(!wylaczenieSprawdzaniaUprawnien ? SqlNexoBh.PobierzSqlFiltrDomyslny(UzytkownikId) : SqlNexoBh.PobierzSqlFiltrWylaczenieSprawdzaniaUprawnien())}" +
                        $"{Environment.NewLine}" +
                        $"    AND aso_Prefix = '{prefix?.Replace("'", "''")}'" +
                        $"{Environment.NewLine}" +
                        $"    AND asr_Nazwa = 'Podstawowa referencja'" +
                        $"{Environment.NewLine}" +
                        $"    AND asr_NumerIndeksu = 0 " +
                        $" AND ase_AsId IN ({string.Join(",", twIds)})" +
                        $" ORDER BY ase.ase_AsId, asr_Nazwa DESC";
                sql = sql_part;
                // Each page's rows are appended in page order.
                var result = sqlSrv.Query(sql_part);
                results.AddRange(result);

            }
            // Compares the number of rows with the number of ids requested. Only a single-id
            // request throws. With several ids the missing ones are dropped silently and the rest
            // are still returned.
            if(results.Count < _twIds.Count())
            {
                if (_twIds.Count() == 1)
                    throw new Exception($"Towar o Id = {_twIds.First()} nie został odnaleziony w bazie danych. Sprawdź czy użytkownik logowania ma uprawnienia do towaru. Zapytanie: {sql}");
            }
            // Records ids already turned into products. A later row with the same id is skipped,
            // so the first row for each id wins.
            List<long> ulistedIds = new List<long>();
            foreach (var item in results)
            {
                long asId = Convert.ToInt64(item[SqlNexoBh.PobierzKolumne.asortymenty_asId]);
                // Built before the duplicate check, but the business object query runs only on the
                // first .Value access, in the unit conversion, image and attachment sections.
                Lazy<Asortyment> asortyment = new Lazy<Asortyment>(() => iAsortymenty.Dane.Pierwszy(a => a.Id == asId));

                if (ulistedIds.Contains(asId))
                {
                    continue;
                }
                else
                {
                    ulistedIds.Add(asId);
                }

                // The symbol column name comes from a setting, so the index column can be switched
                // by configuration. A null barcode becomes an empty string here.
                Broker.BrokerTypes.Product product = new Broker.BrokerTypes.Product()
                {
                    symbol = item[Settings.GetPrefixValue(SettingsNames.tt.Indeks)].ToString(),
                    name = item[SqlNexoBh.PobierzKolumne.asortymenty_asNazwa].ToString(),
                    id = asId,
                    local_id = asId,
                    is_pack = item[SqlNexoBh.PobierzKolumne.asortymenty_PosiadaOpakowaniaZbiorcze].ToString() == SqlNexoBh.PosiadaOpakowaniaZbiorcze.Posiada,
                    ean = Helper.Coalesce(item[SqlNexoBh.PobierzKolumne.GlobalXl_KodyKreskowe_KodKreskowy], string.Empty).ToString()
                };

                // The fields are filled first and then cleared when their scope flag is absent, so
                // null means "not synchronized".
                if (!zakres.HasFlag(ZakresSynchronizacji.Kody_Kreskowe))  // bez kodów kreskowych
                    product.ean = null;

                if (!zakres.HasFlag(ZakresSynchronizacji.Nazwy))  // bez nazw produktu
                    product.name = null;

                // Skipped when features are read from descriptions, because that mode reads the
                // product comment later in the attribute section.
                if (zrodloCech != ZrodloCech.ZOpisow)
                {
                    if (!Helper.IsNull(item[SqlNexoBh.PobierzKolumne.asortymenty_KomentarzHandlowy]) && !string.IsNullOrWhiteSpace(item[SqlNexoBh.PobierzKolumne.asortymenty_KomentarzHandlowy].ToString()))
                    {
                        // This runs after the Nazwy check, so a name taken from the comment is set
                        // even when names are outside the scope.
                        bool nazwyZKomentarza = Settings.GetBool(SettingsNames.towary.FormatowanieNazwyTowaru);
                        // jeżeli nazwy mają zostać pobrane z komentarza to trzeba podmienić nazwę tutaj, żeby została zapisana jako podstawowa
                        if (nazwyZKomentarza)
                        {
                            // Replaces the configured space and new-line placeholders with a real
                            // space and Environment.NewLine, then trims the result.
                            product.name = item[SqlNexoBh.PobierzKolumne.asortymenty_KomentarzHandlowy].ToString().Replace(SettingsNames.towary.ZnakSpacjiFormatowaniaNazw_Nexo, " ").Replace(SettingsNames.towary.ZnakNowaLiniaFormatowaniaNazw_Nexo, Environment.NewLine).Trim();
                        }
                        else if (Settings.GetBool(SettingsNames.towary.KrotkiOpis) && zakres.HasFlag(ZakresSynchronizacji.Krotkie_Opisy))
                        {
                            // Reached only when names do not come from the comment, the short
                            // description setting is on and short descriptions are in scope.
                            product.short_description = item[SqlNexoBh.PobierzKolumne.asortymenty_KomentarzHandlowy].ToString();
                            
                        }
                    }
                }
                
                if (zakres.HasFlag(ZakresSynchronizacji.Ceny))
                {
                    // A factor of 1 leaves prices unchanged. The same factor scales the base,
                    // mapped, promo and individual prices.
                    decimal cenaNaPodstJednMiary = 1;

                    // Example: a net price of 10 per base unit that converts to 120 per sales unit
                    // gives a factor of 12, so a stored net of 10 is sent as 120.
                    if (Settings.GetBool(SettingsNames.ceny.IloscJednSprzPomnozycPrzezPrzelicznikCeny_Nexo))
                    {
                        var jmPodst = asortyment.Value.PodstawowaJednostkaMiaryAsortymentu;
                        var jmSprz = asortyment.Value.JednostkaSprzedazy;

                        decimal cenaNetto = SqlSrv.Coalesce<decimal>(item[SqlNexoBh.PobierzKolumne.asortymenty_CenaNettoPodstawowa], 0);
                        decimal cenaNettoJmSprz = jmPodst.PrzeliczCeneWJednostceMiary(cenaNetto, jmSprz);
                        // A zero base price keeps the factor at 1 and avoids dividing by zero.
                        if (cenaNetto != 0)
                        {
                            cenaNaPodstJednMiary = cenaNettoJmSprz / cenaNetto;
                        }
                    }

                    // Prices are multiplied by the unit factor before rounding to 4 decimal
                    // places. A null price column counts as 0.
                    product.Price = new Broker.BrokerTypes.Price()
                    {
                        vat_rate = Convert.ToDecimal(item[SqlNexoBh.PobierzKolumne.asortymenty_StawkaVAT]),
                        price_net = Math.Round(SqlSrv.Coalesce<decimal>(item[SqlNexoBh.PobierzKolumne.asortymenty_CenaNettoPodstawowa], 0) * cenaNaPodstJednMiary, 4),
                        price_gross = Math.Round(SqlSrv.Coalesce<decimal>(item[SqlNexoBh.PobierzKolumne.asortymenty_CenaBruttoPodstawowa], 0) * cenaNaPodstJednMiary, 4),
                    };

                    // The discount is used as a fraction: 0.1 turns a net of 50.00 into 45.00.
                    // Both net and gross are reduced by the same share.
                    decimal rabat = SqlSrv.Coalesce<decimal>(item[SqlNexoBh.PobierzKolumne.partnerzy_RabatDomyslny], 0);
                    if (usunVat && rabat != 0)
                    {
                        product.Price.price_net = product.Price.price_net - (product.Price.price_net * rabat);
                        product.Price.price_gross = product.Price.price_gross - (product.Price.price_gross * rabat);
                    }

                    // Mapped prices need both the switch and at least one configured pair.
                    // Otherwise PriceMapping stays unset.
                    if (Settings.GetBool(SettingsNames.ceny.Mapowanie))
                    {
                        IdNamePairMapping mapowanie = Settings.GetObject<IdNamePairMapping>(SettingsNames.ceny.Mapowanie_Items);
                        if (mapowanie?.Items?.Any() == true) // cenniki są ustalone przez użytkownika
                        {
                            // The dictionary is read as net in Item1 and gross in Item2, already
                            // scaled by the unit factor that is passed in.
                            Dictionary<string, Tuple<decimal, decimal>> dict = GetUnitPrices(asId, cenaNaPodstJednMiary);
                            if (dict != null)
                            {
                                product.PriceMapping = new Dictionary<string, Price>();
                                foreach (var cennik in mapowanie.Items)
                                {
                                    // Looks up the source price list id from value.id and stores
                                    // the result under key.id. Pairs without a price for this
                                    // product are skipped.
                                    if (dict.ContainsKey(cennik.value.id))
                                    {
                                        decimal net = Math.Round(dict[cennik.value.id].Item1, 4);
                                        decimal gross = Math.Round(dict[cennik.value.id].Item2, 4);

                                        if (Settings.GetBool(SettingsNames.ceny.ObliczNettoZBrutto))
                                        {
                                            // Example: a gross of 123 at 23% VAT gives 123 / 1.23
                                            // = 100, rounded to 6 places. This uses the base VAT
                                            // rate for every mapped list.
                                            net = Math.Round(gross / ((100 + product.Price.vat_rate) / 100), 6);
                                        }

                                        product.PriceMapping[cennik.key.id] = new Price()
                                        {
                                            price_net = net,
                                            price_gross = gross,
                                            vat_rate = product.Price.vat_rate
                                        };
                                    }
                                }
                            }
                        }
                    }

                    // Runs only when a promo price list is configured. It needs product.Price,
                    // which is always set just above on this path.
                    if (IdCennikaPromocyjnego != null)
                    {
                        Price price = new Price();
                        price.vat_rate = product.Price.vat_rate;
                        SqlSrv sqlSrv = this.sqlSrv;
                        // Takes the first price row of the promo list for this assortment.
                        System.Collections.Specialized.OrderedDictionary row = sqlSrv.GetRow($"select TOP 1 bc_WartDomyslna as price_net, bc_WartDomyslnaBrutto as price_gross from CentC_CentraleCenowe where bc_ObiektPadreDomyslnyId={asId} and bc_CnId = {IdCennikaPromocyjnego}");
                        if (row != null)
                        {
                            price.price_net = Math.Round(Convert.ToDecimal(row[SqlNexoBh.PobierzKolumne.CentC_CentraleCenowe_bc_WartDomyslna]) * cenaNaPodstJednMiary, 4);
                            price.price_gross = Math.Round(Convert.ToDecimal(row[SqlNexoBh.PobierzKolumne.CentC_CentraleCenowe_bc_WartDomyslnaBrutto]) * cenaNaPodstJednMiary, 4);

                            // Re-reads the same row's discount, so the promo price gets the same
                            // fractional reduction as the base price.
                            rabat = SqlSrv.Coalesce<decimal>(item[SqlNexoBh.PobierzKolumne.partnerzy_RabatDomyslny], 0);
                            if (usunVat && rabat != 0)
                            {
                                price.price_net = price.price_net - (price.price_net * rabat);
                                price.price_gross = price.price_gross - (price.price_gross * rabat);
                            }

                            if (Settings.GetBool(SettingsNames.ceny.ObliczNettoZBrutto))
                            {
                                price.price_net = Math.Round(price.price_gross / ((100 + price.vat_rate) / 100), 6);
                            }
                        }
                        else
                        {
                            // A missing promo row yields a zero price. It is never set as the
                            // promo price.
                            price.price_net = 0;
                            price.price_gross = 0;
                        }

                        // The promo price is kept only when it is strictly below the base net.
                        // This compares against the base net before the net-from-gross
                        // recalculation further down.
                        if (row != null && price.price_net < product.Price.price_net)
                        {
                            product.PromoPrice = price;
                        }
                    }
                    // Either setting makes the per-customer prices go out as an individual_prices
                    // XML element.
                    if (Settings.GetBool(SettingsNames.FormaPlatnosci.PrzekazywanieCenNaZamowieniu) || Settings.GetBool(SettingsNames.FormaPlatnosci.PobieraniePojedynczejCeny))
                    {
                        XElement xElement = new XElement("individual_prices");
                        // A missing base price falls back to a VAT rate of 0.
                        var prices = BuildIndividualPrices(asId, cenaNaPodstJednMiary, product.Price?.vat_rate ?? 0);
                        foreach (var price in prices)
                        {
                            xElement.Add(price.ToXElement());
                        }

                        product.ExtendedProperties.Add(xElement);
                    }
                }

                // This is skipped when prices were outside the scope, since product.Price
                // is not set on that path.
                if (product.Price != null && Settings.GetBool(SettingsNames.ceny.ObliczNettoZBrutto))
                {
                    // Runs after mapped and promo prices are built, so it changes only the base
                    // price. Example: gross 246 at 23% gives a net of 200.
                    product.Price.price_net = Math.Round(product.Price.price_gross / ((100 + product.Price.vat_rate) / 100), 6);
                }

                if (zakres.HasFlag(ZakresSynchronizacji.Opisy))
                {
                    // Any failure reading or cleaning the HTML leaves the description empty
                    // instead of stopping the whole batch.
                    string description = string.Empty;
                    try
                    {
                        description = Sfera.WyczyscHtml(item[SqlNexoBh.PobierzKolumne.asortymenty_Opis].ToString());
                    }
                    catch
                    {
                        // ignored
                    }

                    product.description = description;
                }

                if (zakres.HasFlag(ZakresSynchronizacji.StanyMagazynowe))
                {
                    decimal stan;

                    // A null unit column becomes an empty string.
                    product.unit = Helper.Coalesce(item[SqlNexoBh.PobierzKolumne.asortymenty_PodstawowaJednostkaMiary], string.Empty).ToString();

                    // Per-store mode: each mapped store gets its own quantity, and the total is
                    // calculated separately.
                    if (Settings.GetBool(SettingsNames.ilosc.Poziomy) && stockMapping?.Items != null)
                    {
                        product.ProductStock = new List<ProductStock>();
                        product.quantity = 0;

                        foreach (var stockMappingItem in stockMapping.Items)
                        {
                            // Duplicate warehouse ids inside one mapping item are removed before
                            // the quantity is calculated. Rounding is applied per store.
                            stan = CalculateAvailableQuantity(asId, stockMappingItem.stocks.Select(x => Convert.ToInt32(x.id)).Distinct().ToArray(), wylaczenieSprawdzaniaUprawnien);
                            if(trybZaokraglaniaIlosci != TrybZaokraglania.Brak)
                                stan = Zaokraglij(stan, trybZaokraglaniaIlosci);

                            product.ProductStock.Add(new ProductStock()
                            {
                                quantity = stan,
                                store_id = Convert.ToInt32(stockMappingItem.store.id)
                            });
                        }
                        // The total is a fresh calculation over all mapped warehouses together,
                        // without rounding, not a sum of the rounded per-store values.
                        product.quantity = CalculateAvailableQuantity(asId, stockMapping.Items.SelectMany(x => x.stocks).Select(x => Convert.ToInt32(x.id)).Distinct().ToArray(), wylaczenieSprawdzaniaUprawnien);
                    }
                    else
                    {
                        // Default mode: one quantity over the warehouses passed in as magId.
                        stan = CalculateAvailableQuantity(asId, magId, wylaczenieSprawdzaniaUprawnien);
                        if (trybZaokraglaniaIlosci != TrybZaokraglania.Brak)
                            stan = Zaokraglij(stan, trybZaokraglaniaIlosci);

                        product.quantity = stan;
                    }

                    // When on, this replaces any quantity set above with the sum of the rounded
                    // per-warehouse quantities.
                    if (Settings.GetBool(SettingsNames.ilosc.WWW))
                    {
                        // The warehouse list is kept across products and calls. It is loaded, and
                        // filtered, only while it is still null.
                        if (idNamePairs == null)
                        {
                            idNamePairs = PobierzMagazyny();
                            if (Settings.GetBool(SettingsNames.ilosc.Poziomy) && stockMapping?.Items != null && Settings.GetBool(SettingsNames.ilosc.FiltrowanieDostepnosciStanowMagazynowych))
                            {
                                var stocks_selected_filter = stockMapping.Items.SelectMany(x => x.stocks).Distinct();
                                // Keeps the warehouses whose id, as text, matches a mapped stock
                                // id.
                                idNamePairs = new List<IdNamePair>(idNamePairs.Where(x => stocks_selected_filter.Any(y => y.id == x.id.ToString())));
                            }
                        }

                        product.ProductAviability = new List<IdNamePair>();
                        product.quantity = 0;

                        foreach (var m in idNamePairs)
                        {
                            stan = CalculateAvailableQuantity(asId, new[] { Convert.ToInt32(m.id) }, wylaczenieSprawdzaniaUprawnien);
                            if (trybZaokraglaniaIlosci != TrybZaokraglania.Brak)
                                stan = Zaokraglij(stan, trybZaokraglaniaIlosci);

                            // id carries the warehouse name and name carries the quantity as text.
                            product.ProductAviability.Add(new IdNamePair()
                            {
                                id = m.name,
                                name = stan.ToString()
                            });

                            product.quantity += stan;
                        }
                    }
                    if (Settings.GetBool(SettingsNames.towary.PobieraniePoleXMLDostawy))
                    {
                        // The XML element is added only when there are deliveries. The JSON
                        // property is set on every pass, even when supplies is null or empty.
                        Supplies supplies = PobierzDostawy(asId);
                        if (supplies != null && supplies.supplies != null && supplies.supplies.Any())
                        {
                            product.ExtendedProperties.Add(supplies.ToXElement("delivery_information"));
                        }
                        product.SetExtendedProperties_Json("delivery_information", supplies);
                    }
                    if (Settings.GetBool(SettingsNames.towary.AvailableDescription))
                    {
                        StockQuantity availableDescription = GetStockQuantity(asId);
                        product.ExtendedProperties.Add(availableDescription.ToXElement("available_description"));
                    }

                    // Reads product.quantity as left by the stock branches above. The later status
                    // section handles other modes only, so it does not overwrite this value.
                    if (znacznikAktywnosciTowaru == ZnacznikAktywnosciTowaru.StanMagazynowy && zakres.HasFlag(ZakresSynchronizacji.Statusy))
                    {
                        product.enabled = product.quantity > 0;
                    }

                    // The setting names a field. It is looked up first among custom field values,
                    // then among extended field pairs, and the first non-empty value is stored as
                    // JSON.
                    string warunekPustejIlosci = Settings.GetString(SettingsNames.ilosc.WarunekPustejIlosci);
                    if (!string.IsNullOrEmpty(warunekPustejIlosci))
                    {
                        var sklepInternetowe = LoadCustomFieldValues(asId);
                        var stanWMagazynach = ReadCustomFieldPairs(asId);

                        var stanProp = sklepInternetowe.Where(x => x.id == warunekPustejIlosci).FirstOrDefault()?.name;
                        if (string.IsNullOrEmpty(stanProp))
                        {
                            stanProp = stanWMagazynach.Where(x => x.id == warunekPustejIlosci).FirstOrDefault()?.name;
                        }
                        if(!string.IsNullOrEmpty(stanProp))
                        {
                            product.SetExtendedProperties_Json(SettingsNames.ilosc.StanProp_Json, stanProp);
                        }
                    }
                }

                if (zakres.HasFlag(ZakresSynchronizacji.Wagi))
                {
                    // Converted without a null fallback, unlike the price columns.
                    product.weight = Convert.ToDecimal(item[SqlNexoBh.PobierzKolumne.asortymenty_Waga]);
                }

                // Each mode reads a different flag column. Any other mode leaves enabled
                // unchanged.
                if (zakres.HasFlag(ZakresSynchronizacji.Statusy))
                {
                    if (znacznikAktywnosciTowaru == ZnacznikAktywnosciTowaru.WWW)
                    {
                        product.enabled = Convert.ToBoolean(item[SqlNexoBh.PobierzKolumne.asortymenty_WWW]);
                    }
                    else if (znacznikAktywnosciTowaru == ZnacznikAktywnosciTowaru.SerwisAukcyjny)
                    {
                        product.enabled = Convert.ToBoolean(item[SqlNexoBh.PobierzKolumne.asortymenty_SerwisAukcyjny]);
                    }
                    else if (znacznikAktywnosciTowaru == ZnacznikAktywnosciTowaru.Mobilny)
                    {
                        product.enabled = Convert.ToBoolean(item[SqlNexoBh.PobierzKolumne.asortymenty_Mobile]);
                    }
                }

                if (zakres.HasFlag(ZakresSynchronizacji.Zdjecia) || zakres.HasFlag(ZakresSynchronizacji.Zdjecia_Zaktualizowane))
                {
                    // Null means images are not sent. An empty list means they were checked and
                    // none were found.
                    product.images = null;
                    bool pobierzZdjecia = true;

                    // In updated-only mode, images are loaded only when the tracker row has the
                    // change bit set.
                    if (!zakres.HasFlag(ZakresSynchronizacji.Zdjecia) && zakres.HasFlag(ZakresSynchronizacji.Zdjecia_Zaktualizowane))
                    {
                        int flagaZmiany = 256;
                        // Masks the tracker value with the flag. A result equal to the flag means
                        // the bit is set for this assortment.
                        pobierzZdjecia = sqlSrv.GetValue<int>($"select top 1 mfd_DokMedId & {flagaZmiany} from CdnXL_MediaFolders where mfd_HashKey = '{Sfera.ChangesTrackerSuffix}' and mfd_Id = {asId}") == flagaZmiany;
                    }

                    if (pobierzZdjecia)
                    {
                        product.images = new List<byte[]>();

                        if (asortyment.Value.MediaDokumenty != null)
                        {
                            // Header images come first, then the rest by their stored order.
                            // Entries without content are skipped.
                            foreach (MediaDokumentElement_Asortyment media in asortyment.Value.MediaDokumenty.OrderByDescending(x => x.CzyNaglowek).ThenBy(x => x.Kolejnosc))
                            {
                                if (media.MediaDokument != null && media.MediaDokument.DokumentZawartosc != null)
                                {
                                    product.images.Add(media.MediaDokument.DokumentZawartosc.Dane);
                                }
                            }
                        }
                    }
                }

                if (zakres.HasFlag(ZakresSynchronizacji.Kategorie))
                {
                    product.categories = new List<int>();

                    var sqlCategories = string.Empty;
                    // Any other category source leaves the query empty apart from the filter
                    // appended next.
                    if (zrodloKategorii == ZrodloKategorii.Grupy)
                    {
                        sqlCategories = string.Format(SqlNexoBh.PobierzGrupy, asId);
                    }
                    else if (zrodloKategorii == ZrodloKategorii.Cechy)
                    {
                        sqlCategories = string.Format(SqlNexoBh.PobierzCechyJakoKategorie, asId);
                    }

                    // With a distinguisher configured, only features under that distinguisher
                    // count as categories. Otherwise a fixed filter is appended.
                    if (Sfera.wyroznikMapowaniaKategorii.HasValue)
                    {
                        sqlCategories += $" AND cwt_WrD_ID = {Sfera.wyroznikMapowaniaKategorii}";
                    }
                    else
                    {
                        sqlCategories += SqlNexoBh.KategorieJakoCechyBezWyroznikaMapowaniaKategorii;
                    }

                    //pobieramy grupy dla towaru
                    results = sqlSrv.Query(sqlCategories);
                    foreach (var kategoria in results)
                    {
                        // The first column is read as an integer category id.
                        product.categories.Add(Convert.ToInt32(kategoria[0]));
                    }
                }

                // && binds tighter than ||, so variants with the models-as-variants setting enter
                // here regardless of the attribute scope. is_variant is assigned later in this
                // method, so the model symbol is checked directly here.
                if (zakres.HasFlag(ZakresSynchronizacji.Atrybuty) && Settings.GetBool(SettingsNames.atrybuty.ToroweWlasnosciWartosci) || ((!string.IsNullOrWhiteSpace(Helper.Coalesce(item[SqlNexoBh.PobierzKolumne.asortymenty_asSymbol], string.Empty).ToString())) && Settings.GetBool(SettingsNames.towary.ModeleJakoWariantyTowaru)))
                {
                    // Each attribute source below appends to this list, and several custom-field
                    // flags can be combined.
                    product.attributes = new List<IdNamePair>();

                    //pobierajac cechy jako wlasciwosci wartosci
                    if (zrodloCech == ZrodloCech.ZComarchXL && !string.IsNullOrWhiteSpace(Settings.GetString(SettingsNames.atrybuty.SeparatorListyWartosci)))
                    {
                        string sqlPropsValues = string.Format(SqlNexoBh.PobierzCechy, asId);
                        var opis = sqlSrv.Query(sqlPropsValues);

                        foreach (var o in opis)
                        {
                            // Splits into at most 10 pieces. The first is the name and the rest
                            // are rejoined with the separator, so "Color|red|blue" with "|"
                            // becomes name Color and values "red|blue".
                            string[] split = o[0].ToString().Split(new string[] { Settings.GetString(SettingsNames.atrybuty.SeparatorListyWartosci) }, 10, StringSplitOptions.None);

                            string name = split.Length > 0 ? split[0] : string.Empty;
                            string values = split.Length > 1 ? string.Join(Settings.GetString(SettingsNames.atrybuty.SeparatorListyWartosci), split.Skip(1)) : string.Empty;

                            // Pairs with an empty name or empty values are dropped.
                            if (!string.IsNullOrWhiteSpace(name) && !string.IsNullOrWhiteSpace(values))
                            {
                                product.attributes.Add(new IdNamePair(name, values));
                            }
                        }
                    }

                    if (zrodloCech == ZrodloCech.ZUwag && !string.IsNullOrWhiteSpace(Settings.GetString(SettingsNames.atrybuty.SeparatorListyWartosci)))
                    {
                        string sqlComments = string.Format(SqlNexoBh.PobierzKomentarz, asId);
                        var comments = sqlSrv.GetValue(sqlComments);
                        // Splits the comment on line feeds and drops empty lines, then parses each
                        // remaining line into attributes.
                        var commentLines = comments.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                        PobierzAtrybutyZLinii(product, commentLines);
                    }

                    if (zrodloCech == ZrodloCech.ZOpisow && !string.IsNullOrWhiteSpace(Settings.GetString(SettingsNames.atrybuty.SeparatorListyWartosci)))
                    {
                        string sqlComments = string.Format(SqlNexoBh.PobierzKomentarzTowaru, asId);
                        var comments = sqlSrv.GetValue(sqlComments);
                        // Same line parsing as above, but on the product's own comment.
                        var commentLines = comments.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                        PobierzAtrybutyZLinii(product, commentLines);
                    }

                    // This source is rejected with an exception, which ends the whole batch.
                    if (zrodloCech == ZrodloCech.ZWartosci)
                    {
                        throw new NotImplementedException(SettingsNames.atrybuty.BlednaOpcj_WartosciWartosci);
                    }

                    // HasFlag is used here, so custom-field sources add to whatever the
                    // exact-match sources above produced.
                    if (zrodloCech.HasFlag(ZrodloCech.ZPolWlasnych))
                    {
                        product.attributes.AddRange(LoadCustomFieldValues(asId));
                    }

                    if (zrodloCech.HasFlag(ZrodloCech.ZRozszerzonychPolWlasnych))
                    {
                        product.attributes.AddRange(ReadCustomFieldPairs(asId));
                    }

                    // Groups rows by feature name and joins each name's values with commas, in the
                    // name and value order given by the query.
                    if (zrodloCech == ZrodloCech.ZWlasciwosciModelu)
                    {
                        string zap = SqlNexoBh.PobierzCechyTowaruJakoWlasciwosciModelu;
                        zap += $"      ase_AsId = {asId}";
                        zap += $" ORDER BY cd_ceo_Nazwa, cd_ceo_Wartosc";

                        var results_list = sqlSrv.Query(zap);
                        var query = results_list.Select(x => x[SqlNexoBh.PobierzKolumne.CechyDefinicje_cd_ceo_Nazwa].ToString()).Distinct();
                        foreach (var key in query)
                        {
                            var wartosci = results_list.Where(x => x[SqlNexoBh.PobierzKolumne.CechyDefinicje_cd_ceo_Nazwa].ToString() == key).Select(x => x[SqlNexoBh.PobierzKolumne.CechyDefinicje_cd_ceo_Wartosc].ToString());
                            product.attributes.Add(new IdNamePair(key, string.Join(",", wartosci)));
                        }
                    }
                    // Set after all attribute sources are merged, then the excluded attributes are
                    // removed from the combined list.
                    product.attribute_set = LoadCodeById(asId);

                    UsunPominieteAtrybuty(product);
                }

                if (zakres.HasFlag(ZakresSynchronizacji.Producenci))
                {
                    product.manufacturer = string.Empty;
                    product.manufacturer_code = string.Empty;

                    // Defaults to the partner source when the setting is missing.
                    ConfigEnums.ZrodloProducent zrodloProducent = Settings.GetEnum<ConfigEnums.ZrodloProducent>(SettingsNames.atrybuty.ZrodloWartosciProducenta, ConfigEnums.ZrodloProducent.Podmiot, false);

                    if (zrodloProducent == ConfigEnums.ZrodloProducent.Atrybut)
                    {
                        string sqlAttributes = string.Format(SqlNexoBh.PobierzProducentaJakoAtrybut, asId, 0);
                        product.manufacturer = sqlSrv.GetValue(sqlAttributes);
                    }
                    else
                    {
                        // The partner source uses the manufacturer role. Every other non-attribute
                        // source uses the supplier role.
                        RolaPodmiotu rolaPodmiotu = (zrodloProducent == ConfigEnums.ZrodloProducent.Podmiot) ? RolaPodmiotu.Producent : RolaPodmiotu.Dostawca;
                        string sqlPodmiot = string.Format(SqlNexoBh.PobierzZwizanegoPodmiotu, product.id, (int)rolaPodmiotu);
                        var list = sqlSrv.GetRow(sqlPodmiot);
                        if (list != null)
                        {
                            // A null column gives null, replacing the empty strings set above. No
                            // row leaves the empty strings in place.
                            product.manufacturer = SqlSrv.Coalesce<string>(list[SqlNexoBh.PobierzKolumne.GlobalTablePodmiot_glt_NazwaPelna], null);
                            product.manufacturer_code = SqlSrv.Coalesce<string>(list[SqlNexoBh.PobierzKolumne.GlobalTablePodmiot_glt_Foreign], null);
                        }
                    }
                }

                if (Settings.GetBool(SettingsNames.towary.Pobieranie_Zalacznikow) && zakres.HasFlag(ZakresSynchronizacji.Zalaczniki))
                {
                    // Forces the lazy business object to load.
                    var attachments = BuildAttachments(iAsortymenty, asortyment.Value, asId);
                    product.ExtendedProperties.Add(attachments.ToXElement("files"));
                }

                if (Settings.GetBool(SettingsNames.towary.ModeleJakoWariantyTowaru))
                {
                    // Set after the attribute section, which is why that section checks the symbol
                    // column directly.
                    product.model = Helper.Coalesce(item[SqlNexoBh.PobierzKolumne.asortymenty_asSymbol], string.Empty).ToString();
                    product.is_variant = !string.IsNullOrWhiteSpace(product.model);
                }

                if (Settings.GetBool(SettingsNames.atrybuty.PrzepiszPolaWlasneToWariantu))
                {
                    Sfera.ZamienAtrybutZWartoscia(product);
                }

                // Cleaning runs after all fields are filled, so text from every source, including
                // XML properties added above, goes through it.
                Helper.RemoveControlCharactersFromObject(product);

                if (Settings.GetBool(SettingsNames.towary.WyczyscHtmlEncode))
                    product.ReplaceHtmlEntities();

                // The hook receives the raw row, the scope as a number, the product and the SQL
                // connection. Its return value replaces the product.
                if (RtExtensions.MethodExists(SettingsNames.me.PoPobraniuTowarowLubInne))
                {
                    dynamic ex = new ExpandoObject();
                    ex.RtDataRow = item;
                    ex.zakresSynchronizacji = (long)(int)zakres;
                    ex.product = product;
                    ex.sqlSrv = sqlSrv;
                    product = RtExtensions.Invoke<Broker.BrokerTypes.Product>($"{SettingsNames.me.PoPobraniuTowarowLubInne}", ex, product);
                }

                // Only ids seen for the first time reach this point, so the list holds no
                // duplicate ids.
                products.Add(product);
            }
            return products;
        }
        #endregion
    }
}
