/*
 * Syncs product data from a remote shop into the nexo assortment: it writes mapped net and gross
 * prices onto base price-list positions, and attaches categories either as features or as a single
 * group. It also lists the local categories from SQL, deletes a customer order and builds an
 * assembly order for a kit. The member `zrodloKategorii` picks the category source and is shared
 * by `AssignCategories` and `PobierzKategorieProduktow`, so both read and write the same kind of
 * category. Each business object is got through `lazyHandle.Value.PodajObiektTypu` or a shared
 * field, then located by id, edited and saved with `Zapisz`; a failed save is raised with the
 * message from `A()`.
 */
using Broker.BrokerTypes;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.Cechy;
using InsERT.Moria.CechyFiltry;
using InsERT.Moria.CennikiICeny;
using InsERT.Moria.Dokumenty;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Generator.Token;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.ModelOrganizacyjny;
using InsERT.Moria.SPR;
using InsERT.Moria.Sfera;
using InsERT.Mox.ObiektyBiznesowe;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using static IdNamePairMapping;

namespace SOLVONIX
{
    public partial class SferaNexo : Sfera
    {
        private void ApplyPrices(Product product, int assortmentId)
        {
            // Each mapping item pairs a remote price key (`item.key.id`) with a local price-list
            // id (`item.value.id`). When the setting is missing or empty, the `?.` chain yields
            // null or false, and nothing is changed.
            var mapping = Settings.GetObject<IdNamePairMapping>("CenyDodatkowe");
            if (mapping?.Items?.Any() == true)
            {
                foreach (var item in mapping.Items)
                {
                    // `Convert.ToInt32` throws if the stored id is not numeric, which stops every
                    // later item as well.
                    int priceListId = Convert.ToInt32(item.value.id);
                    var priceList = ((IObiektyBiznesowe<InsERT.Moria.ModelDanych.Cennik, ICennikiDane>)iCenniki).Dane.Wszystkie().Where((InsERT.Moria.ModelDanych.Cennik b) => b.Id == priceListId).FirstOrDefault();
                    if (priceList == null)
                    {
                        continue;
                    }
                    // Yields null when the product has no position on this list, and that list is
                    // then skipped.
                    var position = ((IObiektyBiznesowe<InsERT.Moria.ModelDanych.PozycjaCennika, IPozycjeCennikaDane>)iPozycjeCennika).Dane.Wszystkie().Where((InsERT.Moria.ModelDanych.PozycjaCennika b) => b.Cennik.Id == priceList.Id && b.Asortyment.Id == assortmentId).FirstOrDefault();
                    if (position == null)
                    {
                        continue;
                    }
                    // Only the found position is opened for editing, and `using` disposes it at
                    // the end of each pass. This includes the passes that leave early through
                    // `continue`.
                    using var priceListPosition = ((IObiektyBiznesowe<IPozycjaCennika, InsERT.Moria.ModelDanych.PozycjaCennika, IPozycjeCennikaDane>)iPozycjeCennika).Znajdz(position);
                    // Positions on lists that are not base lists are not written.
                    if (!priceListPosition.Dane.Cennik.Bazowy)
                    {
                        continue;
                    }
                    // Remote prices the product does not carry leave this position as it is.
                    if (product.PriceMapping.TryGetValue(item.key.id, out var price))
                    {
                        priceListPosition.Dane.CenaNetto = price.price_net;
                        // Gross is only written when it is at least net. For example, net 100 with
                        // gross 123 sets both, but net 100 with gross 0 sets only net and leaves
                        // the stored gross.
                        if (price.price_gross >= price.price_net)
                        {
                            priceListPosition.Dane.CenaBrutto = price.price_gross;
                        }
                        if (!priceListPosition.Zapisz())
                        {
                            throw new Exception("Nie udało się zapisać zmian w pozycji cennika:\n" + ((IObiektBiznesowy)priceListPosition).A());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the current features or group, then adds those mapped from `product.categories`
        /// through `mapowanieKategorii`. The assortment is not saved here.
        /// </summary>
        private void AssignCategories(Product product, IAsortyment assortment)
        {
            IGrupyAsortymentu iGrupyAsortymentu = lazyHandle.Value.PodajObiektTypu<IGrupyAsortymentu>();
            ICechyAsortymentu iCechyAsortymentu = lazyHandle.Value.PodajObiektTypu<ICechyAsortymentu>();
            // The clearing runs before the `try` block, so it stays in place even when assigning
            // fails and the error is swallowed below. A product with no mapped categories ends up
            // with no features or no group.
            if (zrodloKategorii == ZrodloKategorii.Cechy)
            {
                ((IObiektBiznesowy<InsERT.Moria.ModelDanych.Asortyment>)assortment).Dane.Cechy.Clear();
            }
            else if (zrodloKategorii == ZrodloKategorii.Grupy)
            {
                ((IObiektBiznesowy<InsERT.Moria.ModelDanych.Asortyment>)assortment).Dane.Grupa = null;
            }
            try
            {
                if (zrodloKategorii == ZrodloKategorii.Cechy)
                {
                    foreach (int categoryId in product.categories)
                    {
                        // One remote category may map to several local ids, and every mapped
                        // feature is added. Categories with no mapping are skipped.
                        IEnumerable<long> localIds = mapowanieKategorii.Where((LocalRemoteIdPair b) => b.remote_id == categoryId).Select((LocalRemoteIdPair b) => b.local_id);
                        if (!localIds.Any())
                        {
                            continue;
                        }
                        try
                        {
                            var features = ((IObiektyBiznesowe<InsERT.Moria.ModelDanych.CechaAsortymentu, ICechyAsortymentuDane>)iCechyAsortymentu).Dane.Wszystkie().Where((InsERT.Moria.ModelDanych.CechaAsortymentu b) => localIds.Contains(b.Id));
                            foreach (var feature in features)
                            {
                                ((IObiektBiznesowy<InsERT.Moria.ModelDanych.Asortyment>)assortment).Dane.Cechy.Add(feature);
                            }
                        }
                        catch (Exception ex)
                        {
                            throw new Exception($"Błąd podczas przypisywania cech:\n{ex.Message}", ex);
                        }
                    }
                }
                else if (zrodloKategorii == ZrodloKategorii.Grupy)
                {
                    // All local ids mapped from any of the product's categories are gathered, but
                    // only one group can be set.
                    IEnumerable<long> localIds = mapowanieKategorii.Where((LocalRemoteIdPair b) => product.categories.Any(categoryId => categoryId == b.remote_id)).Select((LocalRemoteIdPair b) => b.local_id);
                    if (localIds.Any())
                    {
                        try
                        {
                            // The highest local id wins. For example, categories 5 and 9 mapped to
                            // groups 12 and 30 give group 30.
                            long groupId = localIds.Max();
                            // If no group has that id, `FirstOrDefault` gives null, and the group
                            // stays empty.
                            InsERT.Moria.ModelDanych.GrupaAsortymentu group = ((IObiektyBiznesowe<InsERT.Moria.ModelDanych.GrupaAsortymentu, IGrupyAsortymentuDane>)iGrupyAsortymentu).Dane.Wszystkie().Where((InsERT.Moria.ModelDanych.GrupaAsortymentu b) => b.Id == groupId).FirstOrDefault();
                            ((IObiektBiznesowy<InsERT.Moria.ModelDanych.Asortyment>)assortment).Dane.Grupa = group;
                        }
                        catch (Exception ex)
                        {
                            throw new Exception($"Błąd podczas przypisywania grupy:\n{ex.Message}", ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // When `PomijajBledneKategorie` is set, any error from either branch is dropped,
                // and the product keeps its cleared categories.
                if (!Settings.GetBool("PomijajBledneKategorie"))
                {
                    throw new Exception($"{Environment.NewLine}{Environment.NewLine}{ExceptionHelpers.GetExceptionDetails(ex, false)}", ex);
                }
            }
        }

        /// <summary>
        /// Returns the id and name of every local group or feature, following the same
        /// `zrodloKategorii` switch that `AssignCategories` uses. The ids returned are the local
        /// side of `mapowanieKategorii`.
        /// </summary>
        public override List<IdValuePair> PobierzKategorieProduktow()
        {
            var result = new List<IdValuePair>();
            var rows = new List<OrderedDictionary>();
            if (zrodloKategorii == ZrodloKategorii.Grupy)
            {
                // Any source other than groups falls through to the features query.
                rows = sqlSrv.Query("SELECT Szer_IdSSG AS id, Szer_Nazwa AS name FROM CDN.SSGrupy");
            }
            else
            {
                rows = sqlSrv.Query("SELECT CSCE_CSC_Id AS id, CSCE_Wartosc AS name FROM CDN.CechySZablonCechy");
            }
            result = rows.Select(SferaMapper.MapOrderedDictionaryToIdValuePair).ToList();
            return result;
        }

        private void DeleteSalesOrder(IZamowienieOdKlienta order)
        {
            // The id is read before disposing, because the disposed object is not used again.
            var orderId = order.Dane.Id;
            // The passed object is released and the order is then looked up afresh by id before it
            // is deleted. Setting `order` to null only clears this method's copy, not the caller's
            // reference.
            order.Dispose();
            order = null;
            IZamowieniaOdKlientow iZamowieniaOdKlientow = lazyHandle.Value.PodajObiektTypu<IZamowieniaOdKlientow>();
            IQueryable<DokumentZK> queryable = ((IObiektyBiznesowe<InsERT.Moria.ModelDanych.DokumentZK, IZamowieniaOdKlientowDane>)iZamowieniaOdKlientow).Dane.Wszystkie();
            using IZamowienieOdKlienta foundOrder = ((IObiektyBiznesowe<IZamowienieOdKlienta, DokumentZK, IZamowieniaOdKlientowDane>)iZamowieniaOdKlientow).Znajdz(queryable.Where((DokumentZK b) => b.Id == orderId).FirstOrDefault());
            // A failed delete is raised with the message from `A()`.
            if (!foundOrder.Usun())
            {
                throw new Exception("Nie udało się usunąć zamówienia od klienta\n" + ((IObiektBiznesowy)foundOrder).A());
            }
        }

        /// <summary>
        /// Builds and saves an assembly order for quantity units of the kit, taking components from
        /// and receiving the kit into the same warehouse, all on one date; returns that quantity.
        /// </summary>
        private decimal CreateAssemblyOrder(long productId, decimal quantity, int warehouseId, DateTime date)
        {
            // The component warehouse and the receiving warehouse are the same one.
            IMagazyny iMagazyny = lazyHandle.Value.PodajObiektTypu<IMagazyny>();
            // `First` throws when no warehouse has this id.
            InsERT.Moria.ModelDanych.Magazyn warehouse = ((IObiektyBiznesowe<InsERT.Moria.ModelDanych.Magazyn, IMagazynyDane>)iMagazyny).Dane.Wszystkie().Where((InsERT.Moria.ModelDanych.Magazyn b) => b.Id == warehouseId).First();
            // `FirstOrDefault` gives null when no assortment has this id, and that null is passed
            // on to `Montuj`.
            InsERT.Moria.ModelDanych.Asortyment product = ((IObiektyBiznesowe<InsERT.Moria.ModelDanych.Asortyment, IAsortymentyDane>)iAsortymenty).Dane.Wszystkie().Where((InsERT.Moria.ModelDanych.Asortyment b) => b.Id == productId).FirstOrDefault();
            // The order is created from the default configuration for assembly orders.
            InsERT.Moria.ModelDanych.Konfiguracja configuration = lazyHandle.Value.PodajObiektTypu<IKonfiguracje>().DaneDomyslne.ZlecenieProdukcyjneMontowania;
            IZleceniaProdukcyjneMontowania iZleceniaProdukcyjneMontowania = lazyHandle.Value.PodajObiektTypu<IZleceniaProdukcyjneMontowania>();
            using IZlecenieProdukcyjneMontowania assemblyOrder = ((IObiektyBiznesoweDokumentow<IZlecenieProdukcyjneMontowania, InsERT.Moria.ModelDanych.DokumentZPM, IZleceniaProdukcyjneMontowaniaDane>)iZleceniaProdukcyjneMontowania).Utworz(configuration);
            assemblyOrder.Dane.Magazyn = warehouse;
            assemblyOrder.Dane.MagazynSkladnikow = warehouse;
            assemblyOrder.Dane.DataWprowadzenia = date;
            assemblyOrder.Dane.DataPrzychodu = date;
            assemblyOrder.Dane.DataRozchodu = date;
            // `Montuj` sets up the kit before its quantity is set on `PozycjaKomplet`, so this
            // order is needed.
            assemblyOrder.Montuj(product);
            assemblyOrder.Dane.PozycjaKomplet.Ilosc = quantity;
            if (!assemblyOrder.Zapisz())
            {
                // With `WystawSytuacjeAwaryjna` set, a failed save is only logged as a warning.
                // The method then still returns the requested quantity, even though no order was
                // saved.
                if (Settings.GetBool("WystawSytuacjeAwaryjna"))
                {
                    EventLog.Write("Nie udało się zapisać złecenia produkcji montowania\n" + ((IObiektBiznesowy)assemblyOrder).A(), EventLogEntryType.Warning);
                }
                else
                {
                    throw new Exception("Nie udało się zapisać złecenia produkcji montowania\n" + ((IObiektBiznesowy)assemblyOrder).A());
                }
            }
            return quantity;
        }
    }
}
