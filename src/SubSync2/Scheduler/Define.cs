namespace SubSync2.Scheduler
{
    /// <summary>
    /// Fixed texts of the task editor.
    /// </summary>
    internal static class Define
    {
        public const string NEWLINE = "\r\n";
        public const string MESSAGE_SCHEDULE_SELECT_PHOTOS = "Wysyłanie zdjęć może trwać długo i obciążać serwer sklepu. Zaplanuj je poza godzinami pracy.";
    }
}
