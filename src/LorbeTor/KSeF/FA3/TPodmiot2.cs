namespace LorbeTor.KSeF.FA3 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TPodmiot2", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.DescriptionAttribute("Zestaw danych identyfikacyjnych oraz danych adresowych nabywcy")]
    public class TPodmiot2 {
        
        private string nipField;
        
        private TKodyKrajowUe kodUEField;
        
        private bool kodUEFieldSpecified;
        
        private string nrVatUEField;
        
        private TKodKraju kodKrajuField;
        
        private bool kodKrajuFieldSpecified;
        
        private string nrIDField;
        
        private TWybor1 brakIDField;
        
        private bool brakIDFieldSpecified;
        
        private string nazwaField;
        
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[1-9]((\\d[1-9])|([1-9]\\d))\\d{7}")]
        [System.ComponentModel.DescriptionAttribute("Identyfikator podatkowy NIP")]
        [System.Xml.Serialization.XmlElementAttribute("NIP")]
        public string Nip {
            get {
                return this.nipField;
            }
            set {
                this.nipField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("KodUE")]
        [System.ComponentModel.DescriptionAttribute("Kod (prefiks) nabywcy VAT UE, o którym mowa w art. 106e ust. 1 pkt 24 ustawy ora" +
            "z w przypadku, o którym mowa w art. 136 ust. 1 pkt 4 ustawy")]
        public TKodyKrajowUe KodUe {
            get {
                return this.kodUEField;
            }
            set {
                this.kodUEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KodUeSpecified {
            get {
                return this.kodUEFieldSpecified;
            }
            set {
                this.kodUEFieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("(\\d|[A-Z]|\\+|\\*){1,12}")]
        [System.ComponentModel.DescriptionAttribute("Numer Identyfikacyjny VAT kontrahenta UE")]
        [System.Xml.Serialization.XmlElementAttribute("NrVatUE")]
        public string NrVatUe {
            get {
                return this.nrVatUEField;
            }
            set {
                this.nrVatUEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("KodKraju")]
        [System.ComponentModel.DescriptionAttribute("Kod kraju nadania identyfikatora podatkowego")]
        public TKodKraju KodKraju {
            get {
                return this.kodKrajuField;
            }
            set {
                this.kodKrajuField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KodKrajuSpecified {
            get {
                return this.kodKrajuFieldSpecified;
            }
            set {
                this.kodKrajuFieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(50)]
        [System.ComponentModel.DescriptionAttribute("Identyfikator podatkowy inny")]
        [System.Xml.Serialization.XmlElementAttribute("NrID")]
        public string NrId {
            get {
                return this.nrIDField;
            }
            set {
                this.nrIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BrakID")]
        [System.ComponentModel.DescriptionAttribute("Podmiot nie posiada identyfikatora podatkowego lub identyfikator nie występuje " +
            "na fakturze: 1- tak")]
        public TWybor1 BrakId {
            get {
                return this.brakIDField;
            }
            set {
                this.brakIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BrakIdSpecified {
            get {
                return this.brakIDFieldSpecified;
            }
            set {
                this.brakIDFieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(512)]
        [System.ComponentModel.DescriptionAttribute("Imię i nazwisko lub nazwa")]
        [System.Xml.Serialization.XmlElementAttribute("Nazwa")]
        public string Nazwa {
            get {
                return this.nazwaField;
            }
            set {
                this.nazwaField = value;
            }
        }
    }
}
