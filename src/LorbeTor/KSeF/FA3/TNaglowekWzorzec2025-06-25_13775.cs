namespace LorbeTor.KSeF.FA3 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TNaglowek", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.DescriptionAttribute("Nagłówek")]
    public class TNaglowek {
        
        private TNaglowekKodFormularza kodFormularzaField;
        
        private TNaglowekWariantFormularza wariantFormularzaField;
        
        private System.DateTime dataWytworzeniaFaField;
        
        private string systemInfoField;
        
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlElementAttribute("KodFormularza")]
        public TNaglowekKodFormularza KodFormularza {
            get {
                return this.kodFormularzaField;
            }
            set {
                this.kodFormularzaField = value;
            }
        }
        
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlElementAttribute("WariantFormularza")]
        public TNaglowekWariantFormularza WariantFormularza {
            get {
                return this.wariantFormularzaField;
            }
            set {
                this.wariantFormularzaField = value;
            }
        }
        
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(System.DateTime), "2025-09-01T00:00:00Z", "2050-01-01T23:59:59Z")]
        [System.ComponentModel.DescriptionAttribute("Data i czas wytworzenia faktury")]
        [System.Xml.Serialization.XmlElementAttribute("DataWytworzeniaFa", DataType="dateTime")]
        public System.DateTime DataWytworzeniaFa {
            get {
                return this.dataWytworzeniaFaField;
            }
            set {
                this.dataWytworzeniaFaField = value;
            }
        }
        
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        [System.ComponentModel.DescriptionAttribute("Nazwa systemu teleinformatycznego, z którego korzysta podatnik")]
        [System.Xml.Serialization.XmlElementAttribute("SystemInfo")]
        public string SystemInfo {
            get {
                return this.systemInfoField;
            }
            set {
                this.systemInfoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TNaglowekKodFormularza", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TNaglowekKodFormularza {
        
        private TKodFormularza valueField;
        
        private string kodSystemowyField = "FA (3)";
        
        private string wersjaSchemyField = "1-0E";
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public TKodFormularza Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlAttributeAttribute("kodSystemowy")]
        public string KodSystemowy {
            get {
                return this.kodSystemowyField;
            }
            set {
                this.kodSystemowyField = value;
            }
        }
        
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlAttributeAttribute("wersjaSchemy")]
        public string WersjaSchemy {
            get {
                return this.wersjaSchemyField;
            }
            set {
                this.wersjaSchemyField = value;
            }
        }
    }
}
