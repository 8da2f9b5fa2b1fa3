/*
 * Result shape for the access-token info call: mall and region IDs, mall type, subscription and
 * authorization event lists, the granted API scope names, and the expiry timestamp held in an int.
 */
using Newtonsoft.Json;

namespace Temu.Model.AccessToken
{
    public class AccessTokenInfoResult
    {
        public object semiUniqueId { get; set; }
        public int regionId { get; set; }
        public long mallId { get; set; }
        public object[] appSubscribeEventCodeList { get; set; }
        public int appSubscribeStatus { get; set; }
        public object[] authEventCodeList { get; set; }
        /// <summary>
        /// Data wygaśnięcia w formie timestamp
        /// </summary>
        public int expiredTime { get; set; }
        public int mallType { get; set; }
        public string[] apiScopeList { get; set; }
    }
}
