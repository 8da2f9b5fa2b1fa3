namespace Broker.BrokerTypes
{
    /// <summary>
    /// The e-commerce platform the program is connected to.
    /// </summary>
    public enum StorePlatform
    {
        Magento,
        WooCommerce,
        PrestaShop,
        PrestashopAPI1_6,
        BigCommerceAPIv2,
        BigCommerceAPIv3,
        Shoper,
        Shop,
        IdoSell,
        EBAY,
        Amazon,
        EConsularnaIE,
        Temu
    }

    public static class StorePlatformExtensions
    {
        /// <summary>
        /// The platform's name as users know it, for titles and messages.
        /// </summary>
        public static string GetStorePlatformAsString(this StorePlatform platform)
        {
            switch (platform)
            {
                case StorePlatform.PrestashopAPI1_6:
                    return "PrestaShop (API 1.6)";
                case StorePlatform.BigCommerceAPIv2:
                    return "BigCommerce (API v2)";
                case StorePlatform.BigCommerceAPIv3:
                    return "BigCommerce (API v3)";
                case StorePlatform.EBAY:
                    return "eBay";
                case StorePlatform.EConsularnaIE:
                    return "e-Konsularna IE";
                default:
                    return platform.ToString();
            }
        }
    }
}
