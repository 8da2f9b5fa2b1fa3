namespace SubSync2.Forms
{
    /// <summary>
    /// Setting keys the export mode dialog reads, and the plugin whose product export leaves the
    /// barcodes to itself.
    /// </summary>
    internal static class Const
    {
        public const string pluginKey = "pluginKey";
        public const string dllName = "RtExtensions.dll";
        public const string sendShortDes = "sendShortDes";
        public const string enableShortDes = "enableShortDes";
        public const string sopSasiProgram = "sopSasiProgram";
    }

    /// <summary>
    /// Setting keys the tax rule dialog reads.
    /// </summary>
    internal static class ConfigKeys
    {
        public const string nip_to_invoice_service_enabled = "nip_to_invoice_service_enabled";
    }
}
