/*
 * Exposes one way to obtain a BrokerProxy instance.
 */
using Broker;

namespace SubSync2.BLL.Interfaces
{
    public interface IBrokerProxyService
    {
        BrokerProxy GetBrokerProxy();
    }
}
