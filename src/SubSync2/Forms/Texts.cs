namespace SubSync2.Forms
{
    /// <summary>
    /// Texts of the configuration form.
    /// </summary>
    internal static class Texts
    {
        public const string Product = "towar";
        public const string HiddenProduct = "towar chroniony cechą";
        public const string DoYouWantTransferCredentialsAndPreferencesDuringSetup = "Czy sprawdzić teraz, czy poziomy cen sklepu mają swoje odpowiedniki w Sferze?";
        public const string NotAvailablePrices = "W Sferze brakuje poziomów cen: ";
        public const string Separator = ", ";
        public const string NotAvailablePricesInfos = ". Dodaj je w programie lub zmień mapowanie cen.";
        public const string SameValuesMissing = "Wszystkie poziomy cen sklepu mają odpowiedniki w Sferze.";
    }

    /// <summary>
    /// Keys of settings that the configuration form reads directly.
    /// </summary>
    internal static class Com
    {
        public const string WhenProductsLackPriceDetailInvoice = "WhenProductsLackPriceDetailInvoice";
    }
}
