/*
 * Fills header parts of a sales document from a shop order using the Sfera business-object API. It
 * builds the delivery address, creates a document category, turns JPK_VAT code lists into flag
 * values, and picks the organizational unit a document belongs to. The instance helpers get their
 * repositories from the shared lazyHandle. Where RtExtensions exposes a hook by name, that hook
 * can adjust the address or choose the branch.
 */
using Broker;
using Broker.BrokerTypes;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.ModelOrganizacyjny;
using InsERT.Moria.Uzytkownicy;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using Document = InsERT.Moria.ModelDanych.Dokument;

namespace SOLVONIX
{
    public partial class SferaNexo : Sfera
    {
        /// <summary>
        /// Replaces the document's delivery place with a new AdresHistoria built from the order's
        /// shipping customer, and sets its country from the caller.
        /// </summary>
        private static void FillDeliveryAddress(Order order, Document document, Panstwo country)
        {
            document.MiejsceDostawy = new AdresHistoria();
            // The condition reduces to "names differ OR XlAddressAlwaysFullName is on". For
            // example, payment "Jan Kowalski", shipping "Jan Kowalski" and the setting off give an
            // empty name. If the shipping name is "Anna Nowak" instead, it becomes the name, cut
            // to 128 characters.
            document.MiejsceDostawy.Nazwa = !(!(order.CustomerPayment.GetFullName() != order.CustomerShipping.GetFullName()) && !Settings.GetBool("XlAddressAlwaysFullName")) ? order.CustomerShipping.GetFullName().Truncate(128) : "";
            if (!string.IsNullOrEmpty(document.MiejsceDostawy.Nazwa))
            {
                document.MiejsceDostawy.Linia1 = document.MiejsceDostawy.Nazwa;
                document.MiejsceDostawy.Linia2 = order.CustomerShipping.address.Truncate(128);
                // Trim runs after Truncate, so an empty postcode or city loses its joining space.
                // The result can then be shorter than 128 characters.
                document.MiejsceDostawy.Linia3 = (order.CustomerShipping.postcode + " " + order.CustomerShipping.city).Truncate(128).Trim();
            }
            else
            {
                document.MiejsceDostawy.Linia1 = order.CustomerShipping.address.Truncate(128);
                document.MiejsceDostawy.Linia2 = (order.CustomerShipping.postcode + " " + order.CustomerShipping.city).Truncate(128).Trim();
            }
            document.MiejsceDostawy.Panstwo = country;
            // The hook gets the order and the same address object the document now holds. Its bool
            // result, defaulting to false, is discarded.
            if (RtExtensions.MethodExists("TruncateOrderCustomersAddress"))
            {
                dynamic parameters = new ExpandoObject();
                parameters.Order = order;
                parameters.Address = document.MiejsceDostawy;
                RtExtensions.Invoke<bool>("TruncateOrderCustomersAddress", parameters, false);
            }
        }

        /// <summary>
        /// Always creates and saves a new category, even if one with this name already exists. A
        /// null name throws NullReferenceException at the length check.
        /// </summary>
        private KategoriaDokumentu GetOrCreateDocumentCategory(string categoryName, Konfiguracja configuration)
        {
            int categoryId = 0;
            // The log entry is written before validation, so it also appears for names that are
            // rejected.
            EventLog.Write("Dodawanie nowej kategorii o nazwie \"" + categoryName + ".", EventLog.EventType.Information);
            // Names over 64 characters are rejected before any repository is requested, so nothing
            // is created.
            if (categoryName.Length > 64)
            {
                throw new Exception("Nie dodano nowej kategorii o nazwie " + categoryName + ", ponieważ maksymalna długość nazwy kategorii to 64 znaki i ta jest za długa.");
            }
            IKategorieDokumentow ikategorieDokumentow = this.lazyHandle.Value.PodajObiektTypu<IKategorieDokumentow>();
            IKonfiguracje ikonfiguracje = this.lazyHandle.Value.PodajObiektTypu<IKonfiguracje>();
            using (IKategoriaDokumentu ikategoriaDokumentu = ikategorieDokumentow.Utworz())
            {
                ikategoriaDokumentu.Dane.Nazwa = categoryName;
                // Links the category to fourteen fixed default configurations, from customer
                // orders and invoice kinds through receipts to goods issues.
                ikategoriaDokumentu.Dane.Konfiguracje.Add(ikonfiguracje.DaneDomyslne.ZamowienieOdKlienta);
                ikategoriaDokumentu.Dane.Konfiguracje.Add(ikonfiguracje.DaneDomyslne.FakturaDetaliczna);
                ikategoriaDokumentu.Dane.Konfiguracje.Add(ikonfiguracje.DaneDomyslne.FakturaProForma);
                ikategoriaDokumentu.Dane.Konfiguracje.Add(ikonfiguracje.DaneDomyslne.FakturaUproszczona);
                ikategoriaDokumentu.Dane.Konfiguracje.Add(ikonfiguracje.DaneDomyslne.FakturaVAT);
                ikategoriaDokumentu.Dane.Konfiguracje.Add(ikonfiguracje.DaneDomyslne.FakturaVATMarza);
                ikategoriaDokumentu.Dane.Konfiguracje.Add(ikonfiguracje.DaneDomyslne.FakturaVATZaliczkowa);
                ikategoriaDokumentu.Dane.Konfiguracje.Add(ikonfiguracje.DaneDomyslne.Paragon);
                ikategoriaDokumentu.Dane.Konfiguracje.Add(ikonfiguracje.DaneDomyslne.ParagonFiskalny);
                ikategoriaDokumentu.Dane.Konfiguracje.Add(ikonfiguracje.DaneDomyslne.ParagonImienny);
                ikategoriaDokumentu.Dane.Konfiguracje.Add(ikonfiguracje.DaneDomyslne.WydanieZewnetrzne);
                ikategoriaDokumentu.Dane.Konfiguracje.Add(ikonfiguracje.DaneDomyslne.WydanieZewnetrzneZVAT);
                ikategoriaDokumentu.Dane.Konfiguracje.Add(ikonfiguracje.DaneDomyslne.WydanieMiedzymagazynowe);
                ikategoriaDokumentu.Dane.Konfiguracje.Add(ikonfiguracje.DaneDomyslne.RozchodWewnetrzny);
                // Adds the caller's configuration only if it is not one of the defaults above, so
                // the list holds no duplicate entry.
                if (!ikategoriaDokumentu.Dane.Konfiguracje.Where(ielem => ielem == configuration).Any())
                {
                    ikategoriaDokumentu.Dane.Konfiguracje.Add(configuration);
                }
                // A failed save throws, carrying the operation's error text, and the using block
                // still disposes the object.
                if (!ikategoriaDokumentu.Zapisz())
                {
                    throw new Exception("Nie dodano nowej kategorii. Operacja zwrocila blad: " + ikategoriaDokumentu.BladOperacji());
                }
                // The Id is read inside the using block, while the business object is still open.
                categoryId = ikategoriaDokumentu.Dane.Id;
            }
            // Reloads the saved entity by Id from the repository. First throws if no match is
            // found.
            return ikategorieDokumentow.Dane.Wszystkie().Where(ielem => ielem.Id == categoryId).First();
        }

        /// <summary>
        /// Sorts each code into one of two flag sets by OR-ing its flag in. Both outputs start at
        /// None, so an empty list returns None and None. Repeated codes change nothing.
        /// </summary>
        private void MapJpkVatFlags(IEnumerable<IdNamePair> codes, out GrupaAsortymentuJpkVat groups, out ProceduryJpkVat procedures)
        {
            groups = GrupaAsortymentuJpkVat.None;
            procedures = ProceduryJpkVat.None;
            foreach (IdNamePair idNamePair in codes)
            {
                // Matching is exact and case-sensitive. For example, the codes "WSTO_EE" and "TP"
                // give procedures = WstoEe and groups = Tp. Plain "WSTO" goes to groups, not
                // procedures.
                switch (idNamePair.id)
                {
                    case "WSTO_EE":
                        procedures |= ProceduryJpkVat.WstoEe;
                        break;
                    case "ART_CZYNNOSCI_PROSTE":
                        procedures |= ProceduryJpkVat.ArtCzynnosciProste;
                        break;
                    case "MR_T":
                        procedures |= ProceduryJpkVat.MrT;
                        break;
                    case "ART_ROLNICZE":
                        procedures |= ProceduryJpkVat.ArtRolnicze;
                        break;
                    case "BenzynySilnikowe":
                        procedures |= ProceduryJpkVat.BenzynySilnikowe;
                        break;
                    case "Wyroby":
                        procedures |= ProceduryJpkVat.Wyroby;
                        break;
                    case "Pojazdy":
                        procedures |= ProceduryJpkVat.Pojazdy;
                        break;
                    case "BenzynySilnikoweBezalowiowe":
                        procedures |= ProceduryJpkVat.BenzynySilnikoweBezalowiowe;
                        break;
                    case "CzescCzlonPojazdSam":
                        procedures |= ProceduryJpkVat.CzescCzlonPojazdSam;
                        break;
                    case "MR_UZ":
                        procedures |= ProceduryJpkVat.MrUz;
                        break;
                    case "I_42":
                        procedures |= ProceduryJpkVat.I42;
                        break;
                    case "TelewizjaSatelitarna":
                        procedures |= ProceduryJpkVat.TelewizjaSatelitarna;
                        break;
                    case "I_63":
                        procedures |= ProceduryJpkVat.I63;
                        break;
                    case "WDT":
                        procedures |= ProceduryJpkVat.Wdt;
                        break;
                    case "AlkoholEtylowy":
                        groups |= GrupaAsortymentuJpkVat.AlkoholEtylowy;
                        break;
                    case "Sprzet":
                        groups |= GrupaAsortymentuJpkVat.Sprzet;
                        break;
                    case "Telefony":
                        groups |= GrupaAsortymentuJpkVat.Telefony;
                        break;
                    case "WEW":
                        groups |= GrupaAsortymentuJpkVat.Wew;
                        break;
                    case "WSTO":
                        groups |= GrupaAsortymentuJpkVat.Wsto;
                        break;
                    case "TP":
                        groups |= GrupaAsortymentuJpkVat.Tp;
                        break;
                    case "SW":
                        groups |= GrupaAsortymentuJpkVat.Sw;
                        break;
                    case "NapojeAlkoholowe":
                        groups |= GrupaAsortymentuJpkVat.NapojeAlkoholowe;
                        break;
                    case "Odpady":
                        groups |= GrupaAsortymentuJpkVat.Odpady;
                        break;
                    case "GazZiemny":
                        groups |= GrupaAsortymentuJpkVat.GazZiemny;
                        break;
                    case "BileteLotnicze":
                        groups |= GrupaAsortymentuJpkVat.BileteLotnicze;
                        break;
                    case "OlejOpalowy":
                        groups |= GrupaAsortymentuJpkVat.OlejOpalowy;
                        break;
                    case "OlejOpalowyDieslowskiMiesz":
                        groups |= GrupaAsortymentuJpkVat.OlejOpalowyDieslowskiMiesz;
                        break;
                    // Any id not listed throws, and flags gathered from earlier codes are not
                    // returned to the caller.
                    default:
                        throw new Exception("Nie odnaleziono parametru do rozbijania zwróconych procedur JPK_VAT: " + idNamePair.id + ".");
                }
            }
        }

        /// <summary>
        /// Resolves the unit in three steps: a branch chosen by the extension hook, then the
        /// matching user's default branch, then the first headquarters record.
        /// </summary>
        private JednostkaOrganizacyjna FindDefaultUnit(Order order)
        {
            // The hook is consulted only for a non-null order.
            if ((order != null) && RtExtensions.MethodExists("GetOrderOddzialId"))
            {
                int oddzialId = RtExtensions.Invoke<int>("GetOrderOddzialId", order, 0);
                // An id of zero or below falls through to the user lookup. A positive id with no
                // matching branch returns null without trying the later steps.
                if (oddzialId > 0)
                {
                    IOddzialy ioddzialy = this.lazyHandle.Value.PodajObiektTypu<IOddzialy>();
                    return ioddzialy.Dane.Wszystkie().FirstOrDefault(ielem => ielem.Id == oddzialId);
                }
            }
            // Finds the user whose login equals dataSourceName, ignoring case via ToLower on both
            // sides, and takes the first match.
            Uzytkownik uzytkownik = this.lazyHandle.Value.PodajObiektTypu<IUzytkownicy>().Dane.Wszystkie().FirstOrDefault(iuzyt => iuzyt.Login.ToLower() == this.dataSourceName.ToLower());
            if (uzytkownik != null && uzytkownik.DomyslnyOddzial != null)
            {
                return uzytkownik.DomyslnyOddzial;
            }
            // Last resort: the first Centrala in enumeration order, or null if none exist.
            ICentrale icentrale = this.lazyHandle.Value.PodajObiektTypu<ICentrale>();
            return icentrale.Dane.Wszystkie().FirstOrDefault<Centrala>();
        }
    }
}
