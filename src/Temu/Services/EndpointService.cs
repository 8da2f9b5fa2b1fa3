using System.Collections.Generic;
using Temu.Config;

namespace Temu.Services
{
    /// <summary>
    /// Router wybiera operację po parametrze type, nie po adresie
    /// </summary>
    internal static class EndpointService
    {
        public static void AddEndpoint(Dictionary<string, object> requestData, string endpoint)
        {
            requestData[TemuConstants.Request.type] = endpoint;
        }
    }
}
