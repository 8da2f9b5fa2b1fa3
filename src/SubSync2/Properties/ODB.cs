namespace SubSync2.Properties
{
    /// <summary>
    /// Keys of the feedback settings: where sales PDFs go and which documents are left out.
    /// </summary>
    internal static class ODB
    {
        public const string Sklep_PDFWyslijDoSklepu = "Sklep_PDFWyslijDoSklepu";
        public const string Sklep_PDFWyslijEmailem = "Sklep_PDFWyslijEmailem";
        public const string Feedback_WyslacFakturyNaPodstawieParagonow = "Feedback_WyslacFakturyNaPodstawieParagonow";
        public const string Feedback_WyslacFakturyZamowienPrzeplywow = "Feedback_WyslacFakturyZamowienPrzeplywow";
    }
}
