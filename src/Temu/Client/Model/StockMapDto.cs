namespace Temu.Client.Model
{
    /// <summary>
    /// Bieżący stan SKU w sklepie, klucz słownika to symbol (outSkuSn)
    /// </summary>
    internal class StockMapDto
    {
        public long GoodsId { get; set; }
        public long SkuId { get; set; }
        public int CurrentStock { get; set; }
    }
}
