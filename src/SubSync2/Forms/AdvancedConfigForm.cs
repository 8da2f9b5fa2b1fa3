/*
 * Builds the list of advanced configuration entries, each pairing a setting key with a description
 * text and a value type. A fixed static table holds the entries that are always present.
 * GetConfigItems copies that table into a new list on every call, then appends entries from three
 * optional sources in turn: multi-site settings when the license has that feature, entries
 * produced by runtime extension factory methods, and entries reported by the store platform's
 * broker. Failures in the extension and broker steps are caught, so the static entries and any
 * multi-site entries are still returned. The nested ConfigItem subclass and its ValueType enum
 * give every source one element type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Broker;
using System.Net;
using Broker.BrokerTypes;
using LorbeTor;
using SOLVONIX;

namespace SubSync2.Forms
{
    /// <summary>
    /// Only static members are shown here, so callers use GetConfigItems and never need an
    /// instance.
    /// </summary>
    public class AdvancedConfigForm
    {
        /// <summary>
        /// Each entry's first argument is a setting key from Ustawienia and its second is the text
        /// shown for it. That text is either an inline string or the matching Ustawienia ...Desc
        /// member. The array order is kept as the start of the list that GetConfigItems returns, so
        /// moving an entry here moves it in that output. The array is built once, during type
        /// initialization, and shared across calls; GetConfigItems copies it and never changes it.
        /// </summary>
        private static ConfigItem[] configItems = new ConfigItem[] {
            new ConfigItem (Ustawienia.SmsNrNadawcza, "Numer telefonu nadawcy takiej samej jak w telefonie wykorzystywanym " +
                "do wysyłania SMS-ów o płatnościach \"elektronicznych\"", ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.SmsKomunikat, "W przypadku braku komunikatu w zamówieniu, zostanie wysłcyt komunikat ogólny (wpisywać w cudzysłowie):\n" +
                "{0} - imie i nazwisko\n{1} - nr telefonu\n{2} - kwota przedpłaty brutto z umowy\n{3} - nazwa towaru\n{4} - termin zwrotu towaru", ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.SmsTruncateNr, "Skrócić numery telefonów do wysyłki podczas wysyłki (wszystkie cyfry poza ostatnimi 9)", ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.PostMatchPattern, "Pattern do wyszukiwania wiadomości POST (obsługiwane znaki specjalne to * i ?)", ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.PostWritePrefix, "A hack required to make UrlACLManager work properly - do not touch", ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.SilentRuning, "Pomijać wyświelatnie komunikatów okna (auto OK)", ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.SSLForSms, "Użycie SSL przy komunikacji z bramką SMS", ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.OmitEmailErrors,"Pomiń wyświetlanie informacji o błędach maili", ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.OfferPicturePath, "Ścieżka (UNC) do lokalizacji zdjęć przypiętych do towaru (domyślnie: RTECOMMERCE.SCIEZKAZDJĘĆTOWARU)", ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.FCMKey, Ustawienia.FCMKeyDesc, ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.OmitPathSeparator,"Pomiń dodawanie literalnego separatora ścieżki do odległej lokalizacji zdjęć", ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.RecalculatePoints,"Przeliczaj punkty klienta podczas synchronizacji złączeń", ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.RecalculateOnlyCurrentYear,"Przeliczaj punkty tylko na podstawie paragonów wystawionych w bieżącym roku kalendarzowym", ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.RecalPntAreaKnown, Ustawienia.RecalPntAreaKnownDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.SGKurAccessKey, Ustawienia.SGKurAccessKeyDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.SGKurEnabled, Ustawienia.SGKurEnabledDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.SGKurDrawingDisabled, Ustawienia.SGKurDrawingDisabledDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.SGKurGrandPrize, Ustawienia.SGKurGrandPrizeDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.RecalculateFirstCoupons, Ustawienia.RecalculateFirstCouponsDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.UseBonusCheques, Ustawienia.UseBonusChequesDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.AutoProductCode, Ustawienia.AutoProductCodeDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.SGKurLocks, Ustawienia.SGKurLocksDesc, ConfigItem.ValueType.Int),
            new ConfigItem (Ustawienia.PaczkomatID, Ustawienia.PaczkomatIDDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.OmitOfferBlock, Ustawienia.OmitOfferBlockDesc, ConfigItem.ValueType.NullableInt),
            new ConfigItem (Ustawienia.ExInPOSPortNr, Ustawienia.ExInPOSPortNrDesc, ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.OmitUnaccountedCancellations, Ustawienia.OmitUnaccountedCancellationsDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.POSRefundMinDays, Ustawienia.POSRefundMinDaysDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.OmitAttributesValidation, Ustawienia.OmitAttributesValidationDesc, ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.OmitZeroAttributesValidation, Ustawienia.OmitZeroAttributesValidationDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.OmitAttributesValidationByName, Ustawienia.OmitAttributesValidationByNameDesc, ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.OmitZeroAttributesValidationByName, Ustawienia.OmitZeroAttributesValidationByNameDesc, ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.OmitAdditionalInformationValidation, Ustawienia.OmitAdditionalInformationValidationDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.DKIMSelector, Ustawienia.DKIMSelectorDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.WHTPathToExclude, Ustawienia.WHTPathToExcludeDesc, ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.WHTVersionMajor, Ustawienia.WHTVersionMajorDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.WHTVersionMinor, Ustawienia.WHTVersionMinorDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.WHTVersionBuild, Ustawienia.WHTVersionBuildDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.IntegratorCheck, Ustawienia.IntegratorCheckDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.IntegratorOmitUnlocked, Ustawienia.IntegratorOmitUnlockedDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.POSPlatformAutoDetect, Ustawienia.POSPlatformAutoDetectDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.POSDetectedApplicationGuid, Ustawienia.POSDetectedApplicationGuidDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.WarehouseId, Ustawienia.WarehouseIdDesc, ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.DocSectionId, Ustawienia.DocSectionIdDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.DefaultDiscount, Ustawienia.DefaultDiscountDesc, ConfigItem.ValueType.NullableInt),
            new ConfigItem (Ustawienia.DefaultDiscountUserInputOverride, Ustawienia.DefaultDiscountUserInputOverrideDesc, ConfigItem.ValueType.NullableInt),
            new ConfigItem (Ustawienia.DefaultDiscountWithPromotionOverride, Ustawienia.DefaultDiscountWithPromotionOverrideDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.DefaultDiscountWithSaleOverride, Ustawienia.DefaultDiscountWithSaleOverrideDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.DefaultPaymentType, Ustawienia.DefaultPaymentTypeDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.SyncOrderPrefix, Ustawienia.SyncOrderPrefixDesc, ConfigItem.ValueType.Int),
            new ConfigItem (Ustawienia.CreateCustomerInvoice, Ustawienia.CreateCustomerInvoiceDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.OmitUndocumentedCancellations, Ustawienia.OmitUndocumentedCancellationsDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.LimitSynclogDepth, Ustawienia.LimitSynclogDepthDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.LimitViewableOrdersDepth, Ustawienia.LimitViewableOrdersDepthDesc, ConfigItem.ValueType.Int),
            new ConfigItem (Ustawienia.LimitSynclogDepthAction, Ustawienia.LimitSynclogDepthActionDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.RetriggerStuckBG, Ustawienia.RetriggerStuckBGDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.AllowSpecialKcNumberSearch, Ustawienia.AllowSpecialKcNumberSearchDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.SearchForSpecialKcNumber, Ustawienia.SearchForSpecialKcNumberDesc, ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.DisableDefaultCoupons, Ustawienia.DisableDefaultCouponsDesc, ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.MinimalApp, Ustawienia.MinimalAppDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.ReadBarcodeOfferDataFromTmpAwaitingOrders, Ustawienia.ReadBarcodeOfferDataFromTmpAwaitingOrdersDesc, ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.ProtectCashboxContent, Ustawienia.ProtectCashboxContentDesc, ConfigItem.ValueType.NullableInt),
            new ConfigItem (Ustawienia.CancellationCreditMaxDaysOffset, Ustawienia.CancellationCreditMaxDaysOffsetDesc, ConfigItem.ValueType.NullableInt),
            new ConfigItem (Ustawienia.ForceBatchSyncDel, Ustawienia.ForceBatchSyncDelDesc, ConfigItem.ValueType.NullableInt),
            new ConfigItem (Ustawienia.OmitDateFiscalPeriodValidation, Ustawienia.OmitDateFiscalPeriodValidationDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.SearchKlientByNameWhenEmpty, Ustawienia.SearchKlientByNameWhenEmptyDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.OmitSendVAT, Ustawienia.OmitSendVATDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.SMSServerPort, Ustawienia.SMSServerPortDesc, ConfigItem.ValueType.NullableInt),
            new ConfigItem (Ustawienia.SMSTrySentPackages, Ustawienia.SMSTrySentPackagesDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.SMSTryAwaitingPackages, Ustawienia.SMSTryAwaitingPackagesDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.SMSTryConfirmedOrderPackages, Ustawienia.SMSTryConfirmedOrderPackagesDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.SMSShopKeeperPhones, Ustawienia.SMSShopKeeperPhonesDesc, ConfigItem.ValueType.NullableInt),
            new ConfigItem (Ustawienia.SMSMaturityDays, Ustawienia.SMSMaturityDaysDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.SMSMaturityHours, Ustawienia.SMSMaturityHoursDesc, ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.SMSMaturityMinutes, Ustawienia.SMSMaturityMinutesDesc, ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.SMSEncoding, Ustawienia.SMSEncodingDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.SMSNormalizePhones, Ustawienia.SMSNormalizePhonesDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.SMSUserName, Ustawienia.SMSUserNameDesc, ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.SMSUserSecret, Ustawienia.SMSUserSecretDesc, ConfigItem.ValueType.NullableInt),
            new ConfigItem (Ustawienia.SecurityProtocolTypes, $"{Ustawienia.SecurityProtocolTypesDesc}{string.Join(", ", Enum.GetNames(typeof(SecurityProtocolType)))}", ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.CentralUnitReferenceSoN, Ustawienia.CentralUnitReferenceSoNDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.ReadPaymentDateFromSlip, Ustawienia.ReadPaymentDateFromSlipDesc, ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.OrderNumberFormat, $"{Ustawienia.OrderNumberFormatDesc}{string.Join(", ", Enum.GetNames(typeof(OrderNumberFormatted.Format)))}.", ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.DiscountMode, $"{Ustawienia.DiscountModeDesc}{String.Join(", ", Enum.GetNames(typeof(ConfigEnums.DiscountMode)))}.", ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.KaucjaPodatekVAT, Ustawienia.KaucjaPodatekVATDesc, ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.KaucjaStawkaVAT, Ustawienia.KaucjaStawkaVATDesc, ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.KaucjaGrupa, Ustawienia.KaucjaGrupaDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.KaucjaInsert, Ustawienia.KaucjaInsertDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.ReadPaymentMethodFromSlip, Ustawienia.ReadPaymentMethodFromSlipDesc, ConfigItem.ValueType.NullableInt),
            new ConfigItem (Ustawienia.SMSLogDays, Ustawienia.SMSLogDaysDesc, ConfigItem.ValueType.NullableInt),
            new ConfigItem (Ustawienia.ReadAdditionalCommentFromSlip, Ustawienia.ReadAdditionalCommentFromSlipDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.SetPaymentAccepted, Ustawienia.SetPaymentAcceptedDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.OmitNonEliminatedChecksum, Ustawienia.OmitNonEliminatedChecksumDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.PickDestroyRecursive, Ustawienia.PickDestroyRecursiveDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.PickDestroyWarehouse, Ustawienia.PickDestroyWarehouseDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.PickDestroyAllWarehouses, Ustawienia.PickDestroyAllWarehousesDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.SMSUsePOSPlatformDaysToLogAndCheck, Ustawienia.SMSUsePOSPlatformDaysToLogAndCheckDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.TransactionOrdering, Ustawienia.TransactionOrderingDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.SplitCancellation, Ustawienia.SplitCancellationDesc, ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.ShowGoldNettoPriceInStockPriceListReport, Ustawienia.ShowGoldNettoPriceInStockPriceListReportDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.ShowGoldAmountInStockPriceListReport, Ustawienia.ShowGoldAmountInStockPriceListReportDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.GenerateGoldPricesInBarcodes, Ustawienia.GenerateGoldPricesInBarcodesDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.HideLockScreenTimeoutInsteadOfRemaining, Ustawienia.HideLockScreenTimeoutInsteadOfRemainingDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.AutoDetectPhonePlatform, Ustawienia.AutoDetectPhonePlatformDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.DisableEnterEmailAddress, Ustawienia.DisableEnterEmailAddressDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.RegonMode, $"{Ustawienia.RegonModeDesc}{string.Join(", ", Enum.GetNames(typeof(LorbeTor.REGON.Mode)))}", ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.MPURLbyTelephone, Ustawienia.MPURLbyTelephoneDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.MPURLbyUnifiedSearch, Ustawienia.MPURLbyUnifiedSearchDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.MPURLbyKontrahent, Ustawienia.MPURLbyKontrahentDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.NormalizePhoneStyle, $"{Ustawienia.NormalizePhoneStyleDesc}{string.Join(", ", Enum.GetNames(typeof(Customer.NormalizePhoneStyle)))}.", ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.TrustNormalizedPhone, Ustawienia.TrustNormalizedPhoneDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.DataWystawieniaPodpisWPozycji, $"{Ustawienia.DataWystawieniaPodpisWPozycjiDesc}{String.Join(", ", Enum.GetNames(typeof(ConfigEnums.DataWystawienia)))}.", ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.NrTelefonuNowegoKlienta, Ustawienia.NrTelefonuNowegoKlientaDesc, ConfigItem.ValueType.String),
            new ConfigItem (Ustawienia.PKODelay, Ustawienia.PKODelayDesc, ConfigItem.ValueType.Int),
            new ConfigItem (Ustawienia.RTSMSMaxSentPerSession, Ustawienia.RTSMSMaxSentPerSessionDesc, ConfigItem.ValueType.NullableInt),
            new ConfigItem (Ustawienia.VerifyDepozyt, Ustawienia.VerifyDepozytDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.AutoLogoutTimeout, Ustawienia.AutoLogoutTimeoutDesc, ConfigItem.ValueType.Int),
            new ConfigItem (Ustawienia.AutoCutJournalOnCashboxOutServicePrint, Ustawienia.AutoCutJournalOnCashboxOutServicePrintDesc, ConfigItem.ValueType.Bool),
            new ConfigItem (Ustawienia.MarginPercent, Ustawienia.MarginPercentDesc, ConfigItem.ValueType.NullableInt),
            new ConfigItem (Ustawienia.ObslugaKaucji, $"{Ustawienia.ObslugaKaucjiDesc}{string.Join(", ", Enum.GetNames(typeof(ConfigEnums.ObslugaKaucji)))}.", ConfigItem.ValueType.String)
        };

        /// <summary>
        /// Wraps the LorbeTor base config item so that this program's static entries, extension
        /// entries and broker entries all share one element type. GetConfigItems returns them as
        /// one IEnumerable of this type.
        /// </summary>
        public class ConfigItem : LorbeTor.AdvancedConfigForm.ConfigItem
        {
            /// <summary>
            /// Passes all three values straight to the base constructor and adds no state or checks
            /// of its own.
            /// </summary>
            public ConfigItem(string Name, string Description, ValueType Type) : base(Name, Description, Type) { }

            /// <summary>
            /// The new modifier hides any ValueType member inherited from the base. Inside this
            /// class, and wherever code writes ConfigItem.ValueType through this subclass, the name
            /// means this enum.
            /// </summary>
            public new enum ValueType
            {
                /// <summary>
                /// Each member is a separate power of two, from 1 through 16, so no two members
                /// share a bit.
                /// </summary>
                Bool = 1,
                Int = 2,
                String = 4,
                Password = 8,
                NullableInt = 16
            }

        }

        /// <summary>
        /// Returns a new list each time. Its order is: the static table, then the multi-site
        /// entries, then extension entries, then broker entries. Extension and broker failures only
        /// drop that source's entries and are never passed to the caller. The licensing check, the
        /// extension lookup and the broker connection all run again on every call.
        /// </summary>
        public static IEnumerable<ConfigItem> GetConfigItems()
        {
            // The local list shares its name with the static field. That is why the next line has
            // to qualify the field with the class name.
            List<ConfigItem> configItems = new List<ConfigItem>();

            // The array is copied into the list, so callers that add to or remove from the result
            // leave the shared static array unchanged. The ConfigItem objects themselves are the
            // same instances as in the array.
            configItems.AddRange(AdvancedConfigForm.configItems);

            // The two machine-role settings are offered only when the license includes the
            // MultiSite feature. Without that feature they never appear, whatever else is
            // configured.
            if (Program.Licensing.HasFeature(SOLVONIX.License.Features.MultiSite))
            {
                // These entries are created fresh on each call and go directly after the static
                // table.
                configItems.AddRange(new[] {
                new ConfigItem ( Ustawienia.CentralMachine, Ustawienia.CentralMachineDesc, ConfigItem.ValueType.String ),
                new ConfigItem ( Ustawienia.POSMachine, Ustawienia.POSMachineDesc, ConfigItem.ValueType.String ),});
            }
            // Checking that the factory method exists first means extensions are only invoked when
            // one has been registered under StockPriceListReport's factory method name.
            if (RtExtensions.MethodExists(StockPriceListReport.AdvancedConfigItemsFactoryMethodName))
            {
                try
                {
                    // Every registered factory is invoked, and each result is itself a collection
                    // of items. SelectMany flattens them, so two factories returning 2 and 3 items
                    // add 5 entries. SelectMany is lazy, so the factories' results are enumerated
                    // inside AddRange, within this try block.
                    var items = RtExtensions.InvokeMany(StockPriceListReport.AdvancedConfigItemsFactoryMethodName, new ConfigItem[0][]).SelectMany(it => it);
                    configItems.AddRange(items);
                }
                catch (Exception e)
                {
                    // An extension failure is logged under the factory method name and is not
                    // rethrown. The list still holds the static and multi-site entries.
                    EventLog.Write(e, StockPriceListReport.AdvancedConfigItemsFactoryMethodName);
                }
            }
            // Broker entries go last. The broker is created for the current store platform, so the
            // set of entries depends on Program.StorePlatform.
            try
            {
                // The using block disposes the proxy once its items are read, including when
                // reading them throws.
                using (Broker.BrokerProxy broker = Broker.BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
                {
                    var items = broker.GetAdvancedConfigItems();
                    // Each broker item is rebuilt from its name, description and type as this
                    // file's ConfigItem, so it can join the same list.
                    configItems.AddRange(items.Select(it => new ConfigItem(it.Name, it.Description, it.Type)));
                }
            }
            catch (NotImplementedException)
            { }
            catch (Exception e)
            {
                // Any other broker failure is logged under the broker's name and swallowed, so the
                // entries gathered so far are still returned.
                EventLog.Write(e, Broker.BrokerProxy.name);
            }

            // The list is returned as it stands. If the broker step fails partway through,
            // whatever was added before the failure stays in the result.
            return configItems;
        }

    }
}
