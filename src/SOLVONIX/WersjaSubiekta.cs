namespace SOLVONIX
{
    /// <summary>
    /// Identyfikuje wersję Subiekta
    /// </summary>
    public enum WersjaSubiekta
    {
        /// <summary>
        /// Wersja Subiekta GT
        /// </summary>
        GT = 0,

        /// <summary>
        /// Wersja Subiekta nexo Standard
        /// </summary>
        NEXO = 1,

        /// <summary>
        /// Wersja Subiekta nexo Navireo
        /// </summary>
        NAVIREO = 2
    }
}
