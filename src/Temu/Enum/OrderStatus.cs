using System.ComponentModel;

namespace Temu.Enum
{
    /// <summary>
    /// Status zamówienia nadrzędnego (parentOrderStatus); wartości liczbowe są wysyłane do API
    /// </summary>
    public enum OrderStatus
    {
        [Description("Oczekujące")]
        Pending = 1,
        [Description("Do wysyłki")]
        UnShipping = 2,
        [Description("Anulowane")]
        Canceled = 3,
        [Description("Wysłane")]
        Shipped = 4,
        [Description("Doręczone")]
        Receipted = 5
    }
}
