/*
 * Generic envelope for open-API calls, where result carries the typed payload and success,
 * errorCode and errorMsg sit beside it. Also holds a flat base class for responses with their
 * error fields at the top level, and a small DTO pairing SKU and goods IDs with a symbol.
 */
using Temu.Enum;

namespace Temu.Model
{
    internal class OpenApiResponse<T>
    {
        // Result 
        public T result { get; set; }
        public bool success { get; set; }
        public string requestId { get; set; }
        public int errorCode { get; set; }
        public string errorMsg { get; set; }
    }

    /// <summary>
    /// Odpowiedź wspólna dla wszystkich resquestów GET
    /// </summary>
    internal class ApiResponseBase
    {
        public int error_code { get; set; }
        public string error_msg { get; set; }
        public bool success { get; set; } = true;
    }

    /// <summary>
    /// Model używany przez StoreProductCacheProvider
    /// </summary>
    internal class StoreProductCacheDto
    {
        public long SkuId { get; set; }
        public long GoodsId { get; set; }
        public string Symbol { get; set; }
    }

}
