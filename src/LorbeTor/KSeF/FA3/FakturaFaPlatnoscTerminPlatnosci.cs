namespace LorbeTor.KSeF.FA3 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaPlatnoscTerminPlatnosci", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFaPlatnoscTerminPlatnosci {
        
        private System.DateTime terminField;
        
        private bool terminFieldSpecified;
        
        private FakturaFaPlatnoscTerminPlatnosciTerminOpis terminOpisField;
        
        [System.ComponentModel.DescriptionAttribute("Termin płatności")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("((\\d{4})-(\\d{2})-(\\d{2}))")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(System.DateTime), "2016-07-01", "2050-01-01")]
        [System.Xml.Serialization.XmlElementAttribute("Termin", DataType="date")]
        public System.DateTime Termin {
            get {
                return this.terminField;
            }
            set {
                this.terminField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TerminSpecified {
            get {
                return this.terminFieldSpecified;
            }
            set {
                this.terminFieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Opis terminu płatności")]
        [System.Xml.Serialization.XmlElementAttribute("TerminOpis")]
        public FakturaFaPlatnoscTerminPlatnosciTerminOpis TerminOpis {
            get {
                return this.terminOpisField;
            }
            set {
                this.terminOpisField = value;
            }
        }
    }
}
