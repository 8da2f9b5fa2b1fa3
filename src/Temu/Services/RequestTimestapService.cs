using System;
using System.Collections.Generic;
using Temu.Config;

namespace Temu.Services
{
    /// <summary>
    /// Czas wysłania żądania w sekundach od 1970-01-01 (UTC)
    /// </summary>
    internal static class RequestTimestapService
    {
        public static void AddRequestTimestamp(Dictionary<string, object> requestData)
        {
            requestData[TemuConstants.Request.timestamp] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
    }
}
