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
    [Description("Zestaw danych identyfikacyjnych dla osoby fizycznej zagranicznej")]
    [GeneratedCode("XmlSchemaClassGenerator", "3.0.1215.0")]
    [DebuggerStepThrough]
    [XmlType("TIdentyfikatorOsobyFizycznejZagranicznej",
        Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/01/05/eD/DefinicjeTypy/")]
    [DesignerCategory("code")]
    public class TIdentyfikatorOsobyFizycznejZagranicznej
    {
        private string imiePierwsze;
        private string nazwisko;
        private DateTime dataUrodzenia;
        private string miejsceUrodzenia;
        private string imieOjca;
        private string imieMatki;
        private string nip;

        /// <remarks />
        [MinLength(1)]
        [MaxLength(30)]
        [Description("Imię pierwsze [First name]")]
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
        [Description("Nazwisko [Family name]")]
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
        [Description("Data urodzenia [Date of Birth]")]
        [XmlElement("DataUrodzenia", DataType = "date")]
        public DateTime DataUrodzenia
        {
            get { return this.dataUrodzenia; }
            set { this.dataUrodzenia = value; }
        }

        /// <remarks />
        [MinLength(1)]
        [MaxLength(56)]
        [Description("Miejsce urodzenia [Place of Birth]")]
        [Required(AllowEmptyStrings = false)]
        [XmlElement("MiejsceUrodzenia")]
        public string MiejsceUrodzenia
        {
            get { return this.miejsceUrodzenia; }
            set { this.miejsceUrodzenia = value; }
        }

        /// <remarks />
        [MinLength(1)]
        [MaxLength(30)]
        [Description("Imię ojca [Father’s name]")]
        [XmlElement("ImieOjca")]
        public string ImieOjca
        {
            get { return this.imieOjca; }
            set { this.imieOjca = value; }
        }

        /// <remarks />
        [MinLength(1)]
        [MaxLength(30)]
        [Description("Imię matki [Mother’s name]")]
        [XmlElement("ImieMatki")]
        public string ImieMatki
        {
            get { return this.imieMatki; }
            set { this.imieMatki = value; }
        }

        /// <remarks />
        [RegularExpression("[1-9]((\\d[1-9])|([1-9]\\d))\\d{7}")]
        [Description("Identyfikator podatkowy NIP [Tax Identification Number (NIP)]")]
        [XmlElement("NIP")]
        public string Nip
        {
            get { return this.nip; }
            set { this.nip = value; }
        }
    }
}
