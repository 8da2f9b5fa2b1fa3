using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Temu.Config;

namespace Temu.Services
{
    /// <summary>
    /// Podpis żądania: parametry (bez sign) posortowane po nazwie, sklejone jako nazwa+wartość,
    /// otoczone sekretem z obu stron, MD5 jako wielkie litery hex. Tekst wchodzi wprost, każda inna
    /// wartość jako zwarty JSON, tak jak trafia do treści żądania.
    /// </summary>
    internal static class SignService
    {
        public static void AddSignToRequestDictionary(Dictionary<string, object> requestData, string appSecret)
        {
            requestData.Remove(TemuConstants.Request.sign);

            var signSource = new StringBuilder(appSecret);
            foreach (var item in requestData.OrderBy(x => x.Key, System.StringComparer.Ordinal))
            {
                signSource.Append(item.Key).Append(item.Value as string ?? JsonConvert.SerializeObject(item.Value));
            }
            signSource.Append(appSecret);

            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(signSource.ToString()));
                requestData[TemuConstants.Request.sign] = string.Concat(hash.Select(x => x.ToString("X2")));
            }
        }
    }
}
