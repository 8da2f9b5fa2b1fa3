using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Xml.Serialization;

namespace LorbeTor.KSeF.FA3
{
    /// <remarks />
    [Serializable]
    [Description("Podstawowy zestaw danych identyfikacyjnych o osobie fizycznej z identyfikatorem NIP albo PESEL")]
    [GeneratedCode("XmlSchemaClassGenerator", "3.0.1215.0")]
    [DebuggerStepThrough]
    [XmlType("TIdentyfikatorOsobyFizycznej1",
        Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/01/05/eD/DefinicjeTypy/")]
    [DesignerCategory("code")]
    public class TIdentyfikatorOsobyFizycznej1
    {
        private string nip;
        private string pesel;
        private string imiePierwsze;
        private string nazwisko;
        private DateTime dataUrodzenia;

        /// <remarks />
        [RegularExpression("[1-9]((\\d[1-9])|([1-9]\\d))\\d{7}")]
        [Description("Identyfikator podatkowy NIP")]
        [XmlElement("NIP")]
        public string Nip
        {
            get { return this.nip; }
            set { this.nip = value; }
        }

        /// <remarks />
        [RegularExpression("\\d{11}")]
        [Description("Identyfikator podatkowy numer PESEL")]
        [XmlElement("PESEL")]
        public string Pesel
        {
            get { return this.pesel; }
            set { this.pesel = value; }
        }

        /// <remarks />
        [MinLength(1)]
        [MaxLength(30)]
        [Description("Pierwsze imię")]
        [Required(AllowEmptyStrings = false)]
        [XmlElement("ImiePierwsze")]
        public string ImiePierwsze
        {
            get { return this.imiePierwsze; }
            set { this.imiePierwsze = value; }
        }

        /// <remarks />
        [MinLength(1)]
        [MaxLength(81)]
        [Description("Nazwisko")]
        [Required(AllowEmptyStrings = false)]
        [XmlElement("Nazwisko")]
        public string Nazwisko
        {
            get { return this.nazwisko; }
            set { this.nazwisko = value; }
        }

        /// <remarks />
        [Required(AllowEmptyStrings = true)]
        [Range(typeof (DateTime), "1900-01-01", "2050-12-31")]
        [RegularExpression("((\\d{4})-(\\d{2})-(\\d{2}))")]
        [Description("Data urodzenia")]
        [XmlElement("DataUrodzenia", DataType = "date")]
        public DateTime DataUrodzenia
        {
            get { return this.dataUrodzenia; }
            set { this.dataUrodzenia = value; }
        }
    }
}
