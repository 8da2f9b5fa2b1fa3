namespace Broker.BrokerTypes
{
    /// <summary>
    /// A setting of the back end that the advanced settings list shows: its key, its help text and
    /// the kind of value it takes.
    /// </summary>
    public class AdvancedConfigItem
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public SubSync2.Forms.AdvancedConfigForm.ConfigItem.ValueType Type { get; set; }
    }
}
