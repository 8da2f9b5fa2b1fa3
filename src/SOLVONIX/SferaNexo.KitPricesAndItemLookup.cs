/*
 * Supports building nexo documents through the Sfera connection. It writes typed custom fields
 * onto a document position and expands a kit order line into component positions whose values are
 * scaled to the order price. It also sets a custom flag chosen by id from Settings, loads
 * assortment items by symbol or by order line, and reads a per-device boolean over SQL. These
 * helpers share lazyHandle, iAsortymenty, Settings and sqlSrv with the rest of the partial class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Flagi;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Narzedzia.PolaWlasne2;
using Broker.BrokerTypes;
using InsERT.Moria.Sfera;
using InsERT.Mox.DataAccess.EntityFramework;

namespace SOLVONIX
{
    public partial class SferaNexo : Sfera
    {
        /// <summary>
        /// Picks the setter by the runtime type of each value and keys the custom field by the
        /// dictionary key; only decimal, int and string values are written, and null or other types
        /// such as long or double are skipped without error.
        /// </summary>
        private void SetCustomFields(PozycjaDokumentu position, Dictionary<string, object> values)
        {
            IPolaWlasneAdv2AccessorFactory accessorFactory = lazyHandle.Value.PodajObiektTypu<IPolaWlasneAdv2AccessorFactory>();
            IPolaWlasneAdv2Accessor accessor = accessorFactory.Utworz((EntityDataObjectBase)position, true);
            foreach (KeyValuePair<string, object> entry in values)
            {
                if (entry.Value is decimal)
                {
                    accessor.UstawWartoscTypuLiczbaRzeczywista(entry.Key, (decimal)entry.Value);
                }
                else if (entry.Value is int)
                {
                    accessor.UstawWartoscTypuLiczbaCalkowita(entry.Key, (int)entry.Value);
                }
                else if (entry.Value is string)
                {
                    accessor.UstawWartoscTypuTekst(entry.Key, entry.Value.ToString());
                }
            }
        }

        /// <summary>
        /// Returns null when the item is not a kit to expand. Otherwise it adds one position per
        /// component to the document as a side effect. It then returns the ordered total minus the
        /// sum of the values stored on those positions, which is 0 when they match.
        /// </summary>
        private decimal? CalculateKitPriceDifference(long assortmentId, OrderPosition orderPosition, IDokumentZPozycjami document, bool grossPrices, StawkaVat vatRate)
        {
            var kit = (
                from item in iAsortymenty!.Dane!.Wszystkie()
                where item.Id == assortmentId
                select item).FirstOrDefault();
            // An item that is not found, or whose component list is empty, makes the method return
            // null and adds no positions.
            if (kit == null || kit.SkladnikiKompletu?.Any() == false)
            {
                return null;
            }
            // Kits whose name starts with the configured prefix are also left unexpanded; an empty
            // setting disables this check.
            string namePrefix = Settings.GetString("bh");
            if (!string.IsNullOrEmpty(namePrefix) && kit.Nazwa!.StartsWith(namePrefix))
            {
                return null;
            }
            decimal netTotal = default(decimal);
            decimal grossTotal = default(decimal);
            // Sums the component prices at the per-kit quantities, using each component's price
            // entry with IdListaCenowa 1; First throws if a component has no such entry.
            foreach (SkladnikKompletu component in kit.SkladnikiKompletu)
            {
                PozycjaCennika priceEntry = Enumerable.First(from cennik in component.Skladnik!.PozycjeCennika
                                                             where cennik.IdListaCenowa == 1
                                                             select cennik);
                netTotal += priceEntry.CenaNetto * component.Ilosc;
                grossTotal += priceEntry.CenaBrutto * component.Ilosc;
            }
            // Ratio scales list prices to the ordered price. For example, A at net 10 times 2 plus
            // B at net 5 times 1 gives 25, and an order net price of 20 gives 0.8. A zero total
            // keeps the ratio at 1.
            decimal ratio = 1m;
            if (grossPrices)
            {
                if (grossTotal != 0m)
                {
                    ratio = orderPosition.Price!.price_gross / grossTotal;
                }
            }
            else if (netTotal != 0m)
            {
                ratio = orderPosition.Price!.price_net / netTotal;
            }
            // The totals are reset so the second pass sums the values actually stored on the new
            // positions.
            netTotal = default(decimal);
            grossTotal = default(decimal);
            foreach (SkladnikKompletu component in kit.SkladnikiKompletu)
            {
                // Per-kit component quantity multiplied by the ordered kit count; for an order of
                // 3 kits, A becomes 6 and B becomes 3.
                decimal componentQuantity = orderPosition.quantity * component.Ilosc;
                componentQuantity = componentQuantity.Normalize();
                EventLog.Write($"SkladnikiKompletu: {component.Skladnik!.Symbol} {{Skladnik.Id = {component.Skladnik.Id}}}, PozycjaDokumentu.Ilosc = {orderPosition.quantity}, SkladnikKompletu.Ilosc = {component.Ilosc}, by = {componentQuantity}", EventLog.EventType.Information);
                // The unit falls back from the component's own unit to the item's sales unit, then
                // to its base unit.
                PozycjaDokumentu position = document!.Pozycje!.Dodaj(component.Skladnik, componentQuantity, component.JednostkaMiaryAsortymentu ?? component.Skladnik.JednostkaSprzedazy ?? component.Skladnik.PodstawowaJednostkaMiaryAsortymentu);
                if (vatRate != null)
                {
                    position!.StawkaVat = vatRate;
                }
                PozycjaCennika componentPrice = Enumerable.First(from entry in component.Skladnik!.PozycjeCennika
                                                                 where entry.IdListaCenowa == 1
                                                                 select entry);
                if (grossPrices)
                {
                    decimal grossPrice = componentPrice.CenaBrutto;
                    // With the example, A gets 10 × 0.8 × 6 = 48 and B gets 5 × 0.8 × 3 = 12, so
                    // the sum is 60, which equals 20 × 3.
                    position!.Wartosc!.BruttoPoRabacie = grossPrice * ratio * componentQuantity;
                    grossTotal += position!.Wartosc!.BruttoPoRabacie;
                }
                else
                {
                    decimal netPrice = componentPrice.CenaNetto;
                    position!.Wartosc!.NettoPoRabacie = netPrice * ratio * componentQuantity;
                    netTotal += position!.Wartosc!.NettoPoRabacie;
                }
            }
            // A nonzero result is the amount by which the stored position values miss the ordered
            // line total.
            if (grossPrices)
            {
                if (grossTotal != orderPosition.Price!.price_gross * orderPosition.quantity)
                {
                    return orderPosition.Price.price_gross * orderPosition.quantity - grossTotal;
                }
            }
            else if (netTotal != orderPosition.Price!.price_net * orderPosition.quantity)
            {
                return orderPosition.Price.price_net * orderPosition.quantity - netTotal;
            }
            return 0m;
        }

        /// <summary>
        /// Throws when no custom flag has the configured id, so the document is left without a flag
        /// in that case.
        /// </summary>
        private void AssignCustomFlag(Dokument document)
        {
            IFlagiWlasne customFlags = lazyHandle!.Value!.PodajObiektTypu<IFlagiWlasne>();
            int flagId = Settings.GetInt("");
            FlagaWlasna flag = (
                from item in customFlags.Dane!.Wszystkie()
                where item.Id == flagId
                select item).FirstOrDefault();
            if (flag == null)
            {
                throw new Exception($"Nie znaleziono flagi {flagId}");
            }
            document.FlagaWlasna = flag;
        }

        /// <summary>
        /// Resolves the id from the symbol, then loads the item and returns its business object
        /// from Znajdz; a missing id throws with both the id and the symbol in the message.
        /// </summary>
        private IAsortyment FindItemBySymbol(string symbol, int warehouseId = 0)
        {
            int productId = GetProductIdBySymbol(symbol, warehouseId);
            var item = (
                from entry in iAsortymenty.Dane.Wszystkie()
                where entry.Id == productId
                select entry).FirstOrDefault();
            if (item == null)
            {
                throw new Exception($"Asortyment {productId} o symbolu {symbol} nie istnieje.");
            }
            return iAsortymenty!.Znajdz(item);
        }

        /// <summary>
        /// Works the same way as the symbol lookup, but resolves the id from the whole order line.
        /// </summary>
        private IAsortyment FindItemByOrderPosition(OrderPosition orderPosition, int warehouseId = 0)
        {
            int productId = ResolveOrderPositionId(orderPosition, warehouseId);
            var item = (
                from entry in iAsortymenty.Dane.Wszystkie()
                where entry.Id == productId
                select entry).FirstOrDefault();
            if (item == null)
            {
                throw new Exception($"Asortyment {productId} o symbolu {orderPosition.symbol} nie istnieje.");
            }
            return iAsortymenty!.Znajdz(item);
        }

        /// <summary>
        /// Reads the boolean stored for the row whose device number matches the argument.
        /// </summary>
        private bool IsSqlOptionEnabled(int deviceNumber)
        {
            return sqlSrv.GetValue<bool>($"SELECT [_pozegna_sie_z_optima] from [bd_fin].dbo.[fk_pozegnanie_sie_z_optima] WHERE [_numer_urzadzenia] = {deviceNumber}");
        }
    }
}
