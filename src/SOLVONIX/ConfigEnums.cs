using System.ComponentModel;

namespace SOLVONIX
{
    /// <summary>
    /// The Description texts are the labels shown to users for each setting. The numeric values are
    /// what gets stored, so existing members must not be renumbered.
    /// </summary>
    public partial class ConfigEnums
    {
        public ConfigEnums()
        {
        }

        /// <summary>
        /// - Data zamówienia w FRM
        /// </summary>
        public enum DataDokumentu
        {
            [Description("data transakcji")]
            Sprzedaz = 0,
            [Description("data zaimportowania")]
            Dzisiejsza,
            [Description("data płatności lub data zamówienia")]
            DataPlatnosci,
            [Description("data płatności lub data zaimportowania")]
            DataPlatnosciLubDzisiejsza
        }

        /// <summary>
        /// - Data wystawienia w FVZ
        /// </summary>
        public enum DataWystawienia
        {
            [Description("Data realizacji")]
            DataRealizacji = 0,
            [Description("Dzisiejsza")]
            Dzisiejsza,
            [Description("Data wystawienia ZK")]
            DataZK
        }
        /// <summary>
        /// - Data zakończenia dostawy - z zakładki "Dostawy"
        /// </summary>
        public enum DataZakonczeniaDostawy
        {
            [Description("z dnia zrealizowania ZK")]
            Dzisiejsza = 0,
            [Description("z dnia wystawienia ZK")]
            Z_ZK,
            [Description("data płatności")]
            DataPlatnosci
        }
        /// <summary>
        /// - Data zamowienia / Data FRM
        /// </summary>
        public enum DataZamowienia
        {
            [Description("Data wyeksportowania")]
            DataDzisiejsza = 0,
            [Description("Data wyeksportowania (pełna - z godziną)")]
            DataDzisiejszaPelna,
            [Description("Data wystawienia z dokumentu")]
            DataWystawienia
        }

        /// <summary>
        /// - Tryb obliczeń rabatów
        /// </summary>
        public enum DiscountMode
        {
            /// <summary>
            /// Normal is 0, so a missing or default setting means the order is recalculated in the
            /// ERP and not in the integrator.
            /// </summary>
            [Description("Przelicz zamówienie w ERP")]
            Normal = 0,
            [Description("Przelicz zamówienie w integratorze")]
            Internal = 1,
            [Description("Przelicz zamówienie w integratorze - tylko produkty")]
            ProductsOnly = 2,
        }

        /// <summary>
        /// - Czy wystawić fakturę detaliczną
        /// </summary>
        public enum FakturaDetaliczna
        {
            [Description("Nie wystawiaj")]
            Nie = 0,
            [Description("Zawsze wystaw")]
            Tak = 1,
            [Description("Jeśli zaznaczono w zamówieniu")]
            Warunkowo = 2
        }
        /// <summary>
        /// - Tryb pracy KSeF
        /// </summary>
        public enum KSeFEngineModes
        {
            /// <summary>
            /// Manual is 0, so by default e-invoices are generated but never sent to KSeF.
            /// </summary>
            [Description("Wygeneruj e-fakturę, ale nie wysyłaj jej do KSeF")]
            Manual = 0,
            [Description("Wygeneruj e-fakturę i zarejestruj ją w KSeF (czekaj na wynik rejestracji)")]
            Auto_Sync = 1,
            [Description("Wygeneruj e-fakturę i zarejestruj ją w KSeF (nie czekaj na wynik rejestracji)")]
            Auto_Async = 2
        }
        /// <summary>
        /// - Co ma spełniać zamówienie, żeby zostało uznane za zrealizowane
        /// </summary>
        public enum KryteriaRealizacji
        {
            [Description("Wystawiono dokument sprzedaży")]
            Wystawiono_DS = 0,
            [Description("Wystawiono dokument sprzedaży i wydania")]
            Wystawiono_DS_WZ = 1,
            [Description("Wystawiono dokument wydania")]
            Wystawiono_WZ = 2
        }

        /// <summary>
        /// - Co zrobić z pozycją oznaczoną jako gratis po stronie VAPI
        /// </summary>
        public enum ObslugaGratisow
        {
            [Description("Pozostaw jako pozycje o wartości 0")]
            Pozostaw = 1,
            [Description("Pomiń")]
            Pomin = 2,
            [Description("Nadaj określoną cenę (wartość pozycji zostanie odjęta od innej pozycji)")]
            NadajWartosc = 4
        }
        /// <summary>
        /// - Rozliczanie kaucji jednorazowych
        /// </summary>
        public enum ObslugaKaucji
        {
            [Description("Nie zmieniaj")]
            Nie = 0,
            [Description("Odejmij kaucję od ceny produktu")]
            WliczDoCeny = 1
        }

        /// <summary>
        /// - Sposób wyliczania podatku od kosztu transportu
        /// </summary>
        public enum PodatekZaTransport
        {
            [Description("Przepisz z zamówienia")]
            Standardowa = 0,
            [Description("Rozbij na stawki VAT na zamówieniu")]
            PrzeliczProporcjonalnie,
            [Description("Wlicz do pozycji na zamówieniu")]
            PrzepiszNaPozycje
        }

        /// <summary>
        /// - Wybierz co ustawić jako datę zwrotu tak by był w adekwatnym rejestrze
        /// </summary>
        public enum ReturnDate
        {
            /// <summary>
            /// This choice decides which register the return falls into. Using the import date can
            /// move a return into a later period than the date it was submitted.
            /// </summary>
            [Description("Data zaimportowania (dzisiejsza)")]
            FromNow = 0,
            [Description("Data złożenia")]
            FromApiField = 1
        }

        /// <summary>
        /// - Kolejność obsługi listy zwrotów
        /// </summary>
        public enum ReturnOrderSchedulerSequence
        {
            /// <summary>
            /// Returns are handled before orders by default, because this member is 0.
            /// </summary>
            [Description("Najpierw zwroty, potem zamówienia")]
            FirstReturnProcessing = 0,
            [Description("Najpierw zamowienia, potem zwroty")]
            FirstOrderProcessing = 1
        }

        /// <summary>
        /// - Zakres obsługi uniwersalnych kontrahentów (np. o nazwie "Przedpłata")
        /// </summary>
        public enum TypyKontrahentowJednorazowych
        {
            [Description("Wszyscy")]
            Wszyscy = 0,
            [Description("Tylko detal (klienci bez NIP)")]
            Detal
        }
        /// <summary>
        /// - Sposób pobierania danych zródłowych nazwy producenta do przesłania w API do metody AktualizacjaKartyJednostkiRozszerzona
        /// </summary>
        public enum ZrodloProducent
        {
            [Description("Atrybut - Atrybuty pozycji do sklepu internetowego w zakładce \"Opis\"")]
            Atrybut = 0,
            [Description("Podmiot określony jako podstawowy dostawca w zakładce \"Dostawy\"")]
            Podmiot,
            [Description("Podmiot określony jako producent w zakładce \"Dostawy\"")]
            Podmiot_Producent
        }
    }
}
