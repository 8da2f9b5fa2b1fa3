namespace LorbeTor.KSeF.FA3 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFa", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFa {
        
        private TKodWaluty kodWalutyField;
        
        private System.DateTime p_1Field;
        
        private string p_2Field;
        
        private System.DateTime p_6Field;
        
        private bool p_6FieldSpecified;
        
        private decimal p_13_1Field;
        
        private bool p_13_1FieldSpecified;
        
        private decimal p_14_1Field;
        
        private bool p_14_1FieldSpecified;
        
        private decimal p_13_2Field;
        
        private bool p_13_2FieldSpecified;
        
        private decimal p_14_2Field;
        
        private bool p_14_2FieldSpecified;
        
        private decimal p_15Field;
        
        private FakturaFaAdnotacje adnotacjeField;
        
        private TRodzajFaktury rodzajFakturyField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<FakturaFaFaWiersz> faWierszField;
        
        [System.ComponentModel.DescriptionAttribute("Kod waluty (ISO 4217)")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlElementAttribute("KodWaluty")]
        public TKodWaluty KodWaluty {
            get {
                return this.kodWalutyField;
            }
            set {
                this.kodWalutyField = value;
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Data wystawienia, z zastrzeżeniem art. 106na ust. 1 ustawy")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("((\\d{4})-(\\d{2})-(\\d{2}))")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(System.DateTime), "2006-01-01", "2050-01-01")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlElementAttribute("P_1", DataType="date")]
        public System.DateTime P1 {
            get {
                return this.p_1Field;
            }
            set {
                this.p_1Field = value;
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Kolejny numer faktury, nadany w ramach jednej lub więcej serii, który w sposób jednoznaczny identyfikuje fakturę")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlElementAttribute("P_2")]
        public string P2 {
            get {
                return this.p_2Field;
            }
            set {
                this.p_2Field = value;
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury. Pole wypełnia się w przypadku, gdy dla wszystkich pozycji faktury data jest wspólna")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("((\\d{4})-(\\d{2})-(\\d{2}))")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(System.DateTime), "2006-01-01", "2050-01-01")]
        [System.Xml.Serialization.XmlElementAttribute("P_6", DataType="date")]
        public System.DateTime P6 {
            get {
                return this.p_6Field;
            }
            set {
                this.p_6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P6Specified {
            get {
                return this.p_6FieldSpecified;
            }
            set {
                this.p_6FieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Suma wartości sprzedaży netto objętej stawką podstawową - aktualnie 23% albo 22%")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("-?([1-9]\\d{0,15}|0)(\\.\\d{1,2})?")]
        [System.Xml.Serialization.XmlElementAttribute("P_13_1")]
        public decimal P131 {
            get {
                return this.p_13_1Field;
            }
            set {
                this.p_13_1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P131Specified {
            get {
                return this.p_13_1FieldSpecified;
            }
            set {
                this.p_13_1FieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Kwota podatku od sumy wartości sprzedaży netto objętej stawką podstawową - aktualnie 23% albo 22%")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("-?([1-9]\\d{0,15}|0)(\\.\\d{1,2})?")]
        [System.Xml.Serialization.XmlElementAttribute("P_14_1")]
        public decimal P141 {
            get {
                return this.p_14_1Field;
            }
            set {
                this.p_14_1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P141Specified {
            get {
                return this.p_14_1FieldSpecified;
            }
            set {
                this.p_14_1FieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Suma wartości sprzedaży netto objętej stawką obniżoną pierwszą - aktualnie 8% albo 7%")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("-?([1-9]\\d{0,15}|0)(\\.\\d{1,2})?")]
        [System.Xml.Serialization.XmlElementAttribute("P_13_2")]
        public decimal P132 {
            get {
                return this.p_13_2Field;
            }
            set {
                this.p_13_2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P132Specified {
            get {
                return this.p_13_2FieldSpecified;
            }
            set {
                this.p_13_2FieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Kwota podatku od sumy wartości sprzedaży netto objętej stawką obniżoną pierwszą - aktualnie 8% albo 7%")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("-?([1-9]\\d{0,15}|0)(\\.\\d{1,2})?")]
        [System.Xml.Serialization.XmlElementAttribute("P_14_2")]
        public decimal P142 {
            get {
                return this.p_14_2Field;
            }
            set {
                this.p_14_2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P142Specified {
            get {
                return this.p_14_2FieldSpecified;
            }
            set {
                this.p_14_2FieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Kwota należności ogółem")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("-?([1-9]\\d{0,15}|0)(\\.\\d{1,2})?")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlElementAttribute("P_15")]
        public decimal P15 {
            get {
                return this.p_15Field;
            }
            set {
                this.p_15Field = value;
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Inne adnotacje na fakturze")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlElementAttribute("Adnotacje")]
        public FakturaFaAdnotacje Adnotacje {
            get {
                return this.adnotacjeField;
            }
            set {
                this.adnotacjeField = value;
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Rodzaj faktury")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlElementAttribute("RodzajFaktury")]
        public TRodzajFaktury RodzajFaktury {
            get {
                return this.rodzajFakturyField;
            }
            set {
                this.rodzajFakturyField = value;
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Szczegółowe pozycje faktury w walucie, w której wystawiono fakturę")]
        [System.Xml.Serialization.XmlElementAttribute("FaWiersz")]
        public System.Collections.ObjectModel.Collection<FakturaFaFaWiersz> FaWiersz {
            get {
                return this.faWierszField;
            }
            private set {
                this.faWierszField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FaWierszSpecified {
            get {
                return (this.FaWiersz.Count != 0);
            }
        }
        
        public FakturaFa() {
            this.faWierszField = new System.Collections.ObjectModel.Collection<FakturaFaFaWiersz>();
        }
    }
}
