using Newtonsoft.Json;

namespace AllegroClient.REST_Types
{
    /// <summary>
    /// Odpowiedź na odświeżenie tokena (grant_type=refresh_token)
    /// </summary>
    public class RefreshTokenResult
    {
        public string access_token { get; set; }
        public string refresh_token { get; set; }
    }

    /// <summary>
    /// Odpowiedź na rozpoczęcie autoryzacji urządzenia (device flow)
    /// </summary>
    public class DeviceFlowAuthResult
    {
        public string device_code { get; set; }
        /// <summary>
        /// Adres, pod którym użytkownik potwierdza dostęp aplikacji
        /// </summary>
        public string verification_uri_complete { get; set; }
        /// <summary>
        /// Odstęp (w sekundach) pomiędzy kolejnymi zapytaniami o tokeny
        /// </summary>
        public int interval { get; set; }
    }

    /// <summary>
    /// Odpowiedź na zapytanie o tokeny w device flow (tokeny albo błąd)
    /// </summary>
    public class GetDeviceFlowAccessTokensResult
    {
        public string access_token { get; set; }
        public string refresh_token { get; set; }
        public string error { get; set; }

        /// <summary>
        /// Użytkownik odmówił dostępu aplikacji
        /// </summary>
        [JsonIgnore]
        public bool is_access_denied => error == "access_denied";
    }

    /// <summary>
    /// Zawartość (payload) access tokena
    /// </summary>
    public class JWT
    {
        public string user_name { get; set; }
        /// <summary>
        /// Czas wygaśnięcia w sekundach od początku epoki Unix
        /// </summary>
        public long exp { get; set; }
    }

    /// <summary>
    /// Dane bieżącego użytkownika (/me)
    /// </summary>
    public class GetMeResult
    {
        public string login { get; set; }
        public Company company { get; set; }

        public class Company
        {
            public string name { get; set; }
        }
    }
}
