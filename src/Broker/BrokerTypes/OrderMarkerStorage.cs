namespace Broker.BrokerTypes
{
    /// <summary>
    /// Where the shop keeps the "imported" marker of an order: on the order itself, or only in the
    /// program's own relation table.
    /// </summary>
    public enum OrderMarkerStorage
    {
        Local,
        Order
    }
}
