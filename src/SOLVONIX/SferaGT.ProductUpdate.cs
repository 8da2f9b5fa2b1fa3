/*
 * Updates an existing Subiekt GT item, loaded through the InsERT Sfera object model, from an
 * incoming Product, and then writes its attribute rows directly with SQL. AktualizujTowar loads
 * the item by symbol and copies each non-null Product field onto it, using ApplyProductPrices for
 * prices and DodajZnajdzProducenta for the manufacturer. It then runs an optional extension hook
 * and saves the item before any attributes are written, because DodajCechyDoTowaru and the
 * attribute-group helpers key their SQL on the saved identifier. Settings flags and the shared
 * fields zrodloCech and zrodloKategorii decide which steps run. Other helpers list product
 * categories, set a symbol or barcode by SQL, and delete a document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Broker.BrokerTypes;
using Newtonsoft.Json;
using System.Data;
using System.Dynamic;
#nullable disable

namespace SOLVONIX
{
    public partial class SferaGT : Sfera
    {
        public override int AktualizujTowar(Product product)
        {
            int idTw = PobierzIdTowaru(product.symbol);

            InsERT.Towar twr = towary.Wczytaj(idTw);

            // Runs before any field of twr is changed.
            if (Settings.GetBool(SferaGTKey.DopiszNotatkePrzyZmianieCen))
            {
                LogUnmappableText(product);
            }

            //nazwa
            if (product.name != null)
            {
                // The name is cut to 50 characters. When UstawOpis is on, the same name also fills
                // Opis up to 250 characters, and that blocks the short-description branch below.
                twr.Nazwa = product.name.Truncate(50);

                if (Settings.GetBool(SferaGTKey.UstawOpis))
                {
                    twr.Opis = product.name.Truncate(250);
                }
            }

            //ceny
            if (product.Price != null)
            {
                ApplyProductPrices(product, twr);
            }

            //strona www
            if (product.url != null)
            {
                twr.WWW = product.url;
            }

            //opis
            if (product.description != null)
            {
                twr.Charakterystyka = WyczyscHtml(product.description);
            }

            //opis krótki
            if (product.short_description != null && Settings.GetBool(SferaGTKey.IstniejacyNazwaDuza) && !Settings.GetBool(SferaGTKey.UstawOpis))
            {
                // Reached only when IstniejacyNazwaDuza is on and UstawOpis is off, so the name
                // and short_description never both write Opis in one call.
                twr.Opis = product.short_description.Truncate(250);
            }

            //waga
            if ((product.weight ?? 0) > 0)
            {
                // A null, zero or negative weight leaves the stored mass unchanged.
                twr.Masa = product.weight.Value;
            }

            //ean
            if (Settings.GetString(SferaGTKey.UstawSymbolTowaruNa) != SferaGTStatus.SymbolTowaruNaKod && !string.IsNullOrWhiteSpace(product.ean))
            {
                // The barcode is skipped in SymbolTowaruNaKod mode, where NadajSymbolTw writes the
                // symbol into the barcode table instead.
                twr.KodyKreskowe.Podstawowy = product.ean;
            }

            //zdjęcia
            if (product.images != null && product.images.Count > 0)
            {
                // Old photos are removed only when the product brings at least one new image; a
                // null or empty list keeps the existing photos.
                if (twr.Zdjecia.Liczba > 0) //usuwam stare zdjęcia
                {
                    // Each pass clears the first photo: its main flag is unset before Usun, and
                    // any call that throws is swallowed. The count is read once before the
                    // loop, so every photo is removed.
                    int liczbaZdjec = twr.Zdjecia.Liczba;
                    for (int i = 0; i < liczbaZdjec + 1; i++)
                    {
                        try //musi być dodany try catch gdyż powoduje to wyjątek
                        {
                            ((InsERT.TwZdjecie)twr.Zdjecia[1]).Glowne = false;
                            twr.Zdjecia[1].Usun();
                        }
                        catch { }
                    }
                }

                // The flag starts true so only the first image added is marked main. With three
                // images, the first gets Glowne = true and the other two are added without setting
                // it, so the order of product.images decides the main photo.
                bool MainPhotoHasBeenUploaded = true;
                foreach (byte[] image in product.images)//iteruje po zdjęciach i dodaje je do towaru w insercie
                {
                    InsERT.TwZdjecie zdj = twr.Zdjecia.Dodaj(image);

                    if (MainPhotoHasBeenUploaded)
                    {
                        MainPhotoHasBeenUploaded = false;
                        zdj.Glowne = true;
                    }
                }
            }

            //kategorie("cechy lub grupy")
            if (product.categories != null)
            {
                UstawKategorieTw(product, ref twr);
            }

            //producent
            if (product.manufacturer != null)
            {
                // An empty or null manufacturer name makes DodajZnajdzProducenta return null, so
                // ProducentId is set to null.
                twr.ProducentId = DodajZnajdzProducenta(product.manufacturer);
            }

            // The hook runs before the first save and receives the product under "attributes" and
            // the live item under "towar", so changes it makes to twr are saved next. A false
            // result throws, and the item is not saved.
            if (RtExtensions.MethodExists(SferaGTKey.TowarAktualizujCenaMetoda))
            {
                dynamic dynJson = new ExpandoObject();
                dynJson.attributes = product;
                dynJson.towar = twr;

                if (!RtExtensions.Invoke<bool>(SferaGTKey.TowarAktualizujCenaMetoda, dynJson, true))
                {
                    throw new Exception("Rozszerzenie aktualizacji towaru zakończyło się błędem.");
                }
            }

            // The identifier is read after this save and is the key that the SQL attribute helpers
            // below use.
            twr.Zapisz();
            int idTow = twr.Identyfikator;

            if (Settings.GetBool(SferaGTKey.WyczyscHtml))
            {
                ZamienAtrybutZWartoscia(product);
            }

            //dodanie cechy do towaru
            if (product.attributes != null && Settings.GetBool(SferaGTKey.UstawAtrybuty))
            {
                // zrodloCech picks where attribute names go: custom fields, the Uwagi text, or the
                // Opis text. Any other value writes none of them.
                if (zrodloCech == ZrodloCech.ZPolWlasnych || zrodloCech == ZrodloCech.ZRozszerzonychPolWlasnych)
                {
                    ApplyCustomFields(twr, product.attributes);
                }
                else if (zrodloCech == ZrodloCech.ZUwag)
                {
                    SetAttributeText(twr, product.attributes, false);
                }
                else if (zrodloCech == ZrodloCech.ZOpisow)
                {
                    SetAttributeText(twr, product.attributes, true);
                }

                if (zrodloKategorii != ZrodloKategorii.Cechy)
                {
                    // When categories do not come from Cechy, attribute names are also stored as
                    // attribute rows. The default nadpisz = true first deletes every existing
                    // attribute row of the item.
                    DodajCechyDoTowaru(idTow, product.attributes.Select(x => x.name));
                }

                // A second save persists the attribute text or custom fields set on twr after the
                // first save.
                twr.Zapisz();
            }

            // The attribute set is kept as a feature named in square brackets, e.g. "Shoes"
            // becomes "[Shoes]". A different previous bracketed feature is removed first, and the
            // new one is added with nadpisz = false so other features stay.
            if (!string.IsNullOrEmpty(product.attribute_set))
            {
                string atrGrupa = PobierzGrupeAtrybutow(idTow);

                if (atrGrupa != product.attribute_set)
                {
                    if( !string.IsNullOrEmpty(atrGrupa))
                    {
                        UsunCecheTowaru(idTow, "[" + atrGrupa + "]");
                    }
                    DodajCechyDoTowaru(idTow, new string[] { "[" + product.attribute_set + "]" }, false);
                }
            }

            twr.Zamknij();

            return idTow;
        }

        /// <summary>
        /// Ustawia cenę towaru w obiekcie w Sferze.
        /// </summary>
        private void ApplyProductPrices(Product produkt, InsERT.Towar tw, bool deleteMarza = false)
        {
            // VAT is resolved before any price is touched, so a rate missing in the program throws
            // with all price levels unchanged. Purchase VAT is copied from sales VAT.
            IdNamePairMapping priceMapping = Settings.GetObject<IdNamePairMapping>(SferaGTKey.CenyMapowanie);

            StawkaVAT vat = FindVatRateByValue(produkt.Price.vat_rate, null);

            if (vat == null)
                throw new Exception("Brak stawki vat o wartości: " + produkt.Price.vat_rate + "% w programie");

            tw.SprzedazVatId = vat.id;
            tw.ZakupVatId = tw.SprzedazVatId;

            tw.VatZakJakPrzySp = true;

            foreach (InsERT.TwCena cena in tw.Ceny)
            {
                // The price level whose Id equals the KopiujCene value gets the gross price.
                // deleteMarza zeroes margin and markup, and AktualizujTowar leaves it at false.
                if (cena.Id == Settings.GetPrefixValueInt(SferaGTKey.KopiujCene))
                {
                    cena.Brutto = produkt.Price.price_gross;
                    if (deleteMarza)
                    {
                        cena.Marza = 0;
                        cena.Narzut = 0;
                    }
                }

                // Checked for every price level. Each map item links a source key to a level
                // number: with key "2" and value "3", level 3 gets PriceMapping["2"].price_gross.
                // This runs after the KopiujCene step, so a mapped price overwrites it on the same
                // level. A non-numeric value id makes Convert.ToInt32 throw.
                if (Settings.GetBool(SferaGTKey.KopiujCenyMapowanie) && priceMapping?.Items?.Any() == true && produkt.PriceMapping?.Any() == true)
                {
                    //Mapowanie cen
                    foreach (var mapItem in priceMapping.Items)
                    {
                        string sferaCenaNr = mapItem.key.id;
                        int towarCenaNr = Convert.ToInt32(mapItem.value.id);
                        if (produkt.PriceMapping.ContainsKey(sferaCenaNr) && cena.Id == towarCenaNr)
                        {
                            cena.Brutto = produkt.PriceMapping[sferaCenaNr].price_gross;
                            if (deleteMarza)
                            {
                                cena.Marza = 0;
                                cena.Narzut = 0;
                            }
                        }
                    }
                }
            }
        }

        private void SetAttributeText(InsERT.Towar tw, List<IdNamePair> attributes, bool doOpisu)//ustawia wartości do towaru(opisu lub uwag) na podstawie jsona
        {
            // Names are joined with ";", e.g. "red" and "XL" give "red;XL". Null attributes give
            // an empty string, which clears the target field.
            string wartosc = attributes == null ? "" : string.Join(";", attributes.Select(x => x.name));

            // Text over 254 characters throws before either field is changed.
            if (wartosc?.Length > 254)
            {
                throw new Exception("Za długi opis w atrybucie o nazwie \"" + (doOpisu ? "Opis" : "Uwagi") + "\". Max długość w Sferze to 254.");
            }

            if (doOpisu)
            {
                tw.Opis = wartosc;
            }
            else
            {
                tw.Uwagi = wartosc;
            }
        }

        protected int? DodajZnajdzProducenta(string producent)
        {
            int wynik = 0;

            if (string.IsNullOrEmpty(producent))
                return null;

            // Looks for an existing contractor whose contact value equals the name cut to 50
            // characters, using the filter values shown. A result of 0 or less is treated as not
            // found.
            wynik = sqlSrv.GetValue<int>(@$"select top 1 Kon_KontrahentId from cdn.Kontrahenci join cdn.ModelKontaktu on Kon_KontrahentId = MK_BsoNumer and Kon_Typ = MK_Typ where Kon_Typ9 = 128 and Mk_Wartosc = {SqlSrv.Escape(producent.Truncate(50))} and MK_RodzajPola = 2 and MK_Tytul = ''");

            if (wynik > 0)
            {
                return wynik;
            }
            else
            {
                InsERT.KontrahenciManager manager = Subiekt.Value.KontrahenciManager;
                // No match creates a supplier with the full name, a 50-character short name, and a
                // symbol from the first 20 characters, trimmed.
                InsERT.Kontrahent kh = manager.DodajKontrahenta();
                kh.Nazwa = producent.Truncate(50);
                kh.NazwaPelna = producent;
                kh.Symbol = producent.Truncate(20).Trim();
                kh.Typ = InsERT.KontrahentTypEnum.gtaKontrahentTypDostawca;
                kh.Zapisz();
                wynik = kh.Identyfikator;
                kh.Zamknij();
                return wynik;
            }
        }

        protected void DodajCechyDoTowaru(int idTw, IEnumerable<string> cechy, bool nadpisz = true)
        {
            // All names are validated before the transaction starts, so an empty or
            // over-50-character name throws without deleting anything.
            foreach (string cecha in cechy)
            {
                if (string.IsNullOrWhiteSpace(cecha))
                {
                    throw new Exception("Istnieje cecha, która ma nazwę pustą lub białe znaki.");
                }

                if (cecha.Length > 50)
                {
                    throw new Exception("Cecha " + cecha + " ma zbyt długą nazwę (>50znaków). ");
                }
            }

            // Every statement below shares one transaction; any failure rolls them all back and
            // rethrows.
            sqlSrv.BeginTransaction();
            try
            {

                if (nadpisz)
                {
                    sqlSrv.Execute(@$"delete from CDN.Atrybuty where Atr_ObiNumer = {idTw}");
                }

                foreach (string cecha in cechy)
                {
                    int cechaID = sqlSrv.GetValue<int>(@$"select top 1 Atg_AtgId from cdn.AtrybutyGrupy where Atg_Nazwa = {SqlSrv.Escape(cecha)} ");

                    // An unknown name creates a new group whose id is the table's highest id plus
                    // one (1 on an empty table).
                    if (cechaID == 0)
                    {
                        cechaID = sqlSrv.GetValue<int>($@"select isnull(max(Atg_AtgId)+1,1) from CDN.AtrybutyGrupy");
                        sqlSrv.Execute($@"insert into cdn.AtrybutyGrupy (Atg_AtgId, Atg_Nazwa) values ({cechaID}, {SqlSrv.Escape(cecha)})");
                        sqlSrv.Execute($@"insert into CDN.Atrybuty (Atr_ObiNumer, Atr_AtgId) values ((select isnull(max(Atr_ObiNumer)+1,1) from CDN.Atrybuty), {cechaID})");
                    }

                    // The row number is the highest Atr_ObiLp in the whole table plus one, e.g. 41
                    // gives 42. The same number is written as OAt_Typ in ObiektyAtrybuty.
                    int atrybutID = sqlSrv.GetValue<int>($@"select isnull(max(Atr_ObiLp)+1,1) from CDN.Atrybuty");
                    sqlSrv.Execute(@$"insert into CDN.Atrybuty (Atr_ObiNumer, Atr_ObiLp, Atr_ObiTyp, Atr_AtgId) values ({idTw}, {atrybutID}, 16, {cechaID})");
                    sqlSrv.Execute($@"insert into cdn.ObiektyAtrybuty (OAt_Typ, OAt_Wartosc) values ({atrybutID}, 0)");
                }

                sqlSrv.Commit();
            }
            catch
            {
                sqlSrv.Rollback();
                throw;
            }
        }

        protected string PobierzGrupeAtrybutow(long idTw)
        {
            // In SQL Server LIKE, "[[]" matches a literal "[", so only names that start with "["
            // and end with "]" are found.
            string sql = @$"SELECT top 1 Atg_Nazwa from CDN.Atrybuty 
                join CDN.AtrybutyGrupy on Atr_AtgId = Atg_AtgId
                WHERE Atr_ObiNumer={idTw} and Atg_Nazwa LIKE '[[]%]' collate SQL_Latin1_General_CP1_CI_AS ";

            // Brackets are trimmed, so "[Shoes]" returns "Shoes". When no row is found, the
            // null-conditional call yields null.
            return sqlSrv.GetValue(sql)?.Trim('[', ']');
        }

        protected void UsunCecheTowaru(int idTw, string cecha)
        {
            // Removes only the item's rows linked to the first group with exactly this name;
            // AktualizujTowar passes the bracketed form.
            string sql = $@"delete from CDN.Atrybuty where Atr_ObiNumer='{idTw}' and Atr_AtgId=(Select top 1 Atg_AtgId from CDN.AtrybutyGrupy where Atg_Nazwa={SqlSrv.Escape(cecha)})";
            sqlSrv.Execute(sql);
        }

        /// <summary>
        /// Ustawia kod kreskowy lub symbol towaru
        /// </summary>
        protected void NadajSymbolTw(int idTw, string symbol)
        {
            // Off mode is rejected with an exception, and nothing is written.
            if (Settings.GetString(SferaGTKey.UstawSymbolTowaruNa) == SferaGTStatus.SymbolTowaruNaOff)
            {
                throw new ArgumentOutOfRangeException("Aktualizacja symbolu towaru: " + Settings.GetString(SferaGTKey.UstawSymbolTowaruNa) + "nie zaimplementowane.");
            }

            if (Settings.GetString(SferaGTKey.UstawSymbolTowaruNa) == SferaGTStatus.SymbolTowaruNaKod)
            {
                // In barcode mode, every barcode row of the item gets the new symbol.
                sqlSrv.Execute($@"update cdn.KodyKreskowe set KKr_Kod = {SqlSrv.Escape(symbol)} where KKr_TwrNumer = {idTw}");
            }
            else
            {
                // Only an item whose current symbol equals the setting's own text is renamed; any
                // other item is left unchanged.
                sqlSrv.Execute($@"update cdn.Towary set Twr_Symbol = {SqlSrv.Escape(symbol)} where Twr_TwrNumer = {idTw} and Twr_Symbol = {SqlSrv.Escape(Settings.GetString(SferaGTKey.UstawSymbolTowaruNa))}");
            }
        }

        public override List<IdValuePair> PobierzKategorieProduktow()
        {
            List<IdValuePair> wynik = new List<IdValuePair>();
            List<System.Collections.Specialized.OrderedDictionary> values = new List<System.Collections.Specialized.OrderedDictionary>();

            // Grupy mode lists item groups. Any other source lists attribute groups from the class
            // table, filtered by the type values shown, sorted by name.
            if (zrodloKategorii == ZrodloKategorii.Grupy)
            {
                values = sqlSrv.Query(@$"select GrT_GrTId, GrT_Nazwa from CDN.GrupyTw where GrT_gidFirma2<> 16 order by GrT_Nazwa Asc");
            }
            else
            {
                values = sqlSrv.Query(@$"Select Atg_AtgId, Atg_Nazwa from Cdn.AtrybutyGrupy join cdn.AtrybutyKlasy on Atg_AtgId = Atk_AtgId where Atk_ObiTyp = 16 and Atg_typ <> 8 order by Atg_Nazwa");
            }

            // The first column becomes the integer id and the second column becomes the text.
            wynik = values.Select(a => new IdValuePair(Convert.ToInt32(a[0]), a[1].ToString())).ToList();

            return wynik;
        }

        public override string UsunDokument(int dokId)
        {
            string numerPelny = "Brak dokumentu do usunięcia";
            InsERT.SuDokument dok = Subiekt.Value.SuDokumentyManager.Wczytaj(dokId);

            // When Wczytaj gives null, nothing is deleted and the placeholder text is returned
            // instead of a document number.
            if (dok != null)
            {
                numerPelny = dok.NumerPelny;
                dok.Usun(false);
            }

            return numerPelny;
        }
    }//class
}//namespace
