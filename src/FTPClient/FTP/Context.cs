namespace FTPClient.FTP
{
    /// <summary>
    ///     Kontekst przekazywany wewnątrz pluginu
    /// </summary>
    public class Context
    {
        /// <summary>
        /// Adres serwera FTP
        /// </summary>
        public string host { get; set; }
        /// <summary>
        /// Użytkownik FTP
        /// </summary>
        public string user { get; set; }
        /// <summary>
        /// Hasło FTP
        /// </summary>
        public string password { get; set; }
        /// <summary>
        /// Port serwera FTP
        /// </summary>
        public int port { get; set; }
        /// <summary>
        /// Tryb pasywny
        /// </summary>
        public bool passive_mode { get; set; }
        /// <summary>
        /// Katalog z zamówieniami
        /// </summary>
        public string root_dir { get; set; }
        /// <summary>
        /// Katalog zamówień przetworzonych
        /// </summary>
        public string processed_dir { get; set; }
    }
}
