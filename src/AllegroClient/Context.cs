using System;
using System.IO;

namespace AllegroClient
{
    /// <summary>
    ///     Kontekst przekazywany wewnątrz pluginu
    /// </summary>
    public class Context
    {
        public enum ServiceType { Production, Sandbox }

        /// <summary>
        /// Tryb tworzenia ofert: zwykłe oferty albo oferty w ramach produktów z katalogu
        /// </summary>
        public enum ProductsMode { Offers, Products_Offers }

        /// <summary>
        /// Środowisko Allegro (produkcyjne lub sandbox)
        /// </summary>
        public ServiceType serviceType { get; set; }

        /// <summary>
        /// Adresy usług; pusty adres oznacza adres klienta dla wybranego środowiska
        /// </summary>
        public string serverUrl { get; set; }
        public string frontUrl { get; set; }
        public string deviceAuthUrl { get; set; }
        public string deviceTokenUrl { get; set; }
        public string imageUploadUrl { get; set; }

        /// <summary>
        /// Token autoryzacyjny
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// Token odświeżający
        /// </summary>
        public string refresh_token { get; set; }

        /// <summary>
        /// Wykorzystywać plik do odczytu i zapisu tokenów
        /// </summary>
        public bool useTokenFile { get; set; }
        /// <summary>
        /// Plik z tokenami
        /// </summary>
        public string tokenFile { get; set; }

        public ProductsMode products_mode { get; set; }
        /// <summary>
        /// Domyślny rodzaj faktury w ofercie
        /// </summary>
        public string default_offer_invoice_type { get; set; }
        /// <summary>
        /// Domyślny język oferty
        /// </summary>
        public string default_offer_language { get; set; }
        /// <summary>
        /// Maksymalna ilość wystawiana w ofercie (0 - bez limitu)
        /// </summary>
        public int limit_quantity { get; set; }
        /// <summary>
        /// Tryb testowy (pobierana jest tylko pierwsza strona ofert)
        /// </summary>
        public bool test_mode { get; set; }

        /// <summary>
        /// Domyślne ustawienia nowych ofert produktowych
        /// </summary>
        public string OfferDefaults_FakturaVat { get; set; }
        public string OfferDefaults_PrzedmiotOferty { get; set; }
        public string OfferDefaults_Stan { get; set; }
        public string OfferDefaults_CennikDostawy { get; set; }
        public string OfferDefaults_CzasWysylki { get; set; }
        public string OfferDefaults_WarunkiZwrotow { get; set; }
        public string OfferDefaults_Reklamacje { get; set; }
        public string OfferDefaults_Gwarancje { get; set; }

        /// <summary>
        /// Zapis tokenów do pliku: access token w pierwszej linii, token odświeżający w drugiej
        /// </summary>
        public void SaveTokensToTokenFile()
        {
            try
            {
                File.WriteAllText(tokenFile, this.access_token + "\r\n" + this.refresh_token);
            }
            catch (Exception e)
            {
                throw new Exception("Błąd zapisu pliku z tokenami: " + e.Message, e);
            }
        }

        /// <summary>
        /// Odczyt tokenów z pliku zapisanego przez SaveTokensToTokenFile
        /// </summary>
        public void ReadTokensFromTokenFile()
        {
            if (string.IsNullOrEmpty(this.tokenFile))
            {
                throw new ArgumentException("Nie wskazano pliku z tokenami (tokenFile)");
            }
            if (!File.Exists(this.tokenFile))
            {
                throw new FileNotFoundException("Plik z tokenami: '" + this.tokenFile + "'");
            }
            string[] tokens = File.ReadAllLines(this.tokenFile);
            if (tokens.Length < 2)
            {
                throw new Exception("Plik z tokenami ma nieprawidłową strukturę");
            }
            this.access_token = tokens[0];
            this.refresh_token = tokens[1];
        }
    }
}
