/*
 * Wraps a base price as amount text and currency; Listprice has the same two text fields.
 */
namespace Temu.Model.Product.Request
{
    class PricePayload
    {
        public Baseprice basePrice { get; set; }
    }

    public class Listprice
    {
        public string amount { get; set; }
        public string currency { get; set; }
    }

    public class Baseprice
    {
        public string amount { get; set; }
        public string currency { get; set; }
    }
}
