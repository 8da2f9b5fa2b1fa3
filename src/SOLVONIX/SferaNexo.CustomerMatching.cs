/*
 * Resolves which existing counterparty record an incoming order's customer maps to, or returns
 * null when none is found. Lookup runs in a fixed priority. First come dropshipping counterparties
 * configured by symbol and chosen by document type. Then optional runtime extension hooks can
 * override the decision or return an Id or symbol directly. Then the tax ID is matched against
 * active records, and last comes a raw SQL query keyed on the configured identification mode
 * (email, phone or symbol). The method reads the instance state Settings, license, sqlSrv,
 * identyfikacjaKh, duplikatyKontrahentow and textSecondary, may overwrite customer.symbol, and
 * throws on badly formatted or duplicated identifiers.
 */
using Broker.BrokerTypes;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Mox.ObiektyBiznesowe;
using System;
using System.Dynamic;
using System.Linq;

namespace SOLVONIX
{
    public partial class SferaNexo : Sfera
    {
        /// <summary>
        /// isCustomer selects the record type and subtype used in every filter; the out flag
        /// dropshipping is true only when the result comes from one of the dropshipping returns.
        /// </summary>
        private IPodmiot FindCounterparty(Customer customer, IPodmioty podmioty, bool isCustomer, out bool dropshipping, Order order)
        {
            // A customer gives Typ 1 and Podtyp 3, otherwise Typ 2 and Podtyp 7; the SQL queries
            // use both, while the LINQ tax ID match accepts Podtyp 3 or 7 for either Typ.
            int typ = isCustomer ? 1 : 2;
            int podtyp = isCustomer ? 3 : 7;
            IPodmiot podmiot = null;
            dropshipping = false;

            // && binds tighter than ||, so a general SymbolKontrahenta alone enables this branch
            // without the licence feature, while the purchase and sales symbols count only with
            // the Dropshipping feature.
            bool setEnableDropshipping = !string.IsNullOrEmpty(Settings.GetString("Nexo.Kontrahenci.SymbolKontrahenta")) || license.HasFeature(License.Features.Dropshipping) && (!string.IsNullOrEmpty(Settings.GetString("Nexo.Kontrahenci.SymbolKontrahentaZKaraZakupu")) || !string.IsNullOrEmpty(Settings.GetString("Nexo.Kontrahenci.SymbolKontrahentaZKaraSprzedazy")));
            if (setEnableDropshipping)
            {
                dropshipping = true;
                //pobierz kontrahenta z symbolu
                if ((order.DocumentType == Order.DocType.pending_sales_order || order.DocumentType == Order.DocType.shipping_form) && !string.IsNullOrEmpty(Settings.GetString("Nexo.Kontrahenci.SymbolKontrahentaZKaraZakupu")))
                {
                    // Pending sales orders and shipping forms take the purchase-side symbol when
                    // it is set; otherwise the chain falls through to the invoice and general
                    // cases below.
                    return ZnajdzKonahenta_Dropshipping(podmioty, Settings.GetString("Nexo.Kontrahenci.SymbolKontrahentaZKaraZakupu"));
                }
                // pobierz kontrahenta z symbolu
                else if (order.DocumentType == Order.DocType.Invoice && !string.IsNullOrEmpty(Settings.GetString("Nexo.Kontrahenci.SymbolKontrahentaZKaraSprzedazy")))
                {
                    return ZnajdzKonahenta_Dropshipping(podmioty, Settings.GetString("Nexo.Kontrahenci.SymbolKontrahentaZKaraSprzedazy"));
                }
                else if (!string.IsNullOrEmpty(Settings.GetString("Nexo.Kontrahenci.SymbolKontrahenta")))
                {
                    return ZnajdzKonahenta_Dropshipping(podmioty, Settings.GetString("Nexo.Kontrahenci.SymbolKontrahenta"));
                }
                // Reached only when no configured symbol fits the document type, so the flag is
                // cleared and normal matching continues.
                dropshipping = false;
            }
           
            // An optional runtime hook may replace the enable flag; its payload carries the order
            // and both flags under the property names shown, and false is passed as the default
            // result.
            if (RtExtensions.MethodExists("GetCustomFieldValue"))
            {
                dynamic extraField = new ExpandoObject();
                extraField.OrderId = order;
                extraField.fieldKey = setEnableDropshipping;
                extraField.IsAdmin = dropshipping;
                setEnableDropshipping = RtExtensions.Invoke<bool>("GetCustomFieldValue", extraField, false);
            }

            dynamic extraFields;

            // With the flag still set, a second hook may name a distributor for the order; a
            // non-empty name is matched by name and returned as a dropshipping result, while null
            // or empty continues to normal matching.
            if (setEnableDropshipping && RtExtensions.MethodExists("GetCustomB2BFieldValue"))
            {
                extraFields = new ExpandoObject();
                extraFields.OrderId = order;
                extraFields.sqlSrv = sqlSrv;
                dynamic extraFieldDistributor = RtExtensions.Invoke<string>("GetCustomB2BFieldValue", extraFields, null);

                if (!string.IsNullOrEmpty(extraFieldDistributor))
                {
                    dropshipping = true;
                    return ZnajdzKontrahentaPoNazwie_Dropshipping(podmioty, extraFieldDistributor);
                }

            }

            // Null becomes empty and spaces are stripped, e.g. vat_id "123 456 78 90" with country
            // "PL" gives "1234567890" and the prefixed form "PL1234567890" used for NIPUE and NIP
            // comparisons.
            var customerTaxId = (customer.vat_id ?? "").Replace(" ", "");
            var customerCountryCodeWithTaxId = customer.country_iso_code + customerTaxId;

            UtworzSymbolKontrahenta(customer);

            var hasCustomerTaxId = !string.IsNullOrWhiteSpace(customerTaxId);
            // Format checks throw before any lookup; the NIP check runs in NIP mode even with an
            // empty tax ID, and in any mode once a tax ID is present.
            if (Settings.GetBool("Nexo.Kontrahenci.SprawdzajFormatNumerowKontrahentow"))
            {
                if (identyfikacjaKh == IdentyfikacjaKh.NIP || hasCustomerTaxId)
                {
                    if (!Helper.ValidateNIP(customerTaxId))
                    {
                        throw new Exception($"Niepoprawny numer NIP: {customerTaxId}. Nieprawidłowy format.");
                    }
                }

                if (identyfikacjaKh == IdentyfikacjaKh.EMAIL)
                {
                    if (!Helper.ValidateEmail(customer.email))
                    {
                        throw new Exception($"Niepoprawny adres email: {customer.email}. Nieprawidłowy format.");
                    }
                }

                if (identyfikacjaKh == IdentyfikacjaKh.PHONE)
                {
                    if (!Helper.ValidatePhone(customer.phone))
                    {
                        throw new Exception($"Niepoprawny numer telefonu: {customer.phone}. Nieprawidłowy format.");
                    }
                }

                if (identyfikacjaKh == IdentyfikacjaKh.SYMBOL)
                {
                    // A symbol must be non-blank, have no leading or trailing whitespace and be at
                    // most 65 characters long.
                    if (string.IsNullOrWhiteSpace(customer.symbol) || customer.symbol.Trim() != customer.symbol || customer.symbol.Length > 65)
                    {
                        throw new Exception($"Niepoprawny symbol klienta: {customer.symbol}. Nieprawidłowy format.");
                    }
                }
            }
            // Same hook name as above but with a customer payload, and the result's type decides
            // the outcome. An int is taken as a record Id that must exist, since First throws
            // otherwise. A string replaces customer.symbol and null is returned. Null or any other
            // type falls through.
            if (RtExtensions.MethodExists("GetCustomB2BFieldValue"))
            {
                dynamic extraField = new ExpandoObject();
                extraField.Typ = typ;
                extraField.Podtyp = podtyp;
                extraField.NIP = customerTaxId;
                extraField.NIPUE = customerCountryCodeWithTaxId;
                extraField.sqlSrv = sqlSrv;
                extraField.Customer = customer;
                dynamic B2BCustomerId = RtExtensions.Invoke<object>("GetCustomB2BFieldValue", extraField, null);
                if (B2BCustomerId != null)
                {
                    if (B2BCustomerId is int)
                    {
                        int customerId = (int)B2BCustomerId;
                        return podmioty.Znajdz(podmioty.Dane.Wszystkie().Where(x => x.Id == customerId).First());
                    }
                    else if (B2BCustomerId is string)
                    {
                        customer.symbol = (string)B2BCustomerId;
                        return null;
                    }
                }
            }
            if (hasCustomerTaxId)
            {
                try
                {
                    // Compares case-insensitively against the formatted NIP, NIP and NIPUE, and
                    // requires an active record of the right Typ. Any exception from the query or
                    // Znajdz is swallowed, leaving podmiot null so the SQL fallback runs.
                    podmiot = podmioty.Znajdz(podmioty.Dane.Wszystkie().Where(x =>
                        (
                        string.Compare(x.NIPSformatowany, customerTaxId, true) == 0
                        || string.Compare(x.NIP, customerTaxId, true) == 0
                        || string.Compare(x.NIPUE, customerTaxId, true) == 0
                        || string.Compare(x.NIPUE, customerCountryCodeWithTaxId, true) == 0
                        )
                        && (x.Typ == typ && (x.Podtyp == 3 || x.Podtyp == 7))
                        && x.Aktywny == true
                    ).FirstOrDefault());
                }
                catch { }
            }

            // At most one query is built, since only one identification mode is active; each
            // selects IdObiektu values of records of the expected Typ and Podtyp.
            if (podmiot == null)
            {
                string qFirst = null;
                if (identyfikacjaKh == IdentyfikacjaKh.EMAIL && !string.IsNullOrWhiteSpace(customer.email))
                {
                    var qFirstStart = "SELECT IdObiektu FROM (";
                    var qTyp = $"SELECT IdObiektu,Kod,NIP,AdrMail FROM dbo.vwPodmioty WHERE Typ={typ}";
                    var qFirstEnd = ") a";
                    // The escaped email is compared with LIKE against the stored address of active
                    // records.
                    qFirst = qFirstStart + qTyp + $" AND AdrMail IS NOT NULL AND AdrMail LIKE '{SqlSrv.Escape(customer.email)}' AND Aktywny = 1 AND Podtyp = {podtyp}{qFirstEnd}";

                    if (Settings.GetBool("Nexo.Kontrahenci.LowercaseEmail"))
                    {
                        // Lowercasing applies only to the stored address, not to customer.email.
                        // In SQL, AND binds tighter than OR, so rows whose NIP matches and whose
                        // AdrMail is NULL are accepted without the Aktywny and Podtyp checks.
                        qFirst = qFirstStart + $"SELECT IdObiektu,Kod,NIP,AdrMail,LOWER(AdrMail) AS AdrMailLC,Aktywny,Podtyp FROM dbo.vwPodmioty WHERE Typ={typ}" + $"{qFirstEnd} WHERE ((NIP = '{SqlSrv.Escape(customerTaxId)}' OR NIP = '{SqlSrv.Escape(customerTaxId)}' OR NIP = '{SqlSrv.Escape(customerCountryCodeWithTaxId)}') AND AdrMail IS NULL) OR AdrMail IS NOT NULL AND AdrMailLC LIKE '{SqlSrv.Escape(customer.email)}' AND Aktywny = 1 AND Podtyp = {podtyp}";
                    }
                }

                if (identyfikacjaKh == IdentyfikacjaKh.PHONE && !string.IsNullOrWhiteSpace(customer.phone))
                {
                    // Phone mode requires the phone to exist in
                    // FIELD_TelefonDlaSzukaniaKontrahenta and throws otherwise; the query then
                    // takes records whose Id appears there with that value, narrowed by NIP when a
                    // tax ID is known.
                    if (string.IsNullOrWhiteSpace(sqlSrv.GetValue<string>("SELECT TOP 1 value FROM FIELD_TelefonDlaSzukaniaKontrahenta WHERE value = '" + SqlSrv.Escape(customer.phone) + "'")))
                    {
                        throw new Exception("Brak darmowego pola o nazwie 'TelefonDlaSzukaniaKontrahenta' z wartością " + customer.phone);
                    }
                    qFirst = "SELECT IdObiektu FROM (" +
                     "SELECT IdObiektu,Kod,NIP FROM dbo.vwPodmioty WHERE Typ=" + typ +
                     " AND (Id IN (SELECT Id FROM FIELD_TelefonDlaSzukaniaKontrahenta WHERE value = '" + SqlSrv.Escape(customer.phone) + "') ) " +
                     (hasCustomerTaxId ? $" AND (NIP = '{SqlSrv.Escape(customerTaxId)}' OR NIP = '{SqlSrv.Escape(customerTaxId)}' OR NIP = '{SqlSrv.Escape(customerCountryCodeWithTaxId)}')" : "") +
                     " AND Aktywny = 1" +
                     " AND Podtyp = " + podtyp + ") a";
                }

                if (identyfikacjaKh == IdentyfikacjaKh.SYMBOL)
                {
                    UtworzSymbolKontrahenta(customer);
                    if (!string.IsNullOrWhiteSpace(customer.symbol))
                    {
                        // Accepts a record whose Kod equals the symbol or the symbol with
                        // textSecondary appended.
                        qFirst = "SELECT IdObiektu FROM (" +
                        "SELECT DISTINCT IdObiektu,Kod,Id,Typ,Podtyp,Aktywny FROM dbo.vwPodmioty" +
                        " WHERE Typ=" + typ +
                        " AND (Kod = '" + SqlSrv.Escape(customer.symbol) + "'" +
                        "  OR Kod = (SELECT TOP 1 Kod FROM dbo.vwPodmioty WHERE Kod = '" + SqlSrv.Escape(customer.symbol + textSecondary) + "') " +
                        ") AND Podtyp = " + podtyp + " AND Aktywny = 1) a";
                    }
                }

                if (qFirst != null)
                {
                    int idPodmiotu;
                    var czyIdPodmiotu = sqlSrv.Query(qFirst);
                    idPodmiotu = 0;

                    // With several rows, Blad throws naming the identifier, UzyjNajnowszego takes
                    // the highest IdObiektu and UzyjNajstarszego the lowest; e.g. rows 15 and 42
                    // give 42 or 15. Any other setting leaves 0, so no record is returned.
                    if (czyIdPodmiotu.Count > 1)
                    {
                        if (duplikatyKontrahentow == DuplikatyKontrahentow.Blad)
                        {
                            if (identyfikacjaKh == IdentyfikacjaKh.EMAIL)
                            {
                                throw new Exception(string.Format("Wykryto co najmniej dwa kontrahenty {0}.", customer.email));
                            }
                            else if (identyfikacjaKh == IdentyfikacjaKh.PHONE)
                            {
                                throw new Exception(string.Format("Wykryto co najmniej dwa kontrahenty {0}.", customer.phone));
                            }
                            else if (identyfikacjaKh == IdentyfikacjaKh.SYMBOL)
                            {
                                throw new Exception(string.Format("Wykryto co najmniej dwa kontrahenty {0}.", customer.symbol));
                            }
                        }
                        else if (duplikatyKontrahentow == DuplikatyKontrahentow.UzyjNajnowszego)
                        {

                            idPodmiotu = czyIdPodmiotu.Select(u => Convert.ToInt32(u["IdObiektu"])).Max();
                        }
                        else if (duplikatyKontrahentow == DuplikatyKontrahentow.UzyjNajstarszego)
                        {
                            idPodmiotu = czyIdPodmiotu.Select(u => Convert.ToInt32(u["IdObiektu"])).Min();
                        }
                    }

                    // With no rows idPodmiotu stays 0 and podmiot stays null.
                    if (czyIdPodmiotu.Count == 1)
                    {
                        idPodmiotu = Convert.ToInt32(czyIdPodmiotu[0]["IdObiektu"]);
                    }

                    if (idPodmiotu != 0)
                    {
                        try
                        {
                            // Lookup errors are swallowed, so an Id without a loadable record
                            // yields null.
                            podmiot = podmioty.Znajdz(podmioty.Dane.Wszystkie().Where(p => p.Id == idPodmiotu).FirstOrDefault());
                        }
                        catch { }
                    }
                }
            }

            // Null means no match was found; dropshipping is false on every path that reaches
            // here.
            return podmiot;
        }

    }
}
