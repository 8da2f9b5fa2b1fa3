/*
 * Turns the lines of a broker order into lines of a document with items, in two passes. The first
 * pass handles every line except discount lines. For each one it picks a VAT rate and resolves the
 * line to an article or to free text, falling back in several ways when the symbol is not found.
 * It then sets before- and after-discount prices on the gross or net side, and lets optional
 * runtime extensions rewrite the description and custom fields. Kits set to be split add no line
 * of their own; their price differences are summed and folded into the first discount line, which
 * is created when the order has none. The second pass either adds discount lines as document lines
 * or, under a setting, adds their sum to the value of the last existing line.
 */
using App.Resources2;
using Broker;
using Broker.BrokerTypes;
using InsERT.Moria.API;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Kody;
using InsERT.Moria.Magazyny;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Moria.Sfera.UI;
using InsERT.Mox.Core;
using InsERT.Mox.NumeracjaDokumentow;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Mox.ObiektyBiznesowe.AuditLogowania;
using NexoDllImport;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Dynamic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace SOLVONIX
{
    public partial class SferaNexo : Sfera
    {
        /// <summary>
        /// Adds each order line to document, then handles discount lines (RabatLiniowy) after all
        /// other lines. grossPrices picks gross (true) or net (false) pricing. date is passed to
        /// assembly orders.
        /// </summary>
        private void ImportPositions(Broker.BrokerTypes.Order order, RegulaPodatkowa regulaPodatkowa, IDokumentZPozycjami document, bool grossPrices, DateTime date)
        {
            // Running sum of split-kit price differences; the first loop only adds to it, and the
            // code after that loop reads it to adjust or create a discount line.
            decimal kitPriceDifferenceTotal = 0M;

            // An order with no lines at all is rejected before anything is added to the document.
            if (!order.Positions.Any())
            {
                throw new Exception(StringTable.BCf());
            }

            foreach (var position in order.Positions)
            {
                // Normalizing writes back to the order's own position object, so later reads of
                // order.Positions, including the kit quantity sum, see the normalized value.
                position.quantity = position.quantity.Normalize();
                // Discount lines wait for the second pass so they can absorb the split-kit
                // differences summed during this loop.
                if (position.type == OrderPosition.PositionType.RabatLiniowy)
                {
                    continue;
                }

                // With the setting keyed by StringTable.sr() on, a shipping line priced at zero
                // gross or below is dropped entirely: it gets no document line, price or
                // description.
                if (position.type == OrderPosition.PositionType.Shipping && position.Price.price_gross <= decimal.Zero && Settings.GetBool(StringTable.sr()))
                {
                    continue;
                }

                // When IsVatRuleApplicable is true for the line, both VAT objects stay null and
                // the line keeps the rate the document gives it; otherwise the rate is looked up
                // for the shipping country, or for the payment country when there is no shipping
                // customer.
                StawkaVAT stawkaVAT = (IsVatRuleApplicable(regulaPodatkowa, position) ? null : PobierzStawkeVat(position, regulaPodatkowa, order.CustomerShipping?.country_iso_code ?? order.CustomerPayment.country_iso_code));
                StawkaVat stawkaVat = (IsVatRuleApplicable(regulaPodatkowa, position) ? null : MapToVatRateModel(stawkaVAT));
                // For a split kit no Dodaj call below runs, so this object from lazyHandle is the
                // one that later receives the VAT rate, prices and description.
                PozycjaDokumentu pozycjaDokumentu = lazyHandle.Value.PodajObiektTypu<PozycjaDokumentu>();
                // flag chooses adding the line as free text with no article; it starts from the
                // setting keyed by StringTable.aeS().
                bool flag = Settings.GetBool(StringTable.aeS());
                // A line with no symbol cannot be looked up, so it is forced to free text; only
                // shipping lines reach this test here, since discount lines were skipped above.
                if ((position.type == OrderPosition.PositionType.Shipping || position.type == OrderPosition.PositionType.RabatLiniowy) && string.IsNullOrEmpty(position.symbol))
                {
                    flag = true;
                }

                if (flag)
                {
                    // With the setting keyed by StringTable.aip(), the symbol and StringTable.ry()
                    // are put in front of the name, which rewrites the order position's name.
                    if (Settings.GetBool(StringTable.aip()))
                    {
                        position.name = position.symbol + StringTable.ry() + position.name;
                    }

                    // The free-text line has no article and is counted in pieces. Its name is cut
                    // to 255 characters and its notes to 4000, with StringTable.TextItem21() used
                    // when there are no notes. The integer argument comes from the setting keyed
                    // by StringTable.aJi().
                    pozycjaDokumentu = document.Pozycje.Dodaj(null, position.name?.Truncate(255), position.quantity, iJednostkiMiar.DaneDomyslne.Sztuka, Settings.GetInt(StringTable.aJi()), position.notes?.Truncate(4000) ?? StringTable.TextItem21());
                }
                else
                {
                    // The symbol is read once here and used for error messages, the kit id lookup
                    // and the kit quantity sum.
                    var @object = new
                    {
                        symbol = position.symbol
                    };
                    try
                    {
                        // The article is looked up in the document's warehouse, with 0 passed when
                        // the document has none; the result is disposed when the block ends.
                        using (IAsortyment iAsortyment = FindItemByOrderPosition(position, document.Dokument.MagazynId ?? 0))
                        {
                            if (iAsortyment == null)
                            {
                                // A missing article is thrown as
                                // SymbolTowaruNieZnalezionyException so the catch below can apply
                                // its not-found fallbacks.
                                throw new SymbolTowaruNieZnalezionyException(string.Format(StringTable.BCG(), @object.symbol));
                            }

                            Asortyment article = iAsortyment.Dane;
                            decimal? kitPriceDifference = null;
                            // Only kits get special handling; AkcjaDlaKompletu decides per kit
                            // whether it is assembled, split or left alone.
                            if (article.Rodzaj.CzyKomplet())
                            {
                                int kitProductId = GetProductIdBySymbol(@object.symbol, document.Dokument.MagazynId ?? 0);
                                if (AkcjaDlaKompletu(kitProductId, sqlSrv) == Sfera.ObslugaKompletow.Zmontuj)
                                {
                                    // Assembly uses the kit's total over all order lines with the
                                    // same symbol. For example, two lines of the same kit with
                                    // quantities 2 and 3 give kitQuantity 5.
                                    decimal kitQuantity = (from _ in order.Positions
                                                    where _.symbol == @object.symbol
                                                    select _).Sum((Broker.BrokerTypes.OrderPosition c) => c.quantity);
                                    // CreateAssemblyOrder returns the quantity it assembled. Only
                                    // when that is above zero is the event logged and a second
                                    // assembly order made for this line's own quantity.
                                    decimal assembledQuantity = CreateAssemblyOrder(kitProductId, kitQuantity, order.stock_id, date);
                                    if (assembledQuantity > 0M)
                                    {
                                        EventLog.Write(string.Format(StringTable.BCg(), @object.symbol, kitProductId, assembledQuantity), EventLog.EventType.Information);
                                        CreateAssemblyOrder(kitProductId, position.quantity, order.stock_id, date);
                                    }
                                }

                                // A split kit adds no line of its own. Its price difference is
                                // summed into kitPriceDifferenceTotal and later moved onto a
                                // discount line.
                                if (AkcjaDlaKompletu(kitProductId, sqlSrv) == Sfera.ObslugaKompletow.Rozbij)
                                {
                                    EventLog.Write(string.Format(StringTable.BCH(), @object.symbol, kitProductId, position.quantity), EventLog.EventType.Information);
                                    // The difference is computed from the kit id, the order line,
                                    // the document, the price side and the VAT rate; it is logged
                                    // and then kept for the sum below.
                                    kitPriceDifference = CalculateKitPriceDifference(kitProductId, position, document, grossPrices, stawkaVat);
                                    EventLog.Write($"{StringTable.BCh()}{kitPriceDifference}{StringTable.TextItem20()}", EventLog.EventType.Information);
                                }
                            }

                            // kitPriceDifference is only set for a split kit, so every other
                            // article is added with its own unit of measure.
                            if (!kitPriceDifference.HasValue)
                            {
                                pozycjaDokumentu = document.Pozycje.Dodaj(article, position.quantity, FindUnitOfMeasure(article, position.symbol));
                            }
                            else if (kitPriceDifference.HasValue)
                            {
                                kitPriceDifferenceTotal += kitPriceDifference.Value;
                            }

                            // With the setting keyed by StringTable.aiN(), a product line's notes
                            // replace the article's own name, cut to 255 characters, and the
                            // article is saved. The notes are then cleared on the order line, so
                            // they are not also used as the line description below.
                            if (Settings.GetBool(StringTable.aiN()) && position.type == OrderPosition.PositionType.Product && !string.IsNullOrEmpty(position.notes))
                            {
                                ((IObiektBiznesowy<Asortyment>)(object)iAsortyment).Dane.Nazwa = position.notes.Truncate(255);
                                position.notes = null;
                                ((IObiektBiznesowy<Asortyment>)(object)iAsortyment).Zapisz();
                            }
                        }
                    }
                    catch (Exception lookupError)
                    {
                        // The catch covers both the lookup and the adding of the line. Fallbacks
                        // are tried in this order, and the first whose setting is on wins: a
                        // one-off service (StringTable.ail(), for symbol problems or not found), a
                        // newly created product (StringTable.aIu(), not found only), then a
                        // substitute article named by the setting keyed by StringTable.aJo(). Any
                        // other error is rethrown.
                        if (Settings.GetBool(StringTable.ail()) && ((lookupError is Sfera.ProblemZSymbolemTowaruException) || (lookupError is SymbolTowaruNieZnalezionyException)))
                        {
                            // UtworzUslugeJednorazowa builds a one-off service from the order line
                            // and the order; it is added without an explicit unit.
                            pozycjaDokumentu = document.Pozycje.Dodaj(UtworzUslugeJednorazowa(position, order), position.quantity);
                        }
                        else if (Settings.GetBool(StringTable.aIu()) && (lookupError is SymbolTowaruNieZnalezionyException))
                        {
                            EventLog.Write(StringTable.BCI() + position.symbol + StringTable.BCi(), EventLog.EventType.Information);
                            try
                            {
                                // CreateProductFromPosition returns the new article's id. The
                                // article is then found among all articles and added with its
                                // sales unit. First throws when the id is missing, and the catch
                                // below turns that into an error as well.
                                var productId = CreateProductFromPosition(position, order.CustomerPayment);
                                Asortyment dane = ((IDane<Asortyment>)iAsortymenty.Dane).Wszystkie().First((Asortyment _) => _.Id == productId);
                                pozycjaDokumentu = document.Pozycje.Dodaj(dane, position.quantity, dane.JednostkaSprzedazy);
                            }
                            catch (Exception createError)
                            {
                                // The message carries the original lookup error, while the
                                // creation failure becomes the inner exception.
                                throw new Exception(StringTable.BCj() + lookupError.Message, createError);
                            }
                        }
                        else if (!string.IsNullOrEmpty(Settings.GetString(StringTable.aJo())) && ((lookupError is Sfera.ProblemZSymbolemTowaruException) || (lookupError is SymbolTowaruNieZnalezionyException)))
                        {
                            EventLog.Write($"{StringTable.BCK()}{position.symbol}{StringTable.BCk()}{Settings.GetString(StringTable.aJo())}{StringTable.TextItem20()}", EventLog.EventType.Information);
                            using IAsortyment iAsortyment2 = FindItemBySymbol(Settings.GetString(StringTable.aJo()), document.Dokument.MagazynId ?? 0);
                            if (iAsortyment2 == null)
                            {
                                throw new SymbolTowaruNieZnalezionyException(string.Format(StringTable.BCG(), @object.symbol));
                            }

                            pozycjaDokumentu = document.Pozycje.Dodaj(((IObiektBiznesowy<Asortyment>)(object)iAsortyment2).Dane, position.quantity, ((IObiektBiznesowy<Asortyment>)(object)iAsortyment2).Dane.JednostkaSprzedazy);
                        }
                        else
                        {
                            // The error is rethrown with full details and the original as inner
                            // exception, which stops the import of the rest of the order.
                            throw new Exception(ExceptionHelpers.GetExceptionDetails(lookupError), lookupError);
                        }
                    }
                }

                // A null rate means the tax rule applies, and the document line keeps its own
                // rate.
                if (stawkaVat != null)
                {
                    pozycjaDokumentu.StawkaVat = stawkaVat;
                }

                // With the setting keyed by StringTable.aJg() on, no prices are written here, and
                // the discount-line pass after the loop is skipped as well.
                if (!Settings.GetBool(StringTable.aJg()))
                {
                    // Before and after prices differ only when the order gives a positive original
                    // net or gross price and the setting keyed by StringTable.CachedString5534()
                    // is off.
                    if (position.OriginalPrice != null && (position.OriginalPrice.price_net > 0M || position.OriginalPrice.price_gross > 0M) && !Settings.GetBool(StringTable.CachedString5534()))
                    {
                        // The discount kind defaults to 1. The setting keyed by StringTable.aJB()
                        // replaces it only when it is above zero, so 0 or a negative value keeps
                        // 1.
                        int discountKind = 1;
                        if (Settings.GetInt(StringTable.aJB()) > 0)
                        {
                            discountKind = Settings.GetInt(StringTable.aJB());
                        }

                        pozycjaDokumentu.Cena.RodzajRabatu = discountKind;
                        if (grossPrices)
                        {
                            // The before-discount price is written only while the setting keyed by
                            // StringTable.ajR() is off; the after-discount price is always
                            // written. For example, with grossPrices true, an original 100.00 and
                            // a price of 80.00 give 100.00 before and 80.00 after discount.
                            if (!Settings.GetBool(StringTable.ajR()))
                                pozycjaDokumentu.Cena.BruttoPrzedRabatem = position.OriginalPrice.price_gross;
                            pozycjaDokumentu.Cena.BruttoPoRabacie = position.Price.price_gross;
                        }
                        else
                        {
                            if (!Settings.GetBool(StringTable.ajR()))
                                pozycjaDokumentu.Cena.NettoPrzedRabatem = position.OriginalPrice.price_net;
                            pozycjaDokumentu.Cena.NettoPoRabacie = position.Price.price_net;
                        }
                    }
                    else
                    {
                        // Without an original price, both prices get the same value, so 50.00
                        // becomes 50.00 before and after discount, with no discount.
                        if (grossPrices)
                        {
                            if (!Settings.GetBool(StringTable.ajR()))
                                pozycjaDokumentu.Cena.BruttoPrzedRabatem = position.Price.price_gross;
                            pozycjaDokumentu.Cena.BruttoPoRabacie = position.Price.price_gross;
                        }
                        else
                        {
                            if (!Settings.GetBool(StringTable.ajR()))
                                pozycjaDokumentu.Cena.NettoPrzedRabatem = position.Price.price_net;
                            pozycjaDokumentu.Cena.NettoPoRabacie = position.Price.price_net;
                        }
                    }
                }

                // With this setting on, any discount is wiped after pricing: the before-discount
                // gross is set equal to the after-discount gross, with kind 1 and value 0. This
                // also runs when StringTable.aJg() skipped pricing.
                if (Settings.GetBool(StringTable.CachedString5534()))
                {
                    pozycjaDokumentu.Cena.BruttoPrzedRabatem = pozycjaDokumentu.Cena.BruttoPoRabacie;
                    pozycjaDokumentu.Cena.RodzajRabatu = 1;
                    pozycjaDokumentu.Cena.RabatWartosc = 0M;
                }

                // The description defaults to StringTable.TextItem21() and is replaced by the
                // order line's notes when present; those notes may have been cleared above.
                string opis = StringTable.TextItem21();
                if (position.notes != null)
                {
                    opis = position.notes;
                }

                // An optional runtime extension named by StringTable.BCL() may rewrite the
                // description. It receives the order line, the order and the current text, and the
                // current text is also passed as its default.
                if (RtExtensions.MethodExists(StringTable.BCL()))
                {
                    dynamic val = new ExpandoObject();
                    val.position = position;
                    val.data = order;
                    val.opis = opis;
                    opis = RtExtensions.Invoke<string>(StringTable.BCL(), val, opis);
                }

                pozycjaDokumentu.Opis = opis;
                // A second optional extension returns custom field values for the document line,
                // which are set only when its dictionary is non-empty. Here val2.document holds
                // the order line and val2.position holds the document line.
                if (pozycjaDokumentu != null && RtExtensions.MethodExists(StringTable.BCm()))
                {
                    dynamic val2 = new ExpandoObject();
                    val2.data = order;
                    val2.document = position;
                    val2.position = pozycjaDokumentu;
                    Dictionary<string, object> dictionary = RtExtensions.Invoke<Dictionary<string, object>>(StringTable.BCm(), val2, null);
                    if (dictionary != null && dictionary.Any())
                    {
                        SetCustomFields(pozycjaDokumentu, dictionary);
                    }
                }
            }

            // The second pass starts by collecting the discount lines; the query is lazy and is
            // re-run over order.Positions each time it is read.
            IEnumerable<OrderPosition> enumerable = from _ in order.Positions
                                                    where _.type == OrderPosition.PositionType.RabatLiniowy
                                                    select _;
            // With no discount lines but a kit difference left, one synthetic discount line is
            // made. It has quantity 1, zero prices, a symbol from the prefix setting keyed by
            // StringTable.aet(), and the VAT rate of the first product line, or 23 when there is
            // none. This line is not added to order.Positions.
            if (!enumerable.Any() && kitPriceDifferenceTotal != 0M)
            {
                enumerable = new OrderPosition[1]
                {
                    new OrderPosition
                    {
                        type = OrderPosition.PositionType.RabatLiniowy,
                        symbol = Settings.GetPrefixValue(StringTable.aet()),
                        quantity = decimal.One,
                        name = StringTable.BCn(),
                        Price = new Price
                        {
                            price_gross = 0m,
                            price_net = 0m,
                            vat_rate = order.Positions.FirstOrDefault((OrderPosition _) => _.type == OrderPosition.PositionType.Product)?.Price?.vat_rate ?? 23m
                        }
                    }
                };
            }

            // kitPriceDifferenceTotal is added to the first discount line and the other price side
            // is recalculated to 2 places. For example, with grossPrices true, a first discount
            // line at -10.00 gross and kitPriceDifferenceTotal of -5.00 becomes -15.00 gross, and
            // the net is derived from that. This changes the order's own position object.
            if (kitPriceDifferenceTotal != 0M)
            {
                if (grossPrices)
                {
                    enumerable.First().Price.price_gross += kitPriceDifferenceTotal;
                    enumerable.First().Price.FromGrossToNet(2);
                }
                else
                {
                    enumerable.First().Price.price_net += kitPriceDifferenceTotal;
                    enumerable.First().Price.FromNetToGross(2);
                }
            }

            // The import ends here when there are no discount lines or when StringTable.aJg()
            // turned pricing off; any kit difference has already been applied to the first
            // discount line by then.
            if (!enumerable.Any() || Settings.GetBool(StringTable.aJg()))
            {
                return;
            }

            // The last line by LP is found only for customer orders, sales documents and external
            // issues; for any other document type it stays null.
            PozycjaDokumentu pozycjaDokumentu2 = null;
            if (document is IZamowienieOdKlienta zamowienieOdKlienta)
            {
                pozycjaDokumentu2 = zamowienieOdKlienta.Dane.Pozycje.OrderByDescending<PozycjaDokumentu, decimal>((PozycjaDokumentu c) => c.LP).FirstOrDefault();
            }
            else if (document is IDokumentSprzedazy dokumentSprzedazy)
            {
                pozycjaDokumentu2 = dokumentSprzedazy.Dane.Pozycje.OrderByDescending<PozycjaDokumentu, decimal>((PozycjaDokumentu c) => c.LP).FirstOrDefault();
            }
            else if (document is IWydanieZewnetrzne wydanieZewnetrzne)
            {
                pozycjaDokumentu2 = wydanieZewnetrzne.Dane.Pozycje.OrderByDescending<PozycjaDokumentu, decimal>((PozycjaDokumentu c) => c.LP).FirstOrDefault();
            }

            // With the setting keyed by StringTable.sR(), discount lines are not added as lines.
            // Instead, their summed gross or net price is added to the after-discount value of the
            // last line, if there is one, and the import ends. For example, a last line worth
            // 200.00 gross and discounts of -15.00 and -5.00 give 180.00.
            if (Settings.GetBool(StringTable.sR()))
            {
                if (pozycjaDokumentu2 != null)
                {
                    if (grossPrices)
                    {
                        pozycjaDokumentu2.Wartosc.BruttoPoRabacie += enumerable.Sum((OrderPosition _) => _.Price.price_gross);
                    }
                    else
                    {
                        pozycjaDokumentu2.Wartosc.NettoPoRabacie += enumerable.Sum((OrderPosition _) => _.Price.price_net);
                    }
                }

                return;
            }

            // Each discount line repeats the first-pass steps without the kit and fallback
            // handling; the filter keeps every item, since enumerable already holds only discount
            // lines.
            foreach (OrderPosition discountPosition in enumerable.Where((OrderPosition _) => _.type == OrderPosition.PositionType.RabatLiniowy))
            {
                discountPosition.quantity = discountPosition.quantity.Normalize();
                StawkaVAT stawkaVAT2 = (IsVatRuleApplicable(regulaPodatkowa, discountPosition) ? null : PobierzStawkeVat(discountPosition, regulaPodatkowa, order.CustomerShipping?.country_iso_code ?? order.CustomerPayment.country_iso_code));
                StawkaVat stawkaVat2 = (IsVatRuleApplicable(regulaPodatkowa, discountPosition) ? null : MapToVatRateModel(stawkaVAT2));
                PozycjaDokumentu pozycjaDokumentu3 = lazyHandle.Value.PodajObiektTypu<PozycjaDokumentu>();
                bool flag2 = Settings.GetBool(StringTable.aeS());
                // A discount line with no symbol always takes the free-text path.
                if (string.IsNullOrEmpty(discountPosition.symbol))
                {
                    flag2 = true;
                }

                if (flag2)
                {
                    if (Settings.GetBool(StringTable.aip()))
                    {
                        discountPosition.name = discountPosition.symbol + StringTable.ry() + discountPosition.name;
                    }

                    // Unlike the first pass, the free-text path here adds a one-off service built
                    // by UtworzUslugeJednorazowa rather than a line with no article.
                    pozycjaDokumentu3 = document.Pozycje.Dodaj(UtworzUslugeJednorazowa(discountPosition, order), discountPosition.quantity);
                }
                else
                {
                    string text = discountPosition.symbol;
                    using IAsortyment iAsortyment3 = FindItemByOrderPosition(discountPosition, document.Dokument.MagazynId ?? 0);
                    if (iAsortyment3 == null)
                    {
                        throw new Exception(string.Format(StringTable.BCG(), text));
                    }

                    Asortyment dane2 = ((IObiektBiznesowy<Asortyment>)(object)iAsortyment3).Dane;
                    pozycjaDokumentu3 = document.Pozycje.Dodaj(dane2, discountPosition.quantity, FindUnitOfMeasure(dane2, discountPosition.symbol));
                }

                if (stawkaVat2 != null)
                {
                    pozycjaDokumentu3.StawkaVat = stawkaVat2;
                }

                // Any original price object gives kind 1 with separate before and after prices,
                // even when its values are zero; the StringTable.aJB() and
                // StringTable.CachedString5534() settings are not applied here.
                if (discountPosition.OriginalPrice != null)
                {
                    pozycjaDokumentu3.Cena.RodzajRabatu = 1;
                    if (grossPrices)
                    {
                        if (!Settings.GetBool(StringTable.ajR()))
                            pozycjaDokumentu3.Cena.BruttoPrzedRabatem = discountPosition.OriginalPrice.price_gross;
                        pozycjaDokumentu3.Cena.BruttoPoRabacie = discountPosition.Price.price_gross;
                    }
                    else
                    {
                        if (!Settings.GetBool(StringTable.ajR()))
                            pozycjaDokumentu3.Cena.NettoPrzedRabatem = discountPosition.OriginalPrice.price_net;
                        pozycjaDokumentu3.Cena.NettoPoRabacie = discountPosition.Price.price_net;
                    }
                }
                else
                {
                    if (grossPrices)
                    {
                        if (!Settings.GetBool(StringTable.ajR()))
                            pozycjaDokumentu3.Cena.BruttoPrzedRabatem = discountPosition.Price.price_gross;
                        pozycjaDokumentu3.Cena.BruttoPoRabacie = discountPosition.Price.price_gross;
                    }
                    else
                    {
                        if (!Settings.GetBool(StringTable.ajR()))
                            pozycjaDokumentu3.Cena.NettoPrzedRabatem = discountPosition.Price.price_net;
                        pozycjaDokumentu3.Cena.NettoPoRabacie = discountPosition.Price.price_net;
                    }
                }

                // The description step matches the first pass, but the custom-fields extension is
                // not called for discount lines.
                string opis2 = StringTable.TextItem21();
                if (discountPosition.notes != null)
                {
                    opis2 = discountPosition.notes;
                }

                if (RtExtensions.MethodExists(StringTable.BCL()))
                {
                    dynamic val3 = new ExpandoObject();
                    val3.position = discountPosition;
                    val3.data = order;
                    val3.opis = opis2;
                    opis2 = RtExtensions.Invoke<string>(StringTable.BCL(), val3, opis2);
                }

                pozycjaDokumentu3.Opis = opis2;
            }

            if (!enumerable.Any((OrderPosition _) => _.type == OrderPosition.PositionType.RabatLiniowy))
            {
                return;
            }

            // Discount lines are added as lines of their own above, so they are not also taken
            // off the value of the last pre-existing line: enumerable holds only discount lines,
            // so the filter below leaves nothing to add. Only lines with a negative gross price
            // would count; with grossPrices false their net amounts would be summed.
            if (pozycjaDokumentu2 != null)
            {
                if (grossPrices)
                {
                    PozycjaDokumentu pozycjaDokumentu4 = pozycjaDokumentu2;
                    pozycjaDokumentu4.Wartosc.BruttoPoRabacie = pozycjaDokumentu4.Wartosc.BruttoPoRabacie + enumerable.Where((OrderPosition _) => _.type != OrderPosition.PositionType.RabatLiniowy && _.Price.price_gross < 0m).Sum((OrderPosition _) => _.Price.price_gross);
                }
                else
                {
                    PozycjaDokumentu pozycjaDokumentu4 = pozycjaDokumentu2;
                    pozycjaDokumentu4.Wartosc.NettoPoRabacie = pozycjaDokumentu4.Wartosc.NettoPoRabacie + enumerable.Where((OrderPosition _) => _.type != OrderPosition.PositionType.RabatLiniowy && _.Price.price_gross < 0m).Sum((OrderPosition _) => _.Price.price_net);
                }
            }
        }
    }
}
