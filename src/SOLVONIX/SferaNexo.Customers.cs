/*
 * Creates or updates a Sfera customer record (IPodmiot) from a shop Customer and its Order, then
 * saves it and returns it. It resolves the currency, looks up an existing customer with
 * FindCounterparty, or creates a company or a person, and assigns a unique full signature.
 * Settings read on each call decide which fields an existing record keeps. It then writes the
 * name, VAT number, price level, currency, main address and email and phone contacts, and runs an
 * optional custom hook before saving. Any failure disposes the record and rethrows the error with
 * the method name prefixed.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Text.RegularExpressions;
using Broker.BrokerTypes;
using InsERT.Moria.CennikiICeny;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using SOLVONIX;

namespace SOLVONIX
{
	#nullable disable
	public partial class SferaNexo : Sfera
	{
		public IPodmiot DodajAktualizujKontrahenta(Customer customer, bool vatin, TransakcjaHandlowa transakcja_handlowa, Order order)
		{
			SferaNexo.CustomerRequest request = new SferaNexo.CustomerRequest();
			request.Customer = customer;
			IPodmioty podmioty = this.lazyHandle.Value.PodajObiektTypu<IPodmioty>();
			IPanstwa panstwa = this.lazyHandle.Value.PodajObiektTypu<IPanstwa>();
			InsERT.Moria.Kasa.IFormyPlatnosci formyPlatnosci = this.lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Kasa.IFormyPlatnosci>();
			IRodzajeKontaktu rodzajeKontaktu = this.lazyHandle.Value.PodajObiektTypu<IRodzajeKontaktu>();
			ITypyAdresu typyAdresu = this.lazyHandle.Value.PodajObiektTypu<ITypyAdresu>();
			InsERT.Moria.Waluty.IWaluty waluty = this.lazyHandle.Value.PodajObiektTypu<InsERT.Moria.Waluty.IWaluty>();
			Waluta waluta = null;
			IPodmiot podmiot = null;
			request.CurrencySymbol = order.currency;
			try
			{
				if (!string.IsNullOrEmpty(request.CurrencySymbol) && string.Compare(request.CurrencySymbol, "PLN", true) != 0 && string.Compare(request.CurrencySymbol, "EUR", true) != 0)
				{
					try
					{
						// First throws when no currency has the symbol, and that is turned into
						// ArgumentOutOfRangeException; PLN and EUR skip this lookup entirely, so
						// for an EUR order waluta stays null here and falls back to PLN below.
						waluta = waluty.Dane.Wszystkie().Where(w => w.Symbol.ToUpper() == request.CurrencySymbol.ToUpper()).First();
					}
					catch (Exception ex)
					{
						throw new ArgumentOutOfRangeException("Nieobsługiwana waluta: " + request.CurrencySymbol, ex);
					}
				}
				this.UtworzSymbolKontrahenta(request.Customer);
				if (waluta == null)
					waluta = waluty.Dane.Wszystkie().Where(w => w.Symbol.ToUpper() == "PLN").FirstOrDefault();
				bool isPerson = Sfera.JestOsoba(request.Customer);
				bool identifiedByVatin = false;
				podmiot = this.FindCounterparty(request.Customer, podmioty, isPerson, out identifiedByVatin, order);
				bool exists = podmiot != null;
				if (exists)
					EventLog.Write($"Znaleziono kontrahenta: ID: {podmiot.Dane.Id} - {podmiot.Dane.NazwaSkrocona}", EventLog.EventType.Information);
				else
					EventLog.Write("Kontrahent nie istnieje - tworzę nowego", EventLog.EventType.Information);
				string defaultNaming = Settings.GetString("Nexo.DomyslneNazewnictwo.Wartosc");
				// For a new customer the default naming group is applied whenever a value is
				// configured; for an existing one only when the second flag is also set.
				bool applyDefaultNaming = !string.IsNullOrEmpty(defaultNaming) && (!exists || Settings.GetBool("Nexo.DomyslneNazewnictwo.JestDomyslnieUstawione"));
				if (exists)
				{
					// && binds tighter than ||, so this returns early, without saving anything, if
					// updates are disabled or the match came by VAT number with that VAT setting
					// on.
					if (Settings.GetBool("_NEXO_NIE_AKTUALIZUJ_JESLI_ISTNIEJE") || identifiedByVatin && Settings.GetBool("Nexo.Kontrahent.Vatin.UstawPierwszeVatinZEZagranicy"))
						return podmiot;
				}
				else
				{
					// With identification control on, an unmatched customer is an error instead of
					// a new record.
					if (Settings.GetBool("^NEXO_KHN_KONTROLA_IDENTYFIKACJI"))
						throw new Exception("Kontrahent nie istnieje lub nie posiada prawidłowej identyfikacji w InsERT GT");
					podmiot = !isPerson ? podmioty.UtworzFirme() : podmioty.UtworzOsobe();
				}
				if (applyDefaultNaming)
					this.AssignGroup(podmiot, defaultNaming, order);
				if (!exists && !string.IsNullOrWhiteSpace(request.Customer.symbol))
				{
					string symbol = StringExtension.Truncate(request.Customer.symbol, 64);
					if (this.identyfikacjaKh == Sfera.IdentyfikacjaKh.SYMBOL)
					{
						// In SYMBOL mode the query result replaces symbol (null when no row
						// matches), and this branch never writes it to the record, so an empty
						// signature is filled from NextFreeCode below.
						symbol = this.sqlSrv.GetValue("SELECT TOP 1 Symbol FROM MagazynKlienta WHERE Symbol = '" + SqlSrv.Escape(request.Customer.symbol) + $"' AND BazaId = {this.textSecondary}" + " AND Symbol LIKE '" + SqlSrv.Escape(request.Customer.symbol) + "%'");
					}
					else if (this.khSymbole != 0)
					{
						string candidate = symbol;
						int attempt = 0;
						// Tries the plain symbol first, then appends |n| until no Kontrahent row
						// has that PelnaSygnatura; for example, if ABC is taken the next candidate
						// is ABC|1|, and a 64-character symbol is cut to 61 characters before |1|
						// so the result still fits 64.
						do
						{
							candidate = symbol;
							if (attempt > 0)
							{
								string suffix = $"|{attempt}|";
								candidate = StringExtension.Truncate(symbol, 64 - suffix.Length) + suffix;
							}
							++attempt;
						}
						while (this.sqlSrv.GetValue<int>("SELECT COUNT(*) FROM Kontrahent WHERE PelnaSygnatura = '" + SqlSrv.Escape(candidate) + "'") > 0);
						symbol = candidate;
						if (!string.IsNullOrEmpty(symbol))
						{
							symbol = StringExtension.Truncate(symbol, 64);
							if (string.Compare(podmiot.Dane.Sygnatura.PelnaSygnatura, symbol, true) != 0)
								podmiot.Dane.Sygnatura.PelnaSygnatura = symbol;
						}
					}
				}
				if (!exists)
				{
					// Every new record leaves here with a non-empty signature of at most 64
					// characters.
					if (string.IsNullOrEmpty(podmiot.Dane.Sygnatura.PelnaSygnatura))
						podmiot.Dane.Sygnatura.PelnaSygnatura = this.NextFreeCode(this.sqlSrv);
					string truncatedSignature = StringExtension.Truncate(podmiot.Dane.Sygnatura.PelnaSygnatura, 64);
					if (string.Compare(podmiot.Dane.Sygnatura.PelnaSygnatura, truncatedSignature, true) != 0)
						podmiot.Dane.Sygnatura.PelnaSygnatura = truncatedSignature;
				}
				// Catches a match whose kind (person or company) differs from what the request
				// describes, before any name field of the wrong kind is written.
				if (isPerson != podmiot.Dane.JestOsoba())
				{
					if (isPerson)
						throw new Exception("Identyfikowanemu kontrahentowi z Nexo przypisano istniejącą w InsERT GTpełną sygnaturę pochodzącą od firmy (INJ)");
					throw new Exception("Identyfikowanemu kontrahentowi z Nexo przypisano istniejącą w InsERT GT pełną sygnaturę pochodzącą od osoby (INJ)");
				}
				// The non-short-circuit & still gives the intended result: names are overwritten
				// unless the record already exists and the keep-changed-name setting is on.
				if (!(Settings.GetBool("Nexo.Kontrahent.Nazwa.NieUstawiajZmienionego") & exists))
				{
					if (isPerson && podmiot.Dane.JestOsoba())
					{
						podmiot.Dane.Osoba.Imie = StringExtension.Truncate(request.Customer.first_name, 32);
						podmiot.Dane.Osoba.Nazwisko = StringExtension.Truncate(request.Customer.last_name, 32);
					}
					else
						podmiot.Dane.Firma.Nazwa = request.Customer.name == null ? null : StringExtension.Truncate(request.Customer.name, 512);
					try
					{
						// Any exception from setting the short name is ignored, so the save goes
						// ahead with the earlier value.
						podmiot.Dane.NazwaSkrocona = request.Customer.name == null ? null : StringExtension.Truncate(request.Customer.name, 128);
					}
					catch
					{
					}
				}
				if (!string.IsNullOrWhiteSpace(request.Customer.vat_id))
				{
					if (vatin)
					{
						string nipUe = request.Customer.vat_id.Replace(" ", "");
						// Spaces are removed, and the country code is prefixed only if the number
						// lacks it and is not purely digits starting 1-9; for example, DE with
						// 123456789 stays 123456789, while DE with 0123 becomes DE0123.
						if (!string.IsNullOrWhiteSpace(request.Customer.country_iso_code) && !nipUe.StartsWith(request.Customer.country_iso_code, StringComparison.CurrentCultureIgnoreCase) && !Regex.IsMatch(nipUe, "^[1-9]\\d*$"))
							nipUe = request.Customer.country_iso_code.ToUpper() + nipUe;
						podmiot.Dane.NIPUE = nipUe;
					}
					else
						podmiot.Dane.NIPSformatowany = request.Customer.vat_id.Replace(" ", "");
				}
				// The default sales transaction is only set on creation, so existing customers
				// keep theirs.
				if (!exists && transakcja_handlowa != null)
					podmiot.Dane.DomyslnaTransakcjaHandlowaSprzedaz = transakcja_handlowa;
				if (!Settings.GetBool("_NEXO_NIE_AKTUALIZUJ_ZAPLATNOSCI"))
				{
					try
					{
						// Reflection sets cash as the default payment and the first payment form
						// only if the runtime type of Dane has those properties; every error is
						// ignored.
						Type type = podmiot.Dane.GetType();
						System.Reflection.PropertyInfo property1 = type.GetProperty("DomyslnaZaplataDlaKlientaJestGotowka");
						if (property1 != null)
							property1.SetValue(podmiot.Dane, true);
						System.Reflection.PropertyInfo property2 = type.GetProperty("DomyslnaPlatnoscDlaKlienta");
						if (property2 != null)
							property2.SetValue(podmiot.Dane, formyPlatnosci.Dane.Wszystkie().FirstOrDefault());
					}
					catch
					{
					}
				}
				podmiot.Dane.Kontrahent = true;
				// Equivalent to !exists || !setting: price level and currency are written for new
				// customers, and for existing ones unless the issuer-priority setting is on.
				if (!exists || exists && !Settings.GetBool("Nexo.DomyslneNazewnictwo.MiejPierwszenstwoWystawcy"))
				{
					SferaNexo.PriceListContext priceListContext = new SferaNexo.PriceListContext();
					IPoziomyCen poziomyCen = this.lazyHandle.Value.PodajObiektTypu<IPoziomyCen>();
					ICenniki cenniki = this.lazyHandle.Value.PodajObiektTypu<ICenniki>();
					priceListContext.PriceListPrefix = Settings.GetPrefixValueInt("NEXO_");
					// The price list is picked by comparing its Id with the integer setting value;
					// when it or its price level is missing, the customer's price level is left as
					// is.
					priceListContext.PriceList = cenniki.Dane.Wszystkie().Where(c => c.Id == priceListContext.PriceListPrefix).FirstOrDefault();
					if (priceListContext.PriceList?.PoziomCen?.Id != null)
					{
						PoziomCen poziomCen = poziomyCen.Dane.Wszystkie().Where(p => p.Id == priceListContext.PriceList.PoziomCen.Id).FirstOrDefault();
						if (poziomCen != null)
							podmiot.Dane.PoziomCen = poziomCen;
					}
					if (waluta != null)
						podmiot.Dane.DomyslnaWalutaSprzedazy = waluta;
				}
				string addressName = StringExtension.Truncate(request.Customer.GetFormattedName(), 128);
				string street = StringExtension.Truncate(request.Customer.address, 64);
				string postcode = StringExtension.Truncate(request.Customer.postcode, 10) ?? "";
				string city = StringExtension.Truncate(request.Customer.city, 64);
				Panstwo country = this.lazyHandle.Value.PodajObiektTypu<IPanstwa>().DaneDomyslne.PL;
				// Country defaults to PL; any other code, including a lowercase pl, is matched
				// upper-cased against KodPanstwaUE, and an unknown code aborts the whole update.
				if (!string.IsNullOrWhiteSpace(request.Customer.country_iso_code) && request.Customer.country_iso_code != "PL")
				{
					country = panstwa.Dane.Wszystkie().Where(p => p.KodPanstwaUE == request.Customer.country_iso_code.ToUpper()).FirstOrDefault();
					if (country == null)
						throw new Exception(string.Format("Nieznany kod państwa: {0}", request.Customer.country_iso_code));
				}
				// Reuses the primary address or adds a main one, and always gives it a new details
				// object, so detail fields not set here take their fresh-object values.
				AdresPodmiotu adresPodmiotu = podmiot.Dane.AdresPodstawowy ?? podmiot.DodajAdres(typyAdresu.DaneDomyslne.Glowny);
				adresPodmiotu.Nazwa = addressName;
				adresPodmiotu.Szczegoly = new AdresSzczegoly();
				adresPodmiotu.Szczegoly.Ulica = street;
				adresPodmiotu.Szczegoly.KodPocztowy = postcode;
				adresPodmiotu.Szczegoly.Miejscowosc = city;
				adresPodmiotu.Panstwo = country;
				podmiot.Dane.PanstwoRejestracji = country;
				podmiot.Dane.AdresPodstawowy = adresPodmiotu;
				bool controlPrimary = Settings.GetBool("Nexo.Kontrahent.Kontakt.KontrolaPodstawowegoAdresu");
				if (!string.IsNullOrWhiteSpace(request.Customer.email))
				{
					SferaNexo.EmailContactContext emailContext = new SferaNexo.EmailContactContext();
					emailContext.Request = request;
					string[] markers = Settings.GetString("Nexo.Kontrahent.Kontakt.DomyslneOznaczenieKontaktu").Split(new char[1]
					{
						';'
					}, StringSplitOptions.RemoveEmptyEntries);
					// For an existing customer, a match against any configured marker suppresses
					// adding a new email, although a matching existing email is still handled.
					bool markerMatches = markers.Where(new Func<string, bool>(emailContext.Request.MatchesContactMarker)).Any();
					bool addEmail = !exists || exists && !markerMatches;
					Kontakt previousPrimary = null;
					emailContext.EmailContactKind = rodzajeKontaktu.Znajdz("EM").Dane;
					// Unless primary control is on, the current primary email is demoted and
					// remembered so it can be restored if no email ends up primary.
					if (!controlPrimary)
					{
						foreach (Kontakt kontakt in podmiot.Dane.Kontakty.Where(new Func<Kontakt, bool>(emailContext.MatchesKind)))
						{
							if (kontakt.Podstawowy)
							{
								previousPrimary = kontakt;
								kontakt.Podstawowy = false;
							}
						}
					}
					Kontakt existingEmail = podmiot.Dane.Kontakty.Where(new Func<Kontakt, bool>(emailContext.MatchesValue)).FirstOrDefault();
					if (existingEmail != null)
					{
						if (!controlPrimary)
							existingEmail.Podstawowy = true;
					}
					else if (addEmail)
					{
						Kontakt newEmail = new Kontakt();
						newEmail.Wartosc = StringExtension.Truncate(emailContext.Request.Customer.email, 128);
						podmiot.Dane.Kontakty.Add(newEmail);
						newEmail.Rodzaj = emailContext.EmailContactKind;
						if (!controlPrimary)
							newEmail.Podstawowy = true;
						else
							newEmail.Podstawowy = podmiot.Dane.Kontakty.Where(new Func<Kontakt, bool>(emailContext.IsPrimaryOfKind)).Count() == 1;
					}
					else if (previousPrimary != null)
						previousPrimary.Podstawowy = true;
				}
				if (!string.IsNullOrWhiteSpace(request.Customer.phone))
				{
					SferaNexo.PhoneContactContext phoneContext = new SferaNexo.PhoneContactContext();
					phoneContext.Request = request;
					phoneContext.PhoneContactKind = rodzajeKontaktu.Znajdz("TE").Dane;
					// Unlike email, every phone contact loses its primary flag (without primary
					// control), a missing phone is always added, and no previous primary is
					// restored.
					foreach (Kontakt kontakt in podmiot.Dane.Kontakty.Where(new Func<Kontakt, bool>(phoneContext.MatchesKind)))
					{
						if (!controlPrimary)
							kontakt.Podstawowy = false;
					}
					Kontakt existingPhone = podmiot.Dane.Kontakty.Where(new Func<Kontakt, bool>(phoneContext.MatchesValue)).FirstOrDefault();
					if (existingPhone != null)
					{
						if (!controlPrimary)
							existingPhone.Podstawowy = true;
					}
					else
					{
						Kontakt newPhone = new Kontakt();
						newPhone.Wartosc = StringExtension.Truncate(phoneContext.Request.Customer.phone, 128);
						podmiot.Dane.Kontakty.Add(newPhone);
						newPhone.Rodzaj = phoneContext.PhoneContactKind;
						if (!controlPrimary)
							newPhone.Podstawowy = true;
						else
							newPhone.Podstawowy = podmiot.Dane.Kontakty.Where(new Func<Kontakt, bool>(phoneContext.IsPrimaryOfKind)).Count() == 1;
					}
				}
				if (RtExtensions.MethodExists("CustomRtExtensions_SetCustomerBeforeSave"))
				{
					// The hook receives the order, the record, the SQL access, the customer, the
					// exists flag and the lazy handle through these members, and an
					// InvalidCastException from it is ignored.
					dynamic extension = new ExpandoObject();
					extension.bxp = order;
					extension.bxx = podmiot;
					extension.bxy = this.sqlSrv;
					extension.bxz = request.Customer;
					extension.bya = exists;
					extension.byb = this.lazyHandle;
					try
					{
						RtExtensions.Invoke<IPodmiot>("CustomRtExtensions_SetCustomerBeforeSave", extension, podmiot);
					}
					catch (InvalidCastException)
					{
					}
				}
				// Zapisz reports failure by returning false, which becomes an exception carrying
				// the record's errors.
				if (podmiot.Zapisz())
					return podmiot;
				throw new Exception("Nie zapisano kontrahenta" + ObjectErrors.GetErrors(podmiot));
			}
			catch (Exception ex)
			{
				// Disposes the record on any failure, including the currency, country and save
				// errors thrown above.
				if (podmiot != null)
					podmiot.Dispose();
				throw new Exception("DodajAktualizujKontrahenta: " + ex.Message, ex);
			}
		}
	}
}
