/*
 * Turns an order position into a one-off service in the Sfera and finds or creates an active
 * company by short name. Both methods get their business objects from lazyHandle, fill in the
 * data, save it, and raise an exception when the save fails, returning the saved data object.
 */
namespace SOLVONIX;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Dynamic;
using System.Linq.Expressions;

using Broker;
using Broker.BrokerTypes;

using App.Resources2;

using InsERT.Moria.Asortymenty;
using InsERT.Moria.Sfera;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;

/// <summary>
/// Wersja systemu SferaNexo od INSERT
/// </summary>
public partial class SferaNexo : Sfera
{
    public AsortymentHistoria UtworzUslugeJednorazowa(OrderPosition pozycja, Order order)
    {
        // pozycja zamówienia tworzona jest zawsze jako usługa jednorazowa

        IAsortymentyJednorazowe AsortymentyJednorazowe = lazyHandle.Value.PodajObiektTypu<IAsortymentyJednorazowe>();
        using (IAsortymentJednorazowy pozycjaBusiness = AsortymentyJednorazowe.Utworz())
        {
            // nazwa pozycji na zamówieniu
            pozycjaBusiness.Dane.Nazwa = pozycja.name.Truncate(255);

            // opis pozycji
            String OpisMaszynyTMP = pozycja.notes?.Truncate(4000) ?? StringTable.TextItem21();
            // Optional hook: if a method is registered under this name, it gets the position, the
            // order and the current description in an expando object, and its result replaces the
            // description.
            if (RtExtensions.MethodExists(PropertyConstants.OpisPozycjiDoSync))
            {
                var parametry = new ExpandoObject();
                var wartosci = (IDictionary<string, object>)parametry;
                wartosci[StringTable.PositionParameterName()] = pozycja;
                wartosci[StringTable.OrderParameterName()] = order;
                wartosci[StringTable.DescriptionParameterName()] = OpisMaszynyTMP;
                OpisMaszynyTMP = RtExtensions.Invoke<string>(PropertyConstants.OpisPozycjiDoSync, (dynamic)parametry, OpisMaszynyTMP);
            }

            pozycjaBusiness.Dane.Opis = OpisMaszynyTMP;
            //Ustaw jednostkę
            pozycjaBusiness.UstawJednostkeMiary(iJednostkiMiar.DaneDomyslne.Sztuka);
            try
            {
                //Zapisz usługę
                if (!pozycjaBusiness.Zapisz())
                {
                    // This exception is caught just below and wrapped again, so the caller sees
                    // the info prefix, then the service-error prefix, then the save error text.
                    throw new Exception(PropertyConstants.B__bladUslugi + pozycjaBusiness.Blad());
                }
            }
            catch (Exception e)
            {
                throw new Exception(PropertyConstants.B__InfoMessageEx + e.Message);
            }
            return pozycjaBusiness.Dane;
        }
    }

    public Podmiot MapujProducenta(String nazwa)
    {
        String producent = nazwa;
        IPodmioty iPodmioty = lazyHandle.Value.PodajObiektTypu<IPodmioty>();
        if (string.IsNullOrEmpty(producent))
        {
            // An empty or null name gives no producer, and nothing is looked up or saved.
            return null;
        }
        else
        {
            // Only active entries are matched, by short name and ignoring case, and the first hit
            // wins; an inactive match leads to a new company.
            Podmiot firma = iPodmioty.Dane.Wszystkie().Where(f => string.Compare(f.NazwaSkrocona, producent, true) == 0 && f.Aktywny).FirstOrDefault();
            using (IPodmiot pozycjaBusiness = ((firma != null) ? iPodmioty.Znajdz(firma) : iPodmioty.UtworzFirme()))
            {
                if (firma == null)
                {
                    pozycjaBusiness.Dane.NazwaSkrocona = producent;
                    pozycjaBusiness.Dane.RodzajKontrahenta = 1;
                }

                // An existing company is saved too, although nothing was changed on it.
                if (!pozycjaBusiness.Zapisz())
                {
                    throw new Exception(pozycjaBusiness.Blad() );
                }
                return pozycjaBusiness.Dane;
            }
        }
    }
}
