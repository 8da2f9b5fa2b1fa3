using System.Collections.Generic;
using System.Xml.Serialization;

namespace FTPClient.Types
{
    /// <summary>
    /// Zamówienie odczytane z pliku XML na serwerze FTP
    /// </summary>
    [XmlRoot("DOKUMENT")]
    public class DOKUMENT
    {
        /// <summary>
        /// Numer zamówienia
        /// </summary>
        public string NUMER { get; set; }
        /// <summary>
        /// Nazwa klienta
        /// </summary>
        public string KONTRAHENT { get; set; }
        /// <summary>
        /// Pozycje zamówienia
        /// </summary>
        [XmlArray("POZYCJE"), XmlArrayItem("POZYCJA")]
        public List<POZYCJA> POZYCJE { get; set; } = new List<POZYCJA>();
        /// <summary>
        /// Nazwa pliku na serwerze FTP
        /// </summary>
        [XmlIgnore]
        public string FILE { get; set; }
    }

    /// <summary>
    /// Pozycja zamówienia
    /// </summary>
    public class POZYCJA
    {
        public string SYMBOL { get; set; }
        public string NAZWA { get; set; }
        public decimal ILOSC { get; set; }
        public decimal CENA { get; set; }
    }
}
