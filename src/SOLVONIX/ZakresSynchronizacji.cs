namespace SOLVONIX
{
    /// <summary>
    /// Określa zakres synchronizacji
    /// </summary>
    public enum ZakresSynchronizacji
    {
        /// <summary>
        /// Each member is a distinct power of two, so several ranges combine with bitwise OR into
        /// one value; Ceny | StanyMagazynowe | Opisy gives 1 + 2 + 4 = 7. None (0) means nothing is
        /// selected. Test a single range with (value &amp; Ceny) != 0. HasFlag(None) is always
        /// true, so test for None with == instead. Changing a member's number changes what existing
        /// combined values decode to.
        /// </summary>
        None = 0,
        /// <summary>
        /// Synchronizuje ceny przy następnym uruchomieniu programu
        /// </summary>
        Ceny = 1,
        /// <summary>
        /// Synchronizuje stany magazynowe przy następnym uruchomieniu programu
        /// </summary>
        StanyMagazynowe = 2,
        /// <summary>
        /// Synchronizuje opisy przy następnym uruchomieniu programu
        /// </summary>
        Opisy = 4,
        /// <summary>
        /// Synchronizuje nazwy przy następnym uruchomieniu programu
        /// </summary>
        Nazwy = 8,
        /// <summary>
        /// Synchronizuje linki SEO przy następnym uruchomieniu programu
        /// </summary>
        LinkiSEO = 16,
        /// <summary>
        /// Synchronizuje zdjęcia przy następnym uruchomieniu programu
        /// </summary>
        Zdjecia = 32,
        /// <summary>
        /// Synchronizuje waga przy następnym uruchomieniu programu
        /// </summary>
        Wagi = 128,
        /// <summary>
        /// Synchronizuje zdjęcia protuktów zmienionych przy następnym uruchomieniu programu
        /// </summary>
        Zdjecia_Zaktualizowane = 256,
        /// <summary>
        /// Synchronizuje statusy przy następnym uruchomieniu programu
        /// </summary>
        Statusy = 512,
        /// <summary>
        /// Synchronizuje kategorie przy następnym uruchomieniu programu
        /// </summary>
        Kategorie = 1024,
        /// <summary>
        /// Synchronizuje atrybuty przy następnym uruchomieniu programu
        /// </summary>
        Atrybuty = 2048,
        /// <summary>
        /// Synchronizuje krótkie opisy przy następnym uruchomieniu programu
        /// </summary>
        Krotkie_Opisy = 4096,
        /// <summary>
        /// Synchronizuje kody kreskowe przy następnym uruchomieniu programu
        /// </summary>
        Kody_Kreskowe = 8192,
        /// <summary>
        /// Synchronizuje producenta przy następnym uruchomieniu programu
        /// </summary>
        Producenci = 32768,
        /// <summary>
        /// Synchronizuje statusy produktów przy następnym uruchomieniu programu
        /// </summary>
        Status_produktu = 65536,
        /// <summary>
        /// Synchronizuje załączniki przy następnym uruchomieniu programu
        /// </summary>
        Zalaczniki = 131072,
        /// <summary>
        /// Synchronizuje nowe produkty przy następnym uruchomieniu programu
        /// </summary>
        Nowe_produkty = 262144
    }
}
