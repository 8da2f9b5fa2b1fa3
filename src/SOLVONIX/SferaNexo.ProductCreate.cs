/*
 * Creates a goods item in the InsERT nexo database from a Product and returns its Id. UtworzTowar
 * checks the input, builds the item from the default goods template, and saves it once. It then
 * adds prices, barcodes, mass, categories, model, attribute text, images and manufacturer, and
 * saves again. Only after that second save succeeds are category links and custom-field columns
 * written, through direct SQL on sqlSrv using the new Id. The helpers share lazyHandle, sqlSrv,
 * Settings and the zrodloCech flags. LoadCustomFieldValues reads the standard custom-field row
 * back into id/value pairs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using Broker;
using Broker.BrokerTypes;
using static SOLVONIX.ConfigEnums;
using InsERT;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.Asortymenty.UI;
using InsERT.Moria.Dokumenty;
using InsERT.Moria.Model.Operacje;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.ModelDanych.Parametry;
using InsERT.Moria.Zdjecia;
using Newtonsoft.Json;

namespace SOLVONIX
{
    public partial class SferaNexo : Sfera
    {
        /// <summary>
        /// Returns the Id of the saved item. It throws on a duplicate or missing symbol, a symbol
        /// over 64 characters, a missing name, or a failed final save.
        /// </summary>
        public override int UtworzTowar(Product product)
        {
            if (CzyTowarIstnieje(product.symbol))
                throw new Exception("Towar o podanym symbolu już istnieje " + product.symbol);
            if (String.IsNullOrWhiteSpace(product.symbol)) throw new Exception("Nie określono symbolu produktu");
            if (product.symbol.Length > 64) throw new Exception("Maksymalna długość symbolu Produktu to 64 znaki");
            if (String.IsNullOrWhiteSpace(product.name)) throw new Exception("Nie określono nazwy produktu");

            var mapaAsortymentow = lazyHandle.Value.PodajObiektTypu<IAsortymenty>();
            var szablonyAsortymentow = lazyHandle.Value.PodajObiektTypu<ISzablonyAsortymentu>();
            var rodzajeAsortymentu = lazyHandle.Value.PodajObiektTypu<IRodzajeAsortymentu>();
            // A missing ProductFilter setting gives an empty filter, whose null flags leave the
            // template's shop, auction and mobile values unchanged.
            var productFilter = Settings.GetObject<ProductFilter>("ProductFilter") ?? new ProductFilter();

            // Runs before any product field is copied, so whatever it changes in product is what
            // gets stored.
            if (Settings.GetBool("ZamianaWartosciAtrybutu")) ZamienAtrybutZWartoscia(product);

            using (var asortyment =
                   (IAsortyment) mapaAsortymentow.Utworz())
            {
                // The template is applied first so that every assignment below overrides its
                // defaults.
                asortyment.WypelnijNaPodstawieSzablonu(szablonyAsortymentow.DaneDomyslne.Towar);
                asortyment.Dane.Rodzaj = rodzajeAsortymentu.DaneDomyslne.Towar;
                asortyment.Dane.Symbol =product.symbol;
                asortyment.Dane.Nazwa = product.name.Truncate(255);

                // When attributes are the description source, Opis is left alone here because it
                // is later filled from the attribute names.
                if (zrodloCech != ZrodloCech.ZOpisow)
                {
                    // UPW_TowarNaZwa wins over the short description; both are cut to 4000
                    // characters.
                    if (Settings.GetBool("UPW_TowarNaZwa"))
                    {
                        asortyment.Dane.Opis = product.name.Truncate(4000);
                    }
                    else if (Settings.GetBool("UPW_DeklaracjeIpodawaneOpisy") &&
                             !String.IsNullOrEmpty(product.short_description))
                        asortyment.Dane.Opis = product.short_description.Truncate(4000);
                }

                // A null description keeps the template's full characteristic, while an empty
                // string clears it.
                if (product.description != null)
                    asortyment.Dane.PelnaCharakterystyka = product.description;

                if (productFilter.SklepInternetowy != null)
                    asortyment.Dane.SklepInternetowy =
                        (bool) productFilter.SklepInternetowy;
                if (productFilter.SerwisAukcyjny != null)
                    asortyment.Dane.SerwisAukcyjny =
                        (bool) productFilter.SerwisAukcyjny;
                if (productFilter.SprzedazMobilna != null)
                    asortyment.Dane.SprzedazMobilna =
                        (bool) productFilter.SprzedazMobilna;
                // Optional extension hook, called with the product and sqlSrv. Each returned
                // key/value pair is written as a custom field of the item, and a null or empty
                // result writes nothing.
                if (RtExtensions.MethodExists("Konfigurator"))
                {
                    dynamic configurator = new ExpandoObject();
                    configurator.Konfigurator = product;
                    configurator.Sqlsrv = sqlSrv;
                    Dictionary<string, string> wartosciUserFields = RtExtensions.Invoke<Dictionary<string, string>>("Konfigurator", configurator, new Dictionary<string, string>());
                    if (wartosciUserFields?.Any() ?? false)
                    {
                        foreach (var wartUser in wartosciUserFields)
                        {
                            SetItemCustomField(asortyment.Dane, wartUser.Key, wartUser.Value);
                        }
                    }
                }
                // The result of this first save is ignored; the final Zapisz further down decides
                // whether an Id is returned or an exception is thrown.
                asortyment.Zapisz();
                if (product.Price != null)
                {
                    // A vat_rate of -1 or lower means no rate was given. A rate that cannot be
                    // matched leaves the template's rates, and the purchase rate always copies the
                    // sales rate.
                    if (product.Price.vat_rate > -1)
                    {
                        var vat = MapToVatRateModel(FindVatRateByPercent(product.Price.vat_rate, null));
                        if (vat != null)
                        {
                            asortyment.Dane.StawkaVatSprzedaz = vat;
                            asortyment.Dane.StawkaVatKupno = asortyment.Dane.StawkaVatSprzedaz;
                        }
                    }
                    asortyment.Dane.CenaEwidencyjna = product.Price.price_net;
                    // Only the entry whose price list Id equals the CenaKlienta setting gets
                    // prices, rounded to two decimals. For example, net 12.3456 with gross 10
                    // gives net 12.35, and the gross is not set because it is below the net.
                    foreach (var pozycjaCennika in asortyment.Dane.PozycjeCennika)
                    {
                        if (pozycjaCennika.Cennik.Id == Settings.GetPrefixValueInt("CenaKlienta"))
                        {
                            pozycjaCennika.CenaNetto = Math.Round(product.Price.price_net, 2);
                            if (product.Price.price_gross >= product.Price.price_net)
                                pozycjaCennika.CenaBrutto =
                                    Math.Round(product.Price.price_gross, 2);
                        }
                    }

                    // Extra price lists are filled by name only when this setting is on and the
                    // product carries a non-empty mapping.
                    if ((Settings.GetBool("DodajCennikiDoZgodnychNazwKonfiguracji")) &&
                        (product.PriceMapping?.Any()??false))
                    {
                        ApplyPrices(product, asortyment.Dane.Id);
                    }
                }
                if (product.url != null) asortyment.Dane.StronaWWW = product.url;

                // KodKreskowyASYM picks where the symbol is copied. "Nazwa" overwrites the name
                // set earlier, "Opis" and "Uwagi" overwrite those fields, a "UP_" prefix names a
                // custom field, and "Ean" adds the symbol as a barcode.
                if (Settings.GetPrefixValue("KodKreskowyASYM") == "Nazwa")
                    asortyment.Dane.Nazwa = product.symbol;
                else if (Settings.GetPrefixValue("KodKreskowyASYM") == "Opis")
                    asortyment.Dane.Opis = product.symbol;
                else if (Settings.GetPrefixValue("KodKreskowyASYM") == "Uwagi")
                    asortyment.Dane.Uwagi = product.symbol;
                else if (Settings.GetPrefixValue("KodKreskowyASYM").IndexOf("UP_") == 0)
                    SetItemCustomField(asortyment.Dane,
                        Settings.GetPrefixValue("KodKreskowyASYM"), product.symbol);
                else if (Settings.GetPrefixValue("KodKreskowyASYM") == "Ean")
                {
                    // The barcode is added to the base unit's collection and then linked back to
                    // that unit as the owner of its base code.
                    var kodKreskowy = new KodKreskowy {Kod = product.symbol};
                    asortyment.Dane.PodstawowaJednostkaMiaryAsortymentu.KodyKreskowe.Add(kodKreskowy);
                    kodKreskowy.JednostkaMiaryAsortymentuZKodemPodstawowym = asortyment.Dane.PodstawowaJednostkaMiaryAsortymentu;
                }

                // In "Ean" mode the product's own ean is ignored, so the base unit receives the
                // symbol instead of a second barcode.
                if (Settings.GetPrefixValue("KodKreskowyASYM") != "Ean" && !String.IsNullOrEmpty(product.ean))
                {
                    var kodKreskowy = new KodKreskowy { Kod = product.ean };
                    asortyment.Dane.PodstawowaJednostkaMiaryAsortymentu.KodyKreskowe.Add(kodKreskowy);
                    kodKreskowy.JednostkaMiaryAsortymentuZKodemPodstawowym = asortyment.Dane.PodstawowaJednostkaMiaryAsortymentu;
                }
                
                // Zero or negative weight leaves the template mass.
                if (product.weight > 0)
                    asortyment.Dane.PodstawowaJednostkaMiaryAsortymentu.Masa = product.weight;
                if (product.categories != null && product.categories.Any())
                    AssignCategories(product, asortyment);
                if (!String.IsNullOrWhiteSpace(product.model))
                    asortyment.Dane.Model = FindOrCreateModel(product.model);
                // Attribute names are joined with ", ", so "red" and "XL" give "red, XL". This
                // overwrites Uwagi or Opis, including any symbol placed there above.
                if (product.attributes != null && product.attributes.Any())
                {
                    if (zrodloCech == ZrodloCech.ZUwag)
                    {
                        var uwagi = String.Join(", ", product.attributes.Select(cecha => cecha.name));
                        asortyment.Dane.Uwagi = uwagi;
                    }

                    if (zrodloCech == ZrodloCech.ZOpisow)
                    {
                        var opis= String.Join(", ", product.attributes.Select(cecha => cecha.name));
                        asortyment.Dane.Opis = opis;
                    }
                }
                // Obsługa obrazków
                if (product.images != null)
                {
                    // Images are added only when MediaDokumenty exists. They are named Grafika1,
                    // Grafika2 and so on in list order, each with a .jpg extension whatever their
                    // content.
                    if (asortyment.Dane.MediaDokumenty != null)
                    {
                        int nrGrafiki = 1; // Do nazwy grafiki
                        foreach(var obrazek in product.images)
                        {
                            IGaleriaZdjecObiektu galeriaZdjec = asortyment.PobierzGalerieZdjec();

                            // Dodawanie obrazka do galerii
                            galeriaZdjec.DodajZdjecie($"Grafika{nrGrafiki}", ".jpg", obrazek);

                            // Inkrementacja
                            nrGrafiki++;
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(product.manufacturer))
                {
                    // The manufacturer source defaults to Podmiot. Atrybut mode stores the name,
                    // cut to 255 characters, as a comparison-site attribute of type 0.
                    var producent = Settings.GetEnum("ZrodloProducent", ZrodloProducent.Podmiot, false);
                    if (producent == ZrodloProducent.Atrybut)
                    {
                        var nowyAtrybut =  lazyHandle.Value.PodajObiektTypu<AtrybutPorownywarekInternetowych>();

                        nowyAtrybut.Typ = 0;    
                        nowyAtrybut.Wartosc=  product.manufacturer.Truncate(255);
                        asortyment.Dane.AtrybutyPorownywarekInternetowych.Add(nowyAtrybut);
                    }
                    else
                    {
                        // A name that maps to no contractor adds nothing. A matched contractor
                        // becomes a supplier entry with role 2 in Podmiot mode and role 1
                        // otherwise.
                        var podmiot = MapujProducenta(product.manufacturer);
                        if (podmiot != null)
                        {
                            var po = asortyment.Dostawcy.Dodaj(podmiot,null,null);
                            po.Rola = (byte)(producent == ZrodloProducent.Podmiot ? 2 : 1);
                        }
                    }

                }

                // The SQL writes below need the Id of a successfully saved item; if this save
                // fails, the collected object errors are thrown instead.
                if (asortyment.Zapisz())
                {
                    if (product.attributes != null)
                    {
                        // Attribute names become category definitions only with the ZNazw source.
                        // This call replaces the item's existing category links.
                        if ((Settings.GetBool("CechyToKategoria") &&
                             zrodloKategorii != ZrodloKategorii.Cechy) || Settings.GetBool("EksportDoKategorii"))
                        {
                            if (zrodloCech == ZrodloCech.ZNazw)
                                SaveAttributeValues(asortyment.Dane.Id, product.attributes.Select(cecha => cecha.name));
                        }

                        // zrodloCech is tested as a bit flag, so this branch runs whenever the
                        // extended custom-field bit is set, together with any other bits.
                        if ((zrodloCech & ZrodloCech.ZRozszerzonychPolWlasnych) == ZrodloCech.ZRozszerzonychPolWlasnych)
                        {
                            SaveCustomFieldValues( asortyment.Dane.Id, product.attributes);
                        }
                    }

                    // The attribute set is added as a category named in angle brackets, so "Shoes"
                    // gives "<Shoes>". It is appended without deleting, and because it runs after
                    // the replacing call above, it survives.
                    if (zrodloCech == ZrodloCech.ZWartosci || zrodloCech == ZrodloCech.ZNazw)
                    {
                        if (!String.IsNullOrEmpty(product.attribute_set)) // Dodawanie tagu z nazwy grupy atrybutów
                        {
                            SaveAttributeValues(asortyment.Dane.Id, new[] {"<"+product.attribute_set+">"}, false);
                        }
                    }
                    return asortyment.Dane.Id;
                }

                throw new Exception(ObjectErrors.GetErrors(asortyment));
            }
        }

        /// <summary>
        /// Reads all models and matches the name exactly; a new model gets the same text as its
        /// name and full signature. A failed save throws with the model's errors.
        /// </summary>
        private Model FindOrCreateModel (string nazwa)
        {
            var mapaModeli = lazyHandle.Value.PodajObiektTypu<IModele>();
            var model = mapaModeli.Dane.Wszystkie().FirstOrDefault(z => z.Nazwa == nazwa);
            if (model == null)
            {
                var nowyModel = (IModel) mapaModeli.Utworz();
                nowyModel.Dane.Nazwa = nazwa;
                nowyModel.Dane.Sygnatura.PelnaSygnatura = nazwa;
                if (nowyModel.Zapisz())
                {
                    model = nowyModel.Dane;
                }
                else
                {
                    throw new Exception("Nie udało się utworzyć nowego modelu "+nazwa+". Powód: "+ObjectErrors.GetErrors(nowyModel));
                }
            }

            return model;
        }

        /// <summary>
        /// Every name is checked before the transaction starts, so an empty name or one over 50
        /// characters throws before any row changes. With zastap set to false, existing links are
        /// kept and the new ones are added.
        /// </summary>
        private void SaveAttributeValues(long idAsortymentu, IEnumerable<string> kategorie, bool zastap = true)
        {
            foreach (var defk in kategorie)
            {
                if (String.IsNullOrWhiteSpace(defk))
                {
                    throw new Exception("Nie określono nazwy definicji kategorii asortymentu");
                }

                if (defk.Length > 50)
                {
                    throw new Exception(
                        $"Nazwa definicji kategorii asortymentu przekracza 50 znaków ({defk.Truncate(50)})");
                }
            }

            sqlSrv.BeginTransaction();
            try
            {
                //Usuwanie definicji kategorii do asortymentu
                if (zastap)
                {
                    sqlSrv.Execute($@"
                        DELETE
                        FROM [dbo].DefinicjeKategoriiDoAsortymentu
                        WHERE IdAsortymentu = {idAsortymentu};
                    ");
                }
                foreach (var defk in kategorie)
                {
                    // Sprawdzanie czy istnieje definicja kategorii
                    var idDefk = sqlSrv.GetValue<int>($@"
                        SELECT Id
                        FROM [dbo].DefinicjeKategorii 
                        WHERE Nazwa = {SqlSrv.Escape(defk)}
                    ");
                    // Dodawanie definicji kategorii do asortymentu
                    if (idDefk == 0)
                    {
                        sqlSrv.Execute($@"
                            INSERT INTO [dbo].DefinicjeKategorii(Nazwa) 
                            VALUES ({SqlSrv.Escape(defk)})
                        ");
                        // The new definition's Id is read right after its insert, on the same
                        // connection and within the same transaction.
                        idDefk = sqlSrv.GetInsertedId();
                    }
                    sqlSrv.Execute($@"
                            INSERT INTO [dbo].DefinicjeKategoriiDoAsortymentu (IdDefinicji, IdAsortymentu)
                            VALUES ({idDefk},{idAsortymentu})
                        ");
                }

                sqlSrv.Commit();
            }
            catch (Exception ex)
            {
                // Any failure undoes the delete and every insert, then rethrows with the original
                // exception as the inner one.
                sqlSrv.Rollback();
                throw new Exception(ExceptionHelpers.GetExceptionDetails(ex, false), ex);
            }
        }

        /// <summary>
        /// Dodawanie nowych wartości pól własnych
        /// </summary>
        /// <param name="idAsortymentu">Ident. asortymentu</param>
        /// <param name="jednostki">Jednostki</param>
        private void SaveCustomFieldValues(long idAsortymentu, IEnumerable<IdNamePair> jednostki)
        {
            // Each pair's id is a field definition name and its name is the value to store. The
            // definitions come from the standard list, the extended list or both, depending on the
            // zrodloCech bits.
            var setter = new SqlSet();
            var cechy = new List<CustomFieldDefinition>();
            if ((zrodloCech & ZrodloCech.ZPolWlasnych) == ZrodloCech.ZPolWlasnych)
            {
                cechy.AddRange(customFields.Value);
            }
            if ((zrodloCech & ZrodloCech.ZRozszerzonychPolWlasnych) == ZrodloCech.ZRozszerzonychPolWlasnych)
            {
                cechy.AddRange(ExtendedCustomFields.Value);
            }

            if (!cechy.Any())
            {
                // Without any definition set, nothing could be matched, so the method throws.
                throw new Exception("Nie określono źródła cech/atrybutów do importu");
            }

            foreach (var atr in jednostki)
            {
                // The attribute id is matched to a definition name. An unknown id is skipped,
                // and a dictionary-type field throws before any update runs.
                var cech = cechy.Where(c => c.Name == atr.id).FirstOrDefault();
                if (cech == null)
                {
                    continue;
                }

                if (cech.Type == TypZaawansowanegoPolaWlasnego.Slownik)
                {
                    throw new NotImplementedException("Zmiana wartości słowniku nie wspierana w tej wersji");
                }

                setter.Add(cech.Index, atr.name);
            }
            // Every definition without a value is set to NULL, so the update rewrites the whole
            // set. With definitions A, B and C and only A supplied, B and C are cleared.
            foreach (var cech in cechy)
            {
                if (!setter.Exists(cech.Index))
                {
                    //Jeśli nie określiono wartości, pole zostanie wyczyszczone
                    setter.Add(cech.Index, new SqlKeyword("NULL"));
                }
            }
            // The v2 configuration switches the target table; the row is chosen by the item Id.
            sqlSrv.Execute($@"
                UPDATE {(konfiguracja_pol_wlasnych_v2 ?  "UPW_OptimaAttributes" : "UPW_Optima")}
                {setter}
                WHERE Id = {idAsortymentu}
            ");
        }
        /// <summary>
        /// Reads the standard UPW_Optima row only, whichever configuration is active. A missing row
        /// gives an empty list, and null or empty column values are skipped.
        /// </summary>
        private IEnumerable<IdNamePair> LoadCustomFieldValues(long idAsortymentu)
        {
            var listaAtrybutow = new List<IdNamePair>();
          var wartosci =  sqlSrv.GetRow($@"
                SELECT * FROM UPW_Optima
                WHERE Id = {idAsortymentu}
            ");

            if (wartosci != null)
            {
                foreach (var cecha in customFields.Value)
                {
                    var cechaVal = SqlSrv.IsNull(wartosci[cecha.Index]) ? null : wartosci[cecha.Index].ToString();
                    if (!String.IsNullOrEmpty(cechaVal)) listaAtrybutow.Add(new IdNamePair(cecha.Name, cechaVal));
                }
            }

            return listaAtrybutow;
        }
    }
}
