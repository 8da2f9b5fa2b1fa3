namespace Temu.Enum
{
    /// <summary>
    /// Sposób dostawy zamówienia (shippingMethod)
    /// </summary>
    public enum DeliveryChannelType
    {
        StandardShipping = 1
    }
}
