namespace SOLVONIX
{
    /// <summary>
    /// Określa szablon wiadomości SMS
    /// </summary>
    public enum SmsMessageTemplate
    {
        /// <summary>
        /// Wiadomość wysyłana po zaimportowaniu zamówienia
        /// </summary>
        PoZaimportowaniu = 0,
        /// <summary>
        /// Wiadomość wysyłana po realizacji zamówienia
        /// </summary>
        PoRealizacji = 1
    }
}
