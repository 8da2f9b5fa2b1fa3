using System;

namespace Broker
{
    /// <summary>
    /// What the connected back end supports; the forms show only the parts it has.
    /// </summary>
    [Flags]
    public enum Scope
    {
        Products_Export = 1 << 0,
        Products_Update = 1 << 1,
        Products_Import = 1 << 2,
        Products_Import_Update = 1 << 3,
        OrderReturns = 1 << 4,
        OrderReturnsDocuments = 1 << 5,
        REVERSE_ORDERS = 1 << 6,
        PRICES = 1 << 7,
        WarehouseDocuments = 1 << 8,
        UserRights = 1 << 9,
        OpenAPI = 1 << 10,
        ClosedSourceDocuments = 1 << 11,
        HideInnerRoutines = 1 << 12,
        IndividualClientSettings = 1 << 13,
        PobieranieZapasowChronioneCechami = 1 << 14,
        Nexo = 1 << 15,
        Raporty = 1 << 16
    }
}
