namespace LorbeTor.KSeF.FA3 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaPlatnosc", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFaPlatnosc {
        
        private TWybor1 zaplaconoField;
        
        private bool zaplaconoFieldSpecified;
        
        private System.DateTime dataZaplatyField;
        
        private bool dataZaplatyFieldSpecified;
        
        private TWybor12 znacznikZaplatyCzesciowejField;
        
        private bool znacznikZaplatyCzesciowejFieldSpecified;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<FakturaFaPlatnoscTerminPlatnosci> terminPlatnosciField;
        
        private TFormaPlatnosci formaPlatnosciField;
        
        private bool formaPlatnosciFieldSpecified;
        
        private TWybor1 platnoscInnaField;
        
        private bool platnoscInnaFieldSpecified;
        
        private string opisPlatnosciField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<TRachunekBankowy> rachunekBankowyField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<TRachunekBankowy> rachunekBankowyFaktoraField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<FakturaFaPlatnoscZaplataCzesciowa> zaplataCzesciowaField;
        
        private FakturaFaPlatnoscSkonto skontoField;
        
        private string linkDoPlatnosciField;
        
        private string ipkSeFField;
        
        [System.ComponentModel.DescriptionAttribute("Znacznik informujący, że należność wynikająca z faktury została zapłacona: " +
            "1 - zapłacono")]
        [System.Xml.Serialization.XmlElementAttribute("Zaplacono")]
        public TWybor1 Zaplacono {
            get {
                return this.zaplaconoField;
            }
            set {
                this.zaplaconoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZaplaconoSpecified {
            get {
                return this.zaplaconoFieldSpecified;
            }
            set {
                this.zaplaconoFieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Data zapłaty, jeśli do wystawienia faktury płatność została dokonana")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("((\\d{4})-(\\d{2})-(\\d{2}))")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(System.DateTime), "2016-07-01", "2050-01-01")]
        [System.Xml.Serialization.XmlElementAttribute("DataZaplaty", DataType="date")]
        public System.DateTime DataZaplaty {
            get {
                return this.dataZaplatyField;
            }
            set {
                this.dataZaplatyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataZaplatySpecified {
            get {
                return this.dataZaplatyFieldSpecified;
            }
            set {
                this.dataZaplatyFieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Znacznik informujący, że należność wynikająca z faktury została zapłacona w część" +
            "i lub w całości: 1 - zapłacono w części; 2 - zapłacono w całości, jeśli należnoś" +
            "ć wynikająca z faktury została zapłacona w dwóch lub więcej częściach, a ostatnia" +
            " płatność jest płatnością końcową")]
        [System.Xml.Serialization.XmlElementAttribute("ZnacznikZaplatyCzesciowej")]
        public TWybor12 ZnacznikZaplatyCzesciowej {
            get {
                return this.znacznikZaplatyCzesciowejField;
            }
            set {
                this.znacznikZaplatyCzesciowejField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZnacznikZaplatyCzesciowejSpecified {
            get {
                return this.znacznikZaplatyCzesciowejFieldSpecified;
            }
            set {
                this.znacznikZaplatyCzesciowejFieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Dane zapłat częściowych")]
        [System.Xml.Serialization.XmlElementAttribute("ZaplataCzesciowa")]
        public System.Collections.ObjectModel.Collection<FakturaFaPlatnoscZaplataCzesciowa> ZaplataCzesciowa {
            get {
                return this.zaplataCzesciowaField;
            }
            private set {
                this.zaplataCzesciowaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZaplataCzesciowaSpecified {
            get {
                return this.ZaplataCzesciowa.Count != 0;
            }
        }
        #region Contructors
        public FakturaFaPlatnosc() {
            this.zaplataCzesciowaField = new System.Collections.ObjectModel.Collection<FakturaFaPlatnoscZaplataCzesciowa>();
            this.terminPlatnosciField = new System.Collections.ObjectModel.Collection<FakturaFaPlatnoscTerminPlatnosci>();
            this.rachunekBankowyField = new System.Collections.ObjectModel.Collection<TRachunekBankowy>();
            this.rachunekBankowyFaktoraField = new System.Collections.ObjectModel.Collection<TRachunekBankowy>();
        }
        #endregion

        [System.Xml.Serialization.XmlElementAttribute("TerminPlatnosci")]
        public System.Collections.ObjectModel.Collection<FakturaFaPlatnoscTerminPlatnosci> TerminPlatnosci {
            get {
                return this.terminPlatnosciField;
            }
            private set {
                this.terminPlatnosciField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TerminPlatnosciSpecified {
            get {
                return this.TerminPlatnosci.Count != 0;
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
        
        [System.ComponentModel.DescriptionAttribute("Numer rachunku")]
        [System.Xml.Serialization.XmlElementAttribute("RachunekBankowy")]
        public System.Collections.ObjectModel.Collection<TRachunekBankowy> RachunekBankowy {
            get {
                return this.rachunekBankowyField;
            }
            private set {
                this.rachunekBankowyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RachunekBankowySpecified {
            get {
                return this.RachunekBankowy.Count != 0;
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Rachunek faktora")]
        [System.Xml.Serialization.XmlElementAttribute("RachunekBankowyFaktora")]
        public System.Collections.ObjectModel.Collection<TRachunekBankowy> RachunekBankowyFaktora {
            get {
                return this.rachunekBankowyFaktoraField;
            }
            private set {
                this.rachunekBankowyFaktoraField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RachunekBankowyFaktoraSpecified {
            get {
                return this.RachunekBankowyFaktora.Count != 0;
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Skonto")]
        [System.Xml.Serialization.XmlElementAttribute("Skonto")]
        public FakturaFaPlatnoscSkonto Skonto {
            get {
                return this.skontoField;
            }
            set {
                this.skontoField = value;
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Link do płatności bezgotówkowej")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(512)]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("(https?)://([a-zA-Z0-9][a-zA-Z0-9-]*\\.)+[a-zA-Z]{2,}(:[0-9]{1,5})?(/[^\\s?#]*)?\\?([" +
            "^#\\s]*&)?IPKSeF=[0-9]{3}[a-zA-Z0-9]{10}(&[^#\\s]*)?(#.*)?")]
        [System.Xml.Serialization.XmlElementAttribute("LinkDoPlatnosci")]
        public string LinkDoPlatnosci {
            get {
                return this.linkDoPlatnosciField;
            }
            set {
                this.linkDoPlatnosciField = value;
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Identyfikator płatności Krajowego Systemu e-Faktur")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(13)]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[0-9]{3}[a-zA-Z0-9]{10}")]
        [System.Xml.Serialization.XmlElementAttribute("IPKSeF")]
        public string IpkSeF {
            get {
                return this.ipkSeFField;
            }
            set {
                this.ipkSeFField = value;
            }
        }
    }
}
