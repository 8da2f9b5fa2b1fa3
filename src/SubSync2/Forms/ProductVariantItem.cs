namespace SubSync2.Forms
{
    /// <summary>
    /// One variant of a product as the variant choice lists it: its ERP id, name and symbol.
    /// </summary>
    public class ProductVariantItem
    {
        public long tw_id { get; set; }
        public string nazwa { get; set; }
        public string symbol { get; set; }

        public override string ToString()
        {
            return symbol + " - " + nazwa;
        }
    }
}
