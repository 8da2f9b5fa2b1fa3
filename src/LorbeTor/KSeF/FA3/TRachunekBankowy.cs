namespace LorbeTor.KSeF.FA3 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TRachunekBankowy", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.DescriptionAttribute("Informacje o rachunku")]
    public class TRachunekBankowy {
        
        private string nrRBField;
        
        private string swiftField;
        
        private TRachunekWlasnyBanku rachunekWlasnyBankuField;
        
        private bool rachunekWlasnyBankuFieldSpecified;
        
        private string nazwaBankuField;
        
        private string opisRachunkuField;
        
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(10)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(34)]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=false)]
        [System.ComponentModel.DescriptionAttribute("Pełny numer rachunku")]
        [System.Xml.Serialization.XmlElementAttribute("NrRB")]
        public string NrRb {
            get {
                return this.nrRBField;
            }
            set {
                this.nrRBField = value;
            }
        }
        
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[A-Z]{6}[A-Z0-9]{2}([A-Z0-9]{3}){0,1}")]
        [System.ComponentModel.DescriptionAttribute("Kod SWIFT")]
        [System.Xml.Serialization.XmlElementAttribute("SWIFT")]
        public string Swift {
            get {
                return this.swiftField;
            }
            set {
                this.swiftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RachunekWlasnyBanku")]
        [System.ComponentModel.DescriptionAttribute("Rachunek własny")]
        public TRachunekWlasnyBanku RachunekWlasnyBanku {
            get {
                return this.rachunekWlasnyBankuField;
            }
            set {
                this.rachunekWlasnyBankuField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RachunekWlasnyBankuSpecified {
            get {
                return this.rachunekWlasnyBankuFieldSpecified;
            }
            set {
                this.rachunekWlasnyBankuFieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        [System.ComponentModel.DescriptionAttribute("Nazwa")]
        [System.Xml.Serialization.XmlElementAttribute("NazwaBanku")]
        public string NazwaBanku {
            get {
                return this.nazwaBankuField;
            }
            set {
                this.nazwaBankuField = value;
            }
        }
        
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        [System.ComponentModel.DescriptionAttribute("Opis rachunku")]
        [System.Xml.Serialization.XmlElementAttribute("OpisRachunku")]
        public string OpisRachunku {
            get {
                return this.opisRachunkuField;
            }
            set {
                this.opisRachunkuField = value;
            }
        }
    }
}
