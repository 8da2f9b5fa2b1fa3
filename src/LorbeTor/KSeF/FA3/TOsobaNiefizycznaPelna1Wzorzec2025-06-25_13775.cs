namespace LorbeTor.KSeF.FA3 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TOsobaNiefizycznaPelna1", Namespace="http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.DescriptionAttribute("Pełny zestaw danych o osobie niefizycznej - bez elementu Poczta w adresie pol" +
        "skim")]
    public class TOsobaNiefizycznaPelna1 {
        
        private TIdentyfikatorOsobyNiefizycznejPelny osobaNiefizycznaField;
        
        private TOsobaNiefizycznaPelna1AdresSiedziby adresSiedzibyField;
        
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlElementAttribute("OsobaNiefizyczna")]
        public TIdentyfikatorOsobyNiefizycznejPelny OsobaNiefizyczna {
            get {
                return this.osobaNiefizycznaField;
            }
            set {
                this.osobaNiefizycznaField = value;
            }
        }
        
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlElementAttribute("AdresSiedziby")]
        public TOsobaNiefizycznaPelna1AdresSiedziby AdresSiedziby {
            get {
                return this.adresSiedzibyField;
            }
            set {
                this.adresSiedzibyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TOsobaNiefizycznaPelna1AdresSiedziby", Namespace="http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TOsobaNiefizycznaPelna1AdresSiedziby : TAdres1 {
        
        private string rodzajAdresuField = "RAD";
        
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlAttributeAttribute("rodzajAdresu")]
        public string RodzajAdresu {
            get {
                return this.rodzajAdresuField;
            }
            set {
                this.rodzajAdresuField = value;
            }
        }
    }
}
