#pragma warning disable 1591
namespace LorbeTor.KSeF.FA3 {
    
    
    /// <summary>
    /// Informacje opisujące adres
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("TAdres", Namespace="http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/01/05/eD/DefinicjeTypy/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TOsobaFizyczna1AdresZamieszkania))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TOsobaFizyczna2AdresZamieszkania))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TOsobaFizycznaAdresZamieszkania))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TOsobaFizycznaPelnaAdresZamieszkania))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TOsobaNiefizycznaAdresSiedziby))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TOsobaNiefizycznaPelnaAdresSiedziby))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TPodmiotDowolnyAdresZamieszkaniaSiedziby))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TPodmiotDowolnyPelnyAdresZamieszkaniaSiedziby))]
    [System.ComponentModel.DescriptionAttribute("Informacje opisujące adres")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TAdres", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FakturaPodmiot1AdresKoresp))]
    public class TAdres {
        
        private TAdresPolski adresPolField;
        
        private TAdresZagraniczny adresZagrField;
        
        private TKodKraju kodKrajuField;
        
        private string adresL1Field;
        
        private string adresL2Field;
        
        private string glnField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdresPol")]
        public TAdresPolski AdresPol {
            get {
                return this.adresPolField;
            }
            set {
                this.adresPolField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdresZagr")]
        public TAdresZagraniczny AdresZagr {
            get {
                return this.adresZagrField;
            }
            set {
                this.adresZagrField = value;
            }
        }

        /// <summary>
        /// Kod Kraju [Country Code]
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Kod Kraju [Country Code]")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public TKodKraju KodKraju {
            get {
                return this.kodKrajuField;
            }
            set {
                this.kodKrajuField = value;
            }
        }
        
        /// <summary>
        /// Adres [Address]
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Adres [Address]")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(512)]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=false)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string AdresL1 {
            get {
                return this.adresL1Field;
            }
            set {
                this.adresL1Field = value;
            }
        }
        
        /// <summary>
        /// Adres [Address]
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Adres [Address]")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(512)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string AdresL2 {
            get {
                return this.adresL2Field;
            }
            set {
                this.adresL2Field = value;
            }
        }

        /// <summary>
        /// Globalny Numer Lokalizacyjny [Global Location Number]
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Globalny Numer Lokalizacyjny [Global Location Number]")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(13)]
        [System.Xml.Serialization.XmlElementAttribute("GLN")]
        public string Gln {
            get {
                return this.glnField;
            }
            set {
                this.glnField = value;
            }
        }
    }
}

namespace LorbeTor.KSeF.FA3 {
    
    
    /// <summary>
    /// Informacje opisujące adres polski
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DescriptionAttribute("Informacje opisujące adres polski")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TAdresPolski", Namespace="http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TAdresPolski {
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private TKodKraju KodKrajuField = TKodKraju.Pl;
        
        private string WojewodztwoField;
        
        private string PowiatField;
        
        private string GminaField;
        
        private string UlicaField;
        
        private string NrDomuField;
        
        private string NrLokaluField;
        
        private string MiejscowoscField;
        
        private string KodPocztowyField;
        
        private string PocztaField;
        
        /// <summary>
        /// Kraj
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Kraj")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public TKodKraju KodKraju {
            get {
                return this.KodKrajuField;
            }
            set {
                this.KodKrajuField = value;
            }
        }
        
        /// <summary>
        /// Województwo
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Województwo")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(36)]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=false)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Wojewodztwo {
            get {
                return this.WojewodztwoField;
            }
            set {
                this.WojewodztwoField = value;
            }
        }
        
        /// <summary>
        /// Powiat
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Powiat")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(36)]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=false)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Powiat {
            get {
                return this.PowiatField;
            }
            set {
                this.PowiatField = value;
            }
        }
        
        /// <summary>
        /// Gmina
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Gmina")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(36)]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=false)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Gmina {
            get {
                return this.GminaField;
            }
            set {
                this.GminaField = value;
            }
        }
        
        /// <summary>
        /// Nazwa ulicy
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Nazwa ulicy")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(65)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Ulica {
            get {
                return this.UlicaField;
            }
            set {
                this.UlicaField = value;
            }
        }
        
        /// <summary>
        /// Numer budynku
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Numer budynku")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(9)]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=false)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string NrDomu {
            get {
                return this.NrDomuField;
            }
            set {
                this.NrDomuField = value;
            }
        }
        
        /// <summary>
        /// Numer lokalu
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Numer lokalu")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(10)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string NrLokalu {
            get {
                return this.NrLokaluField;
            }
            set {
                this.NrLokaluField = value;
            }
        }
        
        /// <summary>
        /// Nazwa miejscowości
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Nazwa miejscowości")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(56)]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=false)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Miejscowosc {
            get {
                return this.MiejscowoscField;
            }
            set {
                this.MiejscowoscField = value;
            }
        }
        
        /// <summary>
        /// Kod pocztowy
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Kod pocztowy")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(8)]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=false)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string KodPocztowy {
            get {
                return this.KodPocztowyField;
            }
            set {
                this.KodPocztowyField = value;
            }
        }
        
        /// <summary>
        /// Nazwa urzędu pocztowego
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Nazwa urzędu pocztowego")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(56)]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=false)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Poczta {
            get {
                return this.PocztaField;
            }
            set {
                this.PocztaField = value;
            }
        }
    }
}

namespace LorbeTor.KSeF.FA3 {
    
    
    /// <summary>
    /// Informacje opisujące adres zagraniczny
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DescriptionAttribute("Informacje opisujące adres zagraniczny")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TAdresZagraniczny", Namespace="http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TAdresZagraniczny {
        
        private TAdresZagranicznyKodKraju KodKrajuField;
        
        private string KodPocztowyField;
        
        private string MiejscowoscField;
        
        private string UlicaField;
        
        private string NrDomuField;
        
        private string NrLokaluField;
        
        /// <summary>
        /// Kod Kraju [Country Code]
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Kod Kraju [Country Code]")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public TAdresZagranicznyKodKraju KodKraju {
            get {
                return this.KodKrajuField;
            }
            set {
                this.KodKrajuField = value;
            }
        }
        
        /// <summary>
        /// Kod pocztowy [Postal code]
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Kod pocztowy [Postal code]")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(8)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string KodPocztowy {
            get {
                return this.KodPocztowyField;
            }
            set {
                this.KodPocztowyField = value;
            }
        }
        
        /// <summary>
        /// Nazwa miejscowości [City]
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Nazwa miejscowości [City]")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(56)]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=false)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Miejscowosc {
            get {
                return this.MiejscowoscField;
            }
            set {
                this.MiejscowoscField = value;
            }
        }
        
        /// <summary>
        /// Nazwa ulicy [Street]
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Nazwa ulicy [Street]")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(65)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Ulica {
            get {
                return this.UlicaField;
            }
            set {
                this.UlicaField = value;
            }
        }
        
        /// <summary>
        /// Numer budynku [Building number]
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Numer budynku [Building number]")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(9)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string NrDomu {
            get {
                return this.NrDomuField;
            }
            set {
                this.NrDomuField = value;
            }
        }
        
        /// <summary>
        /// Numer lokalu [Flat number]
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Numer lokalu [Flat number]")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(10)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public string NrLokalu {
            get {
                return this.NrLokaluField;
            }
            set {
                this.NrLokaluField = value;
            }
        }
    }
}
#pragma warning restore 1591
