using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Xml.Serialization;

namespace LorbeTor.KSeF.FA3
{

    /// <remarks />
    [GeneratedCode("XmlSchemaClassGenerator", "3.0.1215.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [Description("Informacje opisujące adres polski - bez elementu Poczta")]
    [XmlType(TypeName = "TAdresPolski1", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/01/05/eD/DefinicjeTypy/")]
    public class TAdresPolski1
    {
        /// <remarks />
        [Required(AllowEmptyStrings = true)]
        [Description("Kraj")]
        [XmlElement("KodKraju")]
        public TKodKraju KodKraju
        {
            get { return this.kodKraju; }
            set { this.kodKraju = value; }
        }

        /// <remarks />
        [MinLength(1)]
        [MaxLength(36)]
        [Description("Województwo")]
        [Required(AllowEmptyStrings = false)]
        [XmlElement("Wojewodztwo")]
        public string Wojewodztwo
        {
            get { return this.wojewodztwo; }
            set { this.wojewodztwo = value; }
        }

        /// <remarks />
        [MinLength(1)]
        [MaxLength(36)]
        [Description("Powiat")]
        [Required(AllowEmptyStrings = false)]
        [XmlElement("Powiat")]
        public string Powiat
        {
            get { return this.powiat; }
            set { this.powiat = value; }
        }

        /// <remarks />
        [MinLength(1)]
        [MaxLength(36)]
        [Description("Gmina")]
        [Required(AllowEmptyStrings = false)]
        [XmlElement("Gmina")]
        public string Gmina
        {
            get { return this.gmina; }
            set { this.gmina = value; }
        }

        /// <remarks />
        [MinLength(1)]
        [MaxLength(65)]
        [Description("Nazwa ulicy")]
        [XmlElement("Ulica")]
        public string Ulica
        {
            get { return this.ulica; }
            set { this.ulica = value; }
        }

        /// <remarks />
        [MinLength(1)]
        [MaxLength(9)]
        [Description("Numer budynku")]
        [Required(AllowEmptyStrings = false)]
        [XmlElement("NrDomu")]
        public string NrDomu
        {
            get { return this.nrDomu; }
            set { this.nrDomu = value; }
        }

        /// <remarks />
        [MinLength(1)]
        [MaxLength(10)]
        [Description("Numer lokalu")]
        [XmlElement("NrLokalu")]
        public string NrLokalu
        {
            get { return this.nrLokalu; }
            set { this.nrLokalu = value; }
        }

        /// <remarks />
        [MinLength(1)]
        [MaxLength(56)]
        [Description("Nazwa miejscowości")]
        [Required(AllowEmptyStrings = false)]
        [XmlElement("Miejscowosc")]
        public string Miejscowosc
        {
            get { return this.miejscowosc; }
            set { this.miejscowosc = value; }
        }

        /// <remarks />
        [MinLength(1)]
        [MaxLength(8)]
        [Description("Kod pocztowy")]
        [Required(AllowEmptyStrings = false)]
        [XmlElement("KodPocztowy")]
        public string KodPocztowy
        {
            get { return this.kodPocztowy; }
            set { this.kodPocztowy = value; }
        }
        [XmlIgnore]
        private TKodKraju kodKraju= TKodKraju.Pl;
        private string wojewodztwo;
        private string powiat;
        private string gmina;
        private string ulica;
        private string nrDomu;
        private string nrLokalu;
        private string miejscowosc;
        private string kodPocztowy;
    }
}
