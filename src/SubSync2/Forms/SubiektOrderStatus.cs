using System;

namespace SubSync2.Forms
{
    /// <summary>
    /// The state flags of an order in Subiekt GT, as its order status ids carry them.
    /// </summary>
    [Flags]
    public enum SubiektOrderStatus
    {
        Niezrealizowane = 1
    }
}
