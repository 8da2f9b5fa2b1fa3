/*
 * Builds a price change request three levels deep: one goods id, a list of change groups, and in
 * each group a list of SKU ids each with a new supplier price as text amount and currency.
 */
using Temu.Enum;

namespace Temu.Model.Product.Request
{
    public class UpdatePricePayload
    {
        public long goodsId { get; set; }
        public Changeskupricedtolist[] changeSkuPriceDTOList { get; set; }
    }

    public class Changeskupricedtolist
    {
        public Skuchangepricebasedtolist[] skuChangePriceBaseDTOList { get; set; }
    }

    public class Skuchangepricebasedtolist
    {
        
        public long skuId { get; set; }
        public Newsupplierprice newSupplierPrice { get; set; }
    }

    public class Newsupplierprice
    {
        
        public string amount { get; set; }
        
        public string currency { get; set; }
    }
}
