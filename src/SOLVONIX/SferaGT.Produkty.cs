/*
 * Adds product-related operations to SferaGT: listing fiscal devices, reading product prices from
 * price lists, reading parameter values and custom field definitions, computing warehouse stock,
 * and creating a product through the InsERT Towar object. Most SQL is built by joining fragments
 * from SqlQueries with product ids and settings, and is run through the shared sqlSrv. Behaviour
 * is steered throughout by Settings, such as gross pricing, currency sales, unit mapping, the
 * symbol mode and the supplier stock query. The price methods iterate the shared cenniki
 * collection, and AddProduct creates through the shared towary.
 */
using Broker.BrokerTypes;
using InsERT;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Web;

namespace SOLVONIX
{
    public partial class SferaGT:Sfera
    {
        /// <summary>
        /// Select is deferred, so the Int64 conversion of each id runs only when the caller
        /// enumerates. Numeric ids come out as plain integer text, e.g. 5.0 becomes "5".
        /// </summary>
        public static IEnumerable<IdNamePair> PobierzUrzadzeniaFiskalne(SqlSrv sqlSrv)
        {
            var urzadzenia_fiskalne =
                sqlSrv.Query(SqlQueries.SferaGT.UrzadzeniaFiskalne.All());
            return urzadzenia_fiskalne.Select(x => new IdNamePair() { id = Convert.ToInt64(x[SqlQueries.SferaGT.UrzadzeniaFiskalne.id]).ToString(), name = x[SqlQueries.SferaGT.UrzadzeniaFiskalne.name].ToString() });
        }

        /// <summary>
        /// Counts rows matching the configured symbol setting, escaped via SqlSrv.Escape, together
        /// with twId as the original id. The product has a price when the count is above zero.
        /// </summary>
        private bool HasPriceForProduct(long twId)
        {
			return sqlSrv.GetValue<int>(
				@$"{SqlQueries.SferaGT.Towary.Licz}{SqlQueries.SferaGT.Towary.WarunekSymbolu}{SqlSrv.Escape(Settings.GetString(SqlQueries.SferaGT.Generic.SferaSymbol))}{SqlQueries.Generic.KoniecWarunku}{SqlQueries.SferaGT.Towary.WarunekIdOryginalu}{twId}{SqlQueries.Generic.KoniecWarunku}") > 0;
		}
        /// <summary>
        /// Issues one row query with a column group per price list in cenniki and builds one
        /// IndividualPrice per list. Every price is scaled by przelicznik_ceny_jm. Returns an empty
        /// list when there are no price lists or when no row comes back for twId.
        /// </summary>
        private IEnumerable<IndividualPrice> GetIndividualPrices(long twId, decimal przelicznik_ceny_jm = 1, decimal vat_rate = 23)
        {
            bool sprzedaz_walutowa = Settings.GetBool(SqlQueries.SferaGT.Generic.sprzedaz_walutowa);

            PriceGroupsMapping mapowanie_grup_cenowych = null;
            if (sprzedaz_walutowa)
            {
                mapowanie_grup_cenowych = Settings.GetObject<PriceGroupsMapping>(SqlQueries.SferaGT.Generic.grupy_cenowe);
            }

            var prices = new List<IndividualPrice>();
            // Returning here keeps a query with no price columns from ever being sent.
            if(!cenniki.Any()) return prices.ToArray();

            string sqlquery = SqlQueries.SferaGT.Cenniki.From();
            foreach (var i in cenniki)
            {
                sqlquery += SqlQueries.SferaGT.Cenniki.Kolumny(i.id);
            }
            // Strips trailing commas and spaces left after the last column fragment, so the
            // product condition follows a valid column list.
            sqlquery = sqlquery.TrimEnd(' ', ',');
            sqlquery += $"{SqlQueries.SferaGT.Cenniki.WarunekTowaru}{twId}{SqlQueries.Generic.KoniecWarunku}";
            var dane_cenowe=sqlSrv.GetRow(sqlquery);
            if(dane_cenowe!= null)
            {
                foreach (var priceList in cenniki)
                {
                    var price = new IndividualPrice()
                    {
                        mark = priceList.value,
                        currency = dane_cenowe[SqlQueries.SferaGT.Cenniki.currency_name_id_val(priceList.id)].ToString(),
                        price = Convert.ToDecimal(dane_cenowe[SqlQueries.SferaGT.Cenniki.netto_id_val(priceList.id)]) * przelicznik_ceny_jm,
                    };
					if (Settings.GetBool(SqlQueries.SferaGT.Generic.cena_brutto))
					{
						price.price = Convert.ToDecimal(dane_cenowe[SqlQueries.SferaGT.Cenniki.brutto_id_val(priceList.id)]) * przelicznik_ceny_jm;
						// With gross pricing, the gross column is converted to net. Example: gross
						// 123, factor 1, vat 23 gives 123 / 1.23 = 100.000000.
						price.price = Math.Round(price.price / ((100 + vat_rate) / 100), 6);
					}
                    if (sprzedaz_walutowa && mapowanie_grup_cenowych != null)
                    {
                        // Takes the first mapping whose price id equals this list id and joins its
                        // group names. If no mapping or no groups exist, the null chain falls back
                        // to an empty array and customer_group becomes an empty string.
                        price.customer_group = String.Join(SqlQueries.Generic.PriceGroupSeparator, mapowanie_grup_cenowych.PriceMappings.Where(x => x.Price?.id == priceList.id.ToString()).FirstOrDefault()?.CustomerGroups?.Select(x => x.name) ?? new string[0]);
                    }
                    prices.Add(price);
                }
            }


            return prices;
        }
        /// <summary>
        /// Runs the same query as GetIndividualPrices but returns only the net amounts, keyed by
        /// price list id text. Unlike that method, it returns null when there are no price lists,
        /// and an empty dictionary when no row is found.
        /// </summary>
        private Dictionary<string, decimal> GetPriceDictionary(long twId, decimal przelicznik_ceny_jm = 1, decimal vat_rate = 23)
        {
            Dictionary<string, decimal> ceny = new Dictionary<string, decimal>();
            if (!cenniki.Any()) return null;

            string sqlquery = SqlQueries.SferaGT.Cenniki.From();
            foreach (var i in cenniki)
            {
                sqlquery += SqlQueries.SferaGT.Cenniki.Kolumny(i.id);
            }
            sqlquery = sqlquery.TrimEnd(' ', ',');
            sqlquery += $"{SqlQueries.SferaGT.Cenniki.WarunekTowaru}{twId}{SqlQueries.Generic.KoniecWarunku}";
            var dane_cenowe = sqlSrv.GetRow(sqlquery);
            if (dane_cenowe != null)
            {
                foreach (var priceList in cenniki)
                {
                    var price = Convert.ToDecimal(dane_cenowe[SqlQueries.SferaGT.Cenniki.netto_id_val(priceList.id)]) * przelicznik_ceny_jm;
                    if (Settings.GetBool(SqlQueries.SferaGT.Generic.cena_brutto))
                    {
                        price = Convert.ToDecimal(dane_cenowe[SqlQueries.SferaGT.Cenniki.brutto_id_val(priceList.id)]) * przelicznik_ceny_jm;
                        // Same gross-to-net division as above, rounded to 6 decimals.
                        price = Math.Round(price / ((100 + vat_rate) / 100), 6);
                    }
                    ceny[priceList.id.ToString()] = price;
                }
            }


            return ceny;
        }
        private List<IdValuePair> GetPriceLists()
        {
            return sqlSrv.GetIdValuePair(SqlQueries.SferaGT.Cenniki.List());
        }
        /// <summary>
        /// Reads a single parameters row and keeps slots 1 to 8 whose value is neither database
        /// null nor empty text. The keys are the slot numbers "1" to "8".
        /// </summary>
        private Dictionary<string, string> GetExtraFieldValues()
        {
            var parametry = new Dictionary<string, string>();
			var sferagt_parametry = sqlSrv.GetRow(SqlQueries.SferaGT.Towary.Parameters.List());
            for (int i = 1; i <= 8; i++)
            {
                if (!Helper.IsNull(sferagt_parametry[$"{SqlQueries.SferaGT.Towary.Parameters.Wartosc}{i}"]) && !String.IsNullOrEmpty(sferagt_parametry[$"{SqlQueries.SferaGT.Towary.Parameters.Wartosc}{i}"].ToString()))
                {
                    parametry[i.ToString()] = sferagt_parametry[$"{SqlQueries.SferaGT.Towary.Parameters.Wartosc}{i}"].ToString();
                }
            }
            return parametry;
        }
        private IEnumerable<RozszerzonePoleWlasne> GetCustomFieldDefinitions()
        {
            var rozszerzone_pola_wlasne = new List<RozszerzonePoleWlasne>();
            // The definition query is restricted by the literal list 3, 5, 6, joined with the list
            // separator.
            var result = sqlSrv.Query($"{SqlQueries.SferaGT.Pola.RozszerzonePolaWlasne.All}{3}{SqlQueries.Generic.ListSeparator}{5}{SqlQueries.Generic.ListSeparator}{6}{SqlQueries.SferaGT.Pola.RozszerzonePolaWlasne.KoniecListy}");

            foreach (var val in result)
            {
                // A null name or unit falls back to RowUnitEmpty, and the numeric type is cast
                // straight to the Rodzaj enum.
                var rozszerzone_pole_wlasne = new RozszerzonePoleWlasne(
                        Convert.ToInt32(val[SqlQueries.SferaGT.Pola.RozszerzonePolaWlasne.Id]),
                        SqlSrv.Coalesce<string>(val[SqlQueries.SferaGT.Pola.RozszerzonePolaWlasne.Name], SqlQueries.SferaGT.Pola.RowUnitEmpty),
                        (RozszerzonePoleWlasne.Rodzaj)Convert.ToInt32(val[SqlQueries.SferaGT.Pola.RozszerzonePolaWlasne.Type]),
                        SqlSrv.Coalesce<string>(val[SqlQueries.SferaGT.Pola.RozszerzonePolaWlasne.Unit], SqlQueries.SferaGT.Pola.RowUnitEmpty));
                rozszerzone_pola_wlasne.Add(rozszerzone_pole_wlasne);
            }
            return rozszerzone_pola_wlasne;
        }

        /// <summary>
        /// Returns stock for twId summed over the warehouses in magId, expressed in the sales unit.
        /// The supplier quantity is reported through ilosc_u_dostawcy. Both results are clamped at
        /// zero before returning.
        /// </summary>
        protected decimal PobierzStanMag(long twId, int[] magId,bool bezRezerwacji, out decimal ilosc_u_dostawcy)
        {
			decimal stan = 0;
			ilosc_u_dostawcy = 0;
			// A supplier-stock setting containing "{" is treated as a complete query template. Its
			// value, formatted with twId, is returned as the whole result, and ilosc_u_dostawcy
			// stays 0.
			if (!string.IsNullOrEmpty(Settings.GetString(SqlQueries.SferaGT.Generic.UrlStanyMagazynowe)) && Settings.GetString(SqlQueries.SferaGT.Generic.UrlStanyMagazynowe).Contains("{"))
			{
				return sqlSrv.GetValue<decimal>(string.Format(Settings.GetString(SqlQueries.SferaGT.Generic.UrlStanyMagazynowe), twId));
			}

			string sqlquery = $"{SqlQueries.SferaGT.Towary.DaneTowaru}{twId}{SqlQueries.Generic.KoniecWarunku}";
			// An alternative data query template, formatted with twId, replaces the default
			// product row query.
			if (!String.IsNullOrEmpty(Settings.GetString(SqlQueries.SferaGT.Generic.TowaryStanyMagazynoweAlternatywne)))
			{
				sqlquery = String.Format(Settings.GetString(SqlQueries.SferaGT.Generic.TowaryStanyMagazynoweAlternatywne), twId);
			}

			var row = sqlSrv.GetRow(sqlquery);

			int typ = Convert.ToInt32(row[SqlQueries.SferaGT.Towary.tw_IdTyp]);
			decimal iw_TwPrzelicznikL1 = Convert.ToDecimal(row[SqlQueries.SferaGT.Towary.Parameters.iw_TwPrzelicznikL1]);
			bool tw_SprzedazMultiplikat = Convert.ToBoolean(row[SqlQueries.SferaGT.Towary.tw_SprzedazMultiplikat]);
			string unit = SqlSrv.Coalesce<string>(row[SqlQueries.SferaGT.Towary.tw_JednStUzKod], SqlQueries.SferaGT.Pola.RowUnitEmpty);
			if (typ ==2) 
			{
				return 99999; //usluga traktowana jak towar o niesokoczonej ilosci
			}

			if (!tw_SprzedazMultiplikat || iw_TwPrzelicznikL1 == 0) // jezeli tw_SprzedazMultiplikat == 0 to nie podaje sie ilosc jednostek podstawowych tylko & prezliczajmy (technicznie jest to to samo ale licznik_l1 zawsze=1)
			{
				iw_TwPrzelicznikL1 = 1;
			}

			// A mapped unit scales the multiplier by 1/factor. Example: factor 0.5 and L1 1 give
			// 2, so a stock of 10 is reported as 5. A factor of 0 sets the multiplier to 0, which
			// the check before the division turns back into 1.
			var jm = Settings.GetObject<UnitMapping>(SqlQueries.SferaGT.Generic.UnitMapping);
			if (jm != null)
			{
				var umapping = jm.GetByName(unit);
				if (umapping != null)
				{
					if (umapping.factor != 0)
					{
						iw_TwPrzelicznikL1 = (1 / umapping.factor) * iw_TwPrzelicznikL1;
					}
					else
					{
						iw_TwPrzelicznikL1 = 0;
					}

				}
			}



			// Only the first result row is used. A product with no rows is reported by throwing
			// rather than as zero stock.
			var sub_query = String.Format(SqlQueries.SferaGT.StanMagazynowy.TowarStan,twId,String.Join(SqlQueries.Generic.ListSeparator, magId));

            var result = sqlSrv.Query(sub_query);

            if(result.Count < 1)
            {
                throw new Exception(SqlQueries.SferaGT.StanMagazynowy.TowarNieIstniejeZapytanie + twId.ToString());
            }
            if (iw_TwPrzelicznikL1 == 0) iw_TwPrzelicznikL1 = 1;
            // Example: a stored stock of 12 with multiplier 4 yields 3.
            stan = Convert.ToDecimal(result[0][SqlQueries.SferaGT.StanMagazynowy.Stan]) / iw_TwPrzelicznikL1;

            if (bezRezerwacji)
            {
				stan -= Convert.ToDecimal(result[0][SqlQueries.SferaGT.StanMagazynowy.Rezerwacja]) / iw_TwPrzelicznikL1;
            }



            // For type 8 items, unless virtual stock is turned off, each component with a positive
            // quantity allows floor(stock / quantity) sets. The stock is reduced by reservations
            // and floored at 0 when bezRezerwacji is set. The smallest count over components is
            // added. Example: 10/3 gives 3 and 5/2 gives 2, so 2 is added.
            if (typ == 8 && !Settings.GetBool(SqlQueries.SferaGT.Generic.TowarBezZwirtualizowanegoStanu ))
            {
                    sub_query = String.Format(SqlQueries.SferaGT.StanMagazynowy.TowarZestawStan, twId, String.Join(SqlQueries.Generic.ListSeparatorBreakL, magId));
                    result = sqlSrv.Query(sub_query);
                    // -1 marks that no component had a positive quantity, in which case nothing is
                    // added.
                    int iloscMax = -1;
                    foreach (var t in result)
                    {
                        var st = Convert.ToDecimal(t[SqlQueries.SferaGT.StanMagazynowy.Stan]);
                        var ilosc = Convert.ToDecimal(t[SqlQueries.SferaGT.StanMagazynowy.ZawIlosc]);
                        if (ilosc > 0)
                        {
                            if(bezRezerwacji)
                            {
                                st -= Convert.ToDecimal(t[SqlQueries.SferaGT.StanMagazynowy.Rezerwacja]);
                                if (st < 0) st = 0;
                            }

                            var ilmax = (int)Math.Floor(st / ilosc);
                            if (iloscMax > ilmax || iloscMax == -1)
                            {
                                iloscMax = ilmax;
                            }
                        }
                    }

                    if(iloscMax > -1)
                    {
                        stan += (decimal)iloscMax / iw_TwPrzelicznikL1;

                    }
            }

            // Reaching here, the setting has no "{", so Format leaves it unchanged and twId is
            // unused. The supplier quantity is added to stan unless the license separates supplier
            // stock. Any failure is swallowed, and ilosc_u_dostawcy keeps whatever was assigned
            // before the failure.
            if (!String.IsNullOrEmpty(Settings.GetString(SqlQueries.SferaGT.Generic.UrlStanyMagazynowe)))
            {
                try
                {
                    sub_query = String.Format(Settings.GetString(SqlQueries.SferaGT.Generic.UrlStanyMagazynowe), twId);
                    ilosc_u_dostawcy = sqlSrv.GetValue<decimal>(sub_query);
                    if(!license.HasFeature(License.Features.StanyU_Dostawcow_Osobno))
                    {
                        stan += ilosc_u_dostawcy;
                    }
                }
                catch
                {
                }
            }

            if (stan < 0)
            {
                stan = 0;
            }

            if (ilosc_u_dostawcy < 0)
            {
                ilosc_u_dostawcy = 0;
            }
            ilosc_u_dostawcy = ilosc_u_dostawcy.Normalize();
            return stan.Normalize();
        }

		/// <summary>
		/// Validates the order position, creates a product through towary, fills in its fields and
		/// prices, saves it and returns its identifier. The symbol-mode check throws outside the
		/// try, so it is not wrapped. Any later failure releases the COM object and rethrows with
		/// the same message.
		/// </summary>
		private int AddProduct(OrderPosition oi)
		{
			InsERT.Towar t = null;
			var pf = Settings.GetObject<ProductFilter>(SqlQueries.SferaGT.Generic.ProductFilter) ?? new ProductFilter();
            if(Settings.GetString(SqlQueries.SferaGT.Generic.SferaSymbol) == SqlQueries.SferaGT.Towary.Symbol.Pusty)
            {
                throw new ArgumentOutOfRangeException(SqlQueries.Generic.SymbolProduktuJestPoleNieokreslone +  Settings.GetString(SqlQueries.SferaGT.Generic.SferaSymbol) + SqlQueries.Generic.BrakObslugiPola);
            }
			
			try
			{
				if (String.IsNullOrWhiteSpace(oi.symbol))
				{
					throw new Exception(SqlQueries.Generic.PustySymbol);
				}
				if (String.IsNullOrWhiteSpace(oi.name))
				{
					throw new Exception(SqlQueries.SferaGT.Towary.PustaNazwa);
				}

                // Existence is checked by oi.symbol even when the saved symbol will be built from
                // remote_id.
                if (CzyTowarIstnieje(oi.symbol))
                {
                    throw new Exception(SqlQueries.SferaGT.Towary.TowarJuzIstnieje + oi.symbol);
                }

				t = towary.DodajTowar();
				// Name and notes are cut to 50 and 255 characters before assignment.
				t.Nazwa = oi.name.Truncate(50);
				if (Settings.GetBool(SqlQueries.SferaGT.Generic.SymbolZRemoteId))
				{
					t.Symbol = Settings.GetString(SqlQueries.SferaGT.Generic.PrefiksSymbolu) + oi.remote_id.ToString();
				}
				else
				{
					t.Symbol = oi.symbol;
				}
				// In EAN mode the incoming symbol is also stored as the primary barcode.
				if (Settings.GetString(SqlQueries.SferaGT.Generic.SferaSymbol) == SqlQueries.SferaGT.Towary.Symbol.EAN )
				{
                    t.KodyKreskowe.Podstawowy = oi.symbol;
				}
				t.Opis = oi.notes.Truncate(255);
				// Null filter flags leave the new product's defaults untouched.
				if (pf.SklepInternetowy != null) t.DoSklepuInternetowego = (pf.SklepInternetowy.Value ? 1 : 0);
				if (pf.SerwisAukcyjny != null) t.DoSerwisuAukcyjnego = (pf.SerwisAukcyjny.Value ? 1 : 0);
				if (pf.SprzedazMobilna != null) t.DoSprzedazyMobilnej = (pf.SprzedazMobilna.Value ? 1 : 0);

				// Purchase VAT is set to the sales rate. An unknown rate aborts the creation
				// before saving.
				var vat = FindVatRateByValue(oi.Price.vat_rate, null);
				if (vat == null)
				{
					throw new Exception($"Brak stawki vat: {oi.Price.vat_rate}%. " + SqlQueries.Generic.ProszeUzupelnicSlownikStawekVat);
				}
				t.SprzedazVatId = vat.id;
				t.ZakupVatId = t.SprzedazVatId;
				t.VatZakJakPrzySp = true;

			    t.CenaKartotekowa = Math.Round(oi.Price.price_net, 2);
			    // Each price row gets zero margin and markup with the rounded net price. A row
			    // that rejects the values is logged and skipped, so the remaining rows are still
			    // set.
			    foreach (TwCena c in t.Ceny)
			    {
			        try
			        {
			            c.Marza = 0;
			            c.Narzut = 0;
					    c.Netto = Math.Round(oi.Price.price_net, 2);
			        }
			        catch (Exception d)
			        {
			            EventLog.Write(d, string.Format(SqlQueries.SferaGT.Cenniki.Id_ceny_nie_mozna_ustawic, c.Id));
			        }
			    };

			    t.Zapisz();

			    // The identifier is read after Zapisz and before Zamknij.
			    int id = t.Identyfikator;
				t.Zamknij();

                // Outside standard symbol mode, NadajSymbolTw is called with the new id and the
                // incoming symbol after the product is saved.
                if (Settings.GetString(SqlQueries.SferaGT.Generic.SferaSymbol) != SqlQueries.SferaGT.Towary.Symbol.Standard)
                {
                    NadajSymbolTw(id, oi.symbol);
                }
				// Released on the success path too, since the catch runs only when an exception
				// occurs.
				ReleaseComObject(t);
			    return id;
			}
			catch (Exception e)
			{
				if (t != null)
				{
					ReleaseComObject(t);
				}
				throw new Exception(e.Message, e);
			}
		}

	}
}
