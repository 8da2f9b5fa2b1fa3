/*
 * Updates an existing assortment item, and optionally its entry in one price list, from an
 * incoming Product. The item's id is looked up by symbol, and only non-null Product fields are
 * copied onto the loaded item, so null fields keep their stored values. Settings and the
 * zrodloCech and zrodloKategorii fields decide where descriptions, attributes, barcodes and the
 * manufacturer are written. Attribute values, custom fields and the attribute-set code are written
 * only after the item saves, since they are keyed by its Id. The price entry is then saved as a
 * separate object, and extra price mappings are applied last.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using Broker.BrokerTypes;

namespace SOLVONIX
{
    public partial class SferaNexo : Sfera
    {
        /// <summary>
        /// Returns the id found for product.symbol and throws if the item or price entry fails to
        /// save or the configured price list does not exist.
        /// </summary>
        public override int AktualizujTowar(Product product)
        {
            // The id resolved here is reused for the item lookup, the price-entry lookup and the
            // return value.
            var result = new
            {
                Id = PobierzIdTowaru(product.symbol),
            };

            if (Settings.GetBool(ConfigNames.Arbaspec))
            {
                ZamienAtrybutZWartoscia(product);
            }

            var asortyment = iAsortymenty.Dane.Wszystkie().Where(x => x.Id == result.Id).FirstOrDefault();

            using (var product_asortyment = iAsortymenty.Znajdz(asortyment))
            {
                if (product.name != null)
                {
                    product_asortyment.Dane.Nazwa = product.name;
                    // With FillDescrFromName on, Opis is taken from the name, cut to 4000
                    // characters, and the short_description branch below is skipped so that Opis
                    // keeps the name.
                    if (Settings.GetBool(ConfigNames.FillDescrFromName))
                    {
                        product_asortyment.Dane.Opis = product.name.Truncate(4000);
                    }
                }
                if (product.description != null)
                {
                    product_asortyment.Dane.PelnaCharakterystyka = product.description;
                }
                // Both settings must agree: ToDescription on and FillDescrFromName off. Only then
                // does the short description become Opis.
                if (product.short_description != null && Settings.GetBool(ConfigNames.ToDescription) &&
                    !Settings.GetBool(ConfigNames.FillDescrFromName))
                {
                    product_asortyment.Dane.Opis = product.short_description.Truncate(4000);
                }

                // In any EAN mode other than add, a non-null ean replaces all barcodes of the base
                // unit. An empty string only clears them. For example, ean "" leaves the list
                // empty, while "5901234123457" leaves exactly that one code.
                if (Settings.GetPrefixValue(ConfigNames.EANMode) != ConfigNames.EanModeAdd && product.ean != null)
                {
                    product_asortyment.Dane.PodstawowaJednostkaMiaryAsortymentu.KodyKreskowe.Clear();
                    if (!string.IsNullOrEmpty(product.ean))
                    {
                        var kod = new InsERT.Moria.ModelDanych.KodKreskowy()
                        {
                            Kod = product.ean,
                        };
                        product_asortyment.Dane.PodstawowaJednostkaMiaryAsortymentu.KodyKreskowe.Add(kod);
                        // The barcode is also linked back to the base unit it was added to.
                        kod.JednostkaMiaryAsortymentuZKodemPodstawowym = product_asortyment.Dane.PodstawowaJednostkaMiaryAsortymentu;
                    }
                }
                if (product.Price != null)
                {
                    // The VAT rate is matched by its percentage. When no match is found both
                    // stored rates stay as they were, and otherwise purchase VAT is set to the
                    // same rate as sales VAT.
                    var vat = MapToVatRateModel(FindVatRateByPercent(product.Price.vat_rate, null));
                    if (vat != null)
                    {
                        product_asortyment.Dane.StawkaVatSprzedaz = vat;
                        product_asortyment.Dane.StawkaVatKupno = product_asortyment.Dane.StawkaVatSprzedaz;
                    }
                }
                if (product.url != null)
                {
                    product_asortyment.Dane.StronaWWW = product.url;
                }
                if (product.categories != null)
                {
                    AssignCategories(product, product_asortyment);
                }

                // Attribute names are joined with single spaces, so "red" and "XL" give "red XL".
                // In ZOpisow mode this overwrites any Opis set above.
                if (product.attributes != null && product.attributes.Any())
                {
                    if (zrodloCech == ZrodloCech.ZUwag)
                    {
                        var cechy = string.Join(" ", product.attributes.Select(a => a.name));
                        product_asortyment.Dane.Uwagi = cechy;
                    }
                    if (zrodloCech == ZrodloCech.ZOpisow)
                    {
                        var cechy = string.Join(" ", product.attributes.Select(a => a.name));
                        product_asortyment.Dane.Opis = cechy;
                    }
                }
                if (product.images != null)
                {
                    // Existing media are removed from the last index down, so each removal leaves
                    // the lower positions still to be visited unchanged. New images are then added
                    // to the gallery as product_0, product_1 and so on, in list order. If
                    // MediaDokumenty is null, the images are not touched.
                    if (product_asortyment.Dane.MediaDokumenty != null)
                    {
                        var i = product_asortyment.Dane.MediaDokumenty.Count;
                        while (i-- > 0)
                        {
                            product_asortyment.Dane.MediaDokumenty.Remove(product_asortyment.Dane.MediaDokumenty.ElementAt(i));
                        }
                        i = 0;
                        foreach (var s in product.images)
                        {
                            product_asortyment.PobierzGalerieZdjec().DodajZdjecie($"product_{i}", "jpg", s);
                            i++;
                        }
                    }
                }
                if (product.weight.HasValue)
                {
                    // A weight of zero or below stores no mass (null) rather than the value.
                    product_asortyment.Dane.PodstawowaJednostkaMiaryAsortymentu.Masa = product.weight > 0 ? product.weight : (decimal?)null;
                }
                if (product.manufacturer != null)
                {
                    // Podmiot is the default when the setting is absent.
                    var tryb = Settings.GetEnum(ConfigNames.ProducentZrodlo, ConfigEnums.ZrodloProducent.Podmiot);
                    if (tryb == ConfigEnums.ZrodloProducent.Atrybut)
                    {
                        // In Atrybut mode, the first comparison-site attribute of Typ 0 is removed
                        // and replaced by a new one that holds the manufacturer, cut to 255
                        // characters.
                        var iloscOpisu = product_asortyment.Dane.AtrybutyPorownywarekInternetowych.Where(a => a.Typ == 0);
                        var asortAtrybutPwELementu = iloscOpisu.FirstOrDefault();
                        if (asortAtrybutPwELementu != null)
                        {
                            product_asortyment.Dane.AtrybutyPorownywarekInternetowych.Remove(asortAtrybutPwELementu);
                        }
                        asortAtrybutPwELementu = lazyHandle.Value.PodajObiektTypu<InsERT.Moria.ModelDanych.AtrybutPorownywarekInternetowych>();
                        asortAtrybutPwELementu.Typ = 0;
                        asortAtrybutPwELementu.Wartosc = product.manufacturer.Truncate(255);
                        product_asortyment.Dane.AtrybutyPorownywarekInternetowych.Add(asortAtrybutPwELementu);
                    }
                    else
                    {
                        InsERT.Moria.Asortymenty.RolaPodmiotu asraw = default(InsERT.Moria.Asortymenty.RolaPodmiotu);
                        var asprow = MapujProducenta(product.manufacturer);
                        // Podmiot mode links the manufacturer with the Dostawca role, and any
                        // other mode uses Producent. ToArray takes a snapshot, so removing links
                        // does not change the collection being looped over. A failed removal is
                        // ignored and the loop moves on to the next link.
                        asraw = tryb == ConfigEnums.ZrodloProducent.Podmiot ? InsERT.Moria.Asortymenty.RolaPodmiotu.Dostawca : InsERT.Moria.Asortymenty.RolaPodmiotu.Producent;
                        var ascnr = product_asortyment.Dane.DaneAsortymentuDlaPodmiotow.Where(d => d.Rola == (byte)asraw).ToArray();
                        foreach (var pr in ascnr)
                        {
                            try
                            {
                                product_asortyment.Dostawcy.Usun(pr.Podmiot);
                            }
                            catch { }
                        }
                        // A new link is added only when MapujProducenta returns a subject.
                        // Otherwise the item is left with no link in that role.
                        if (asprow != null)
                        {
                            var dostawca = product_asortyment.Dostawcy.Dodaj(asprow);
                            dostawca.Rola = (byte)asraw;
                        }
                    }
                }
                // This is an optional extension hook. It receives the product and sqlSrv, and each
                // key/value pair it returns is written as a custom field before the save.
                if (RtExtensions.MethodExists("SferaExtensions.WPAsortiment.ImportExtensionBeforeSave"))
                {
                    dynamic containerAsort = new ExpandoObject();
                    containerAsort.Product = product;
                    containerAsort.SqlSrv = sqlSrv;
                    Dictionary<string, string> res = RtExtensions.Invoke<Dictionary<string, string>>("SferaExtensions.WPAsortiment.ImportExtensionBeforeSave", containerAsort, new Dictionary<string, string>());
                    if (res?.Any() == true)
                    {
                        foreach (var row in res)
                        {
                            SetItemCustomField(product_asortyment.Dane, row.Key, row.Value);
                        }
                    }
                }

                if (product_asortyment.Zapisz())
                {
                    // These steps use the saved item's Id, so they run only after Zapisz succeeds.
                    if (product.attributes != null)
                    {
                        // Attribute names are stored as attribute values only when categories do
                        // not come from Cechy, InsertCategory is on and attributes come from
                        // names.
                        if (zrodloKategorii != ZrodloKategorii.Cechy && Settings.GetBool(ConfigNames.InsertCategory))
                        {
                            if (zrodloCech == ZrodloCech.ZNazw)
                            {
                                SaveAttributeValues(product_asortyment.Dane.Id, product.attributes.Select(a => a.name), true);
                            }
                        }

                        if (zrodloCech == ZrodloCech.ZRozszerzonychPolWlasnych)
                        {
                            SaveCustomFieldValues((long)product_asortyment.Dane.Id, product.attributes);
                        }
                    }
                    if (!string.IsNullOrEmpty(product.attribute_set))
                    {
                        // The attribute set is stored as a braced code, so "shoes" becomes
                        // "{shoes}". It is written only when it differs from the code loaded for
                        // the item, and a non-empty old code is passed to SaveCustomFieldValue
                        // first.
                        var oldProdAtrSet = LoadCodeById((long)product_asortyment.Dane.Id);
                        if (oldProdAtrSet != product.attribute_set)
                        {
                            if (!string.IsNullOrEmpty(oldProdAtrSet))
                            {
                                SaveCustomFieldValue((long)product_asortyment.Dane.Id, oldProdAtrSet);
                            }
                            SaveAttributeValues((long)product_asortyment.Dane.Id, new string[] { $"{"{"}{product.attribute_set}{"}"}" }, false);
                        }
                    }
                }
                else
                {
                    // A failed save throws with the item's errors before the price list is
                    // touched.
                    throw new Exception(ObjectErrors.GetErrors(product_asortyment));
                }
            }
            if (product.Price != null)
            {
                // The target price list is chosen by the PriceId setting, and a missing list stops
                // the update with an exception.
                var priceListId = Settings.GetPrefixValueInt(ConfigNames.PriceId);

                var priceList = iCenniki.Dane.Wszystkie().Where(c => c.Id == priceListId).FirstOrDefault();

                if (priceList == null)
                {
                    throw new Exception($"Brak cennika nr {priceListId}");
                }

                // Finds this item's entry in the chosen list, matched by both list id and item id.
                var cena = iPozycjeCennika.Dane.Wszystkie().Where(p => p.Cennik.Id == priceList.Id && p.Asortyment.Id == result.Id).FirstOrDefault();

                using (var product_cena = iPozycjeCennika.Znajdz(cena))
                {
                    product_cena.Dane.CenaNetto = product.Price.price_net;
                    // Gross is written only when it is not below net. Net 100 with gross 123 sets
                    // both values, while gross 0 sets only net and keeps the stored gross.
                    if (product.Price.price_gross >= product.Price.price_net)
                        product_cena.Dane.CenaBrutto = product.Price.price_gross;

                    if (!product_cena.Zapisz())
                    {
                        throw new Exception("Blad aktualizacji ceny " + ObjectErrors.GetErrors(product_cena));
                    }
                }

                // Additional price mappings are applied only when PriceUpdateMapping is on and the
                // product carries at least one mapping.
                if (Settings.GetBool(ConfigNames.PriceUpdateMapping) && product.PriceMapping?.Any() == true)
                {
                    ApplyPrices(product, result.Id);
                }
            }

            return result.Id;
        }
    }
}
