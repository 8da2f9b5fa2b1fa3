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
    [Description("Pełny zestaw danych identyfikacyjnych o osobie fizycznej")]
    [GeneratedCode("XmlSchemaClassGenerator", "3.0.1215.0")]
    [DebuggerStepThrough]
    [XmlType("TIdentyfikatorOsobyFizycznejPelny",
        Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/01/05/eD/DefinicjeTypy/")]
    [DesignerCategory("code")]
    public class TIdentyfikatorOsobyFizycznejPelny
    {
        private string nip;
        private string imiePierwsze;
        private string nazwisko;
        private DateTime dataUrodzenia;
        private string imieOjca;
        private string imieMatki;
        private string pesel;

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

        /// <remarks />
        [MinLength(1)]
        [MaxLength(30)]
        [Description("Imię ojca")]
        [Required(AllowEmptyStrings = false)]
        [XmlElement("ImieOjca")]
        public string ImieOjca
        {
            get { return this.imieOjca; }
            set { this.imieOjca = value; }
        }

        /// <remarks />
        [MinLength(1)]
        [MaxLength(30)]
        [Description("Imię matki")]
        [Required(AllowEmptyStrings = false)]
        [XmlElement("ImieMatki")]
        public string ImieMatki
        {
            get { return this.imieMatki; }
            set { this.imieMatki = value; }
        }

        /// <remarks />
        [RegularExpression("\\d{11}")]
        [Description("Identyfikator podatkowy numer PESEL")]
        [Required(AllowEmptyStrings = true)]
        [XmlElement("PESEL")]
        public string Pesel
        {
            get { return this.pesel; }
            set { this.pesel = value; }
        }
    }
}
