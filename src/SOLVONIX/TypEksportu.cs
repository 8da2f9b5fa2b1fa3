namespace SOLVONIX
{
    /// <summary>
    /// Określa typ synchronizacji
    /// </summary>
    public enum TypEksportu
    {
        /// <summary>
        /// Rodzaj synchronizacji, w którym produkty są eksportowane do Subiekta GT
        /// </summary>
        Eksport,
        /// <summary>
        /// Rodzaj synchronizacji, w którym produkty są importowane z Subiektem GT
        /// </summary>
        Import,
        /// <summary>
        /// Synchronizuje wszelkie zmiany w bazie danych SubSync'a.
        /// </summary>
        Aktualizacja
    }
}
