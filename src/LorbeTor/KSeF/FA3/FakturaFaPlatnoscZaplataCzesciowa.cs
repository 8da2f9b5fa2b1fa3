namespace LorbeTor.KSeF.FA3 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaPlatnoscZaplataCzesciowa", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFaPlatnoscZaplataCzesciowa {
        
        private decimal kwotaZaplatyCzesciowejField;
        
        private System.DateTime dataZaplatyCzesciowejField;
        
        private TFormaPlatnosci formaPlatnosciField;
        
        private bool formaPlatnosciFieldSpecified;
        
        private TWybor1 platnoscInnaField;
        
        private bool platnoscInnaFieldSpecified;
        
        private string opisPlatnosciField;
        
        [System.ComponentModel.DescriptionAttribute("Kwota zapłaty częściowej")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("-?([1-9]\\d{0,15}|0)(\\.\\d{1,2})?")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlElementAttribute("KwotaZaplatyCzesciowej")]
        public decimal KwotaZaplatyCzesciowej {
            get {
                return this.kwotaZaplatyCzesciowejField;
            }
            set {
                this.kwotaZaplatyCzesciowejField = value;
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Data zapłaty częściowej, jeśli do wystawienia faktury płatność częściowa zosta" +
            "ła dokonana")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("((\\d{4})-(\\d{2})-(\\d{2}))")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(System.DateTime), "2016-07-01", "2050-01-01")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlElementAttribute("DataZaplatyCzesciowej", DataType="date")]
        public System.DateTime DataZaplatyCzesciowej {
            get {
                return this.dataZaplatyCzesciowejField;
            }
            set {
                this.dataZaplatyCzesciowejField = value;
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Forma płatności")]
        [System.Xml.Serialization.XmlElementAttribute("FormaPlatnosci")]
        public TFormaPlatnosci FormaPlatnosci {
            get {
                return this.formaPlatnosciField;
            }
            set {
                this.formaPlatnosciField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FormaPlatnosciSpecified {
            get {
                return this.formaPlatnosciFieldSpecified;
            }
            set {
                this.formaPlatnosciFieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Znacznik innej formy płatności: 1 - inna forma płatności")]
        [System.Xml.Serialization.XmlElementAttribute("PlatnoscInna")]
        public TWybor1 PlatnoscInna {
            get {
                return this.platnoscInnaField;
            }
            set {
                this.platnoscInnaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PlatnoscInnaSpecified {
            get {
                return this.platnoscInnaFieldSpecified;
            }
            set {
                this.platnoscInnaFieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Uszczegółowienie innej formy płatności")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        [System.Xml.Serialization.XmlElementAttribute("OpisPlatnosci")]
        public string OpisPlatnosci {
            get {
                return this.opisPlatnosciField;
            }
            set {
                this.opisPlatnosciField = value;
            }
        }
    }
}
