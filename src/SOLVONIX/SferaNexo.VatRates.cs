/*
 * Chooses the Nexo VAT rate for an order position from its tax rule, the position's own rate or
 * code, and the buyer's country, reading rate rows directly from database views. PobierzStawkeVat
 * picks a branch and passes a rate GUID and/or percentage to ResolveVatRate, or to
 * FindVatRateByPercent for an untagged zero rate. When no matching row exists for a foreign
 * country, ResolveVatRate falls back to VAT positions of the rule's extra countries and copies a
 * system rate to that country inside a transaction. MapToVatRateModel turns the resulting record
 * into the business-object rate.
 */
using Broker.BrokerTypes;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Slowniki;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLVONIX
{
	public partial class SferaNexo : Sfera
	{
		public StawkaVAT PobierzStawkeVat(OrderPosition position, RegulaPodatkowa regulaPodatkowa, string kraj_vat)
		{
			StawkaVAT stawke = null;
			// Receiver and payer countries from the rule are merged; a missing rule or list gives
			// an empty set, which disables the fallback in ResolveVatRate.
			var krajeVat = (regulaPodatkowa?.KrajOdbiorcy ?? new string[0])
				.Union(regulaPodatkowa?.KrajPlatnika ?? new string[0])
				.Distinct();
			// A replacement rate from the rule takes precedence over the position's own rate. The
			// new rate is written into Price, and into OriginalPrice when present, before
			// FromGrossToNet is called, so both are recalculated at the replacement rate.
			if (regulaPodatkowa?.ZamienStawkeVATTransport != null && position.type == OrderPosition.PositionType.Shipping)
			{
				stawke = ResolveVatRate(regulaPodatkowa.ZamienStawkeVATTransport.id, null, kraj_vat, krajeVat);
				position.Price.vat_rate = stawke.wartosc;
				position.Price.FromGrossToNet();
				if (position.OriginalPrice != null)
				{
					position.OriginalPrice.vat_rate = stawke.wartosc;
					position.OriginalPrice.FromGrossToNet();
				}
			}
			else if (regulaPodatkowa?.ZamienStawkeVAT != null && position.type != OrderPosition.PositionType.Shipping)
			{
				stawke = ResolveVatRate(regulaPodatkowa.ZamienStawkeVAT.id, null, kraj_vat, krajeVat);
				position.Price.vat_rate = stawke.wartosc;
				position.Price.FromGrossToNet();
				if (position.OriginalPrice != null)
				{
					position.OriginalPrice.vat_rate = stawke.wartosc;
					position.OriginalPrice.FromGrossToNet();
				}
			}
			else if (position.Price.vat_rate == 0 && !string.IsNullOrEmpty(regulaPodatkowa?.ZerowaStawkaVAT?.id))
			{
				stawke = ResolveVatRate(regulaPodatkowa.ZerowaStawkaVAT.id, 0, kraj_vat, krajeVat);
			}
			else if (position.Price.vat_rate == 0 && !string.IsNullOrEmpty(position.vat_code))
			{
				stawke = ResolveVatRate(position.vat_code, 0, kraj_vat, krajeVat);
			}
			else if (position.Price.vat_rate == 0)
			{
				var prefixForZeroVATRate = Settings.GetPrefixValue("PrefixForZeroVATRate");
				if (string.IsNullOrEmpty(prefixForZeroVATRate))
				{
					throw new Exception("Produkt bez wskazanej stawki VAT, ustaw prefix dla zerowej stawki VAT w Ustawieniach");
				}
				stawke = FindVatRateByPercent(0, prefixForZeroVATRate);
				
			}
			else if (position.Price.vat_rate > 0)
			{
				// A positive rate is matched by percentage only; a negative vat_rate matches no
				// branch, and the method returns null.
				stawke = ResolveVatRate(null, position.Price.vat_rate, kraj_vat, krajeVat);
			}
			return stawke;
		}

		/// <summary>
		/// The percent is divided by 100 because stl_Wartosc holds a fraction, so 23 becomes 0.23.
		/// With a prefix, only symbols starting with it qualify; null is returned when nothing
		/// matches.
		/// </summary>
		private StawkaVAT FindVatRateByPercent(decimal vat_value, string prefix = null)
	{
		string query = "SELECT [stl_GUID], [stl_Nazwa], [stl_Symbol], [stl_Wartosc] FROM [dbo].[vwStawkiVat] " +
			$"WHERE stl_Wartosc = {Helper.DecimalToString(vat_value / 100m)} ";
		if (!string.IsNullOrEmpty(prefix))
		{
			query += $"AND [stl_Symbol] LIKE '{SqlSrv.Escape(prefix)}%'";
		}
		query += " ORDER BY [stl_Wartosc] ASC";
		var row = sqlSrv.GetRow(query);
		if (row != null)
		{
			return new StawkaVAT()
			{
				guid = row["stl_GUID"].ToString(),
				nazwa = row["stl_Nazwa"].ToString(),
				symbol = row["stl_Symbol"].ToString(),
				wartosc = Convert.ToDecimal(row["stl_Wartosc"])
			};
		}
		else
			return null;
	}

		private StawkaVAT ResolveVatRate(string vat_guid, decimal? vat_value, string kraj, IEnumerable<string> kodyKrajowDodatkowych)
	{
		// An empty code or "PL" in any case counts as domestic; only other codes enable
		// country-specific rows and the fallback.
		bool czyUzytkownikPodalKraj = (!string.IsNullOrEmpty(kraj) && string.Compare(kraj, "PL", true) != 0);

		// A null vat_value counts as non-zero here, so a GUID-only domestic lookup still gets the
		// "> 0" filter.
		bool czyKwotaVatWynosiZero = vat_value == 0;

		if (string.IsNullOrEmpty(vat_guid) && vat_value == null)
		{
			throw new ArgumentOutOfRangeException("Podaj stawkę vat w formie kodu GUID lub wartość ponad 0");
		}

		string selectVatDedykowanyDokumentu = "SELECT [stl_GUID], [stl_Nazwa], [stl_Symbol], [stl_Wartosc] FROM [dbo].[vwStawkiVat] WHERE 1 = 1 ";
		string selectVatSprzedaz = "SELECT sty_SpedycjaStawkaVATZwrotu AS [stl_GUID], styKraj AS [stl_KodKraju], stl_Nazwa = (SELECT stl_Nazwa FROM vwStawkiVat WHERE sty_SpedycjaStawkaVATZwrotu = stl_GUID), stl_Symbol = (SELECT stl_Symbol FROM vwStawkiVat WHERE sty_SpedycjaStawkaVATZwrotu = stl_GUID), stl_Wartosc = (SELECT stl_Wartosc FROM vwStawkiVat WHERE sty_SpedycjaStawkaVATZwrotu = stl_GUID) FROM vwStanowiskaVAT ";

		string zapytanie = selectVatDedykowanyDokumentu;
		string orderby = string.Empty;
		// Domestic lookups see only rows without a country code.
		if (!czyUzytkownikPodalKraj)
		{
			zapytanie += "AND [stl_KodKraju] IS NULL ";
		}
		if (!string.IsNullOrEmpty(vat_guid))
		{
			zapytanie += $"AND [stl_GUID] = {SqlSrv.Escape(vat_guid)} ";
		}

		// For a foreign non-zero rate, rows of that country or country-less rows qualify, and the
		// country's own row ranks first. For example, "DE" with 19 matches DE or generic rows at
		// 0.19, with DE first.
		if (czyUzytkownikPodalKraj && !czyKwotaVatWynosiZero)
		{
			zapytanie += $"AND ([stl_KodKraju] = {SqlSrv.Escape(kraj)} OR [stl_KodKraju] IS NULL) ";
			orderby = $"CASE WHEN [stl_KodKraju] = {SqlSrv.Escape(kraj)} THEN 0 ELSE 1 END, [stl_Wartosc] ASC";
		}
		else if (czyUzytkownikPodalKraj && czyKwotaVatWynosiZero)
		{
			// A foreign zero rate must belong to that country; a generic 0% row is not accepted.
			zapytanie += $"AND [stl_KodKraju] = {SqlSrv.Escape(kraj)} ";
			orderby = $"CASE WHEN [stl_KodKraju] = {SqlSrv.Escape(kraj)} THEN 0 ELSE 1 END, [stl_Wartosc] ASC";
		}
		else if (!czyKwotaVatWynosiZero)
		{
			zapytanie += "AND [stl_Wartosc] > 0 ";
		}

		if (vat_value.HasValue)
		{
			zapytanie += $"AND [stl_Wartosc] = {Helper.DecimalToString(vat_value.Value / 100m)} ";
		}
		if (!string.IsNullOrEmpty(orderby))
		{
			zapytanie += "ORDER BY " + orderby;
		}

		// Without an ORDER BY, which is the domestic case, the row used is whichever one GetRow
		// returns.
		var row = sqlSrv.GetRow(zapytanie);
		StawkaVAT wynikDedykowany;
		if (row != null)
		{
			wynikDedykowany = MapVatRate(row);
		}
		else
		{
			// The fallback runs only for a foreign country with extra codes from the tax rule. Any
			// VAT position of those countries that matches the given GUID and value is taken.
			if (czyUzytkownikPodalKraj && kodyKrajowDodatkowych?.Any() == true)
			{
				zapytanie = selectVatSprzedaz + "WHERE (" + string.Join(" OR ", kodyKrajowDodatkowych.Select(x => $"[styKraj] = {SqlSrv.Escape(x)}")) + ") ";
				if (!string.IsNullOrEmpty(vat_guid))
				{
					zapytanie += $"AND [sty_SpedycjaStawkaVATZwrotu] = {SqlSrv.Escape(vat_guid)} ";
				}
				if (vat_value != null)
				{
					zapytanie += $"AND [stl_Wartosc] = {Helper.DecimalToString(vat_value.Value / 100m)} ";
				}
				row = sqlSrv.GetRow(zapytanie);
				if (row == null)
				{
					throw new Exception($"Brak stanowiska '{vat_guid}' w systemie dla kraju {kraj} " + (vat_value.HasValue ? $"i stawki VAT '{vat_value}' " : "") + ".");
				}
				wynikDedykowany = MapVatRate(row);
				// The copied position needs the country's numeric id; 0 means the code is not in
				// sl_Kraje.
				int idKrajuPlatnika = sqlSrv.GetValue<int>($"SELECT kra_Id FROM [dbo].[sl_Kraje] WHERE [kra_KodAlpha2] = {SqlSrv.Escape(kraj)} ");
				if (idKrajuPlatnika == 0)
				{
					throw new Exception("Nie odnaleziono kraju " + kraj + " w tabeli kra_Id. Nie można utworzyć stanowiska vat (tak jak w pozostałych formatkach).");
				}
				// Only a system rate is copied and returned; a non-system rate found here falls
				// through to the "not found" exception.
				if (wynikDedykowany.systemowa)
				{
					// The insert and commit run in one transaction; any failure rolls back and
					// rethrows, so no copied position or result is left behind.
					sqlSrv.BeginTransaction();
					try
					{
						EventLog.Write($"Duplikowanie systemowej stawki VAT '{row["stl_Symbol"]}' na: {kraj}", EventLog.EventType.Information);
						sqlSrv.Execute(@"INSERT INTO [CDN].[Stanowiska]([sty_SpedycjaStawkaVATZwrotu], [sty_KodKrajuAlternatywy]) VALUES ("
															+ "" + SqlSrv.Escape(wynikDedykowany.guid) + ", " // sty_SpedycjaStawkaVATZwrotu
															+ "" + idKrajuPlatnika + "" // sty_KodKrajuAlternatywy
															+ ");");
						sqlSrv.Commit();
						return wynikDedykowany;
					}
					catch
					{
						sqlSrv.Rollback();
						throw;
					}
				}
			}
			// Reached when nothing matched and no fallback applies.
			throw new Exception("Nie znaleziono stawki VAT w bazie danych Nexo dla kraju " + kraj + " " + (!string.IsNullOrEmpty(vat_guid) ? "o identyfikatorze " + vat_guid + " " : "") + (vat_value.HasValue ? $"o wartości '{vat_value}' " : "") + ".");
		}
		return wynikDedykowany;
	}

	/// <summary>
	/// Returns null for null input or when no business-object rate has that Id. Guid.Parse throws
	/// on a malformed guid, and all rates are loaded and then filtered in memory.
	/// </summary>
	private StawkaVat MapToVatRateModel(StawkaVAT stawkaVAT)
	{
		Guid stawkaGuid;
		if (stawkaVAT == null)
		{
			return null;
		}

		stawkaGuid = Guid.Parse(stawkaVAT.guid);
		var obiekty = iStawkiVat.Dane.Wszystkie();
		return obiekty.Where(x => x.Id == stawkaGuid).FirstOrDefault();
		}
	}
}
