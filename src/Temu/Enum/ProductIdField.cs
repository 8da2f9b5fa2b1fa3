namespace Temu.Enum
{
    /// <summary>
    /// Pole w sklepie, po którym produkty są łączone z ERP (ustawienie IdFieldShop)
    /// </summary>
    public enum ProductIdField
    {
        SKUcode
    }
}
