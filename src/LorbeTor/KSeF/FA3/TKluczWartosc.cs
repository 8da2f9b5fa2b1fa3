namespace LorbeTor.KSeF.FA3 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TKluczWartosc", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.DescriptionAttribute("Typ złożony, klucz-wartość")]
    public class TKluczWartosc {
        
        private ulong nrWierszaField;
        
        private bool nrWierszaFieldSpecified;
        
        private string kluczField;
        
        private string wartoscField;
        
        [System.Xml.Serialization.XmlElementAttribute("NrWiersza")]
        [System.ComponentModel.DescriptionAttribute("Numer wiersza podany w polu NrWierszaFa lub NrWierszaZam, jeśli informacja odn" +
            "osi się wyłącznie do danej pozycji faktury")]
        public ulong NrWiersza {
            get {
                return this.nrWierszaField;
            }
            set {
                this.nrWierszaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NrWierszaSpecified {
            get {
                return this.nrWierszaFieldSpecified;
            }
            set {
                this.nrWierszaFieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=false)]
        [System.ComponentModel.DescriptionAttribute("Klucz")]
        [System.Xml.Serialization.XmlElementAttribute("Klucz")]
        public string Klucz {
            get {
                return this.kluczField;
            }
            set {
                this.kluczField = value;
            }
        }
        
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=false)]
        [System.ComponentModel.DescriptionAttribute("Wartość")]
        [System.Xml.Serialization.XmlElementAttribute("Wartosc")]
        public string Wartosc {
            get {
                return this.wartoscField;
            }
            set {
                this.wartoscField = value;
            }
        }
    }
}
