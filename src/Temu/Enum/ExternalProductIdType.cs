namespace Temu.Enum
{
    /// <summary>
    /// Rodzaj zewnętrznego kodu SKU (externalProductType); 1 jak barCodeType przy dodawaniu produktu
    /// </summary>
    public enum ExternalProductIdType
    {
        EAN = 1
    }
}
