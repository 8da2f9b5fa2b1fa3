namespace SubSync2
{
    /// <summary>
    /// Numbering of the ERP objects kept in sfr_relations: category relations take local ids from
    /// CategoryMultiplier up, so ids below it belong to documents and orders.
    /// </summary>
    internal static class RTTools
    {
        internal static class ODKategoria
        {
            public const long CategoryMultiplier = 1000000;
        }
    }
}
