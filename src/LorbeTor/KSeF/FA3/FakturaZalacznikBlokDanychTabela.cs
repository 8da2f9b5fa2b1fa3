namespace LorbeTor.KSeF.FA3 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaZalacznikBlokDanychTabela", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FakturaZalacznikBlokDanychTabela {
        
        private System.Collections.ObjectModel.Collection<FakturaZalacznikBlokDanychTabelaTMetaDane> tMetaDaneField;

        private string opisField;

        private System.Collections.ObjectModel.Collection<FakturaZalacznikBlokDanychTabelaTNaglowekKol> tNaglowekField;

        private System.Collections.ObjectModel.Collection<FakturaZalacznikBlokDanychTabelaWiersz> wierszField;

        private System.Collections.ObjectModel.Collection<string> sumaField;
        
        [System.ComponentModel.DescriptionAttribute("Dane opisowe dotyczące tabeli")]
        [System.Xml.Serialization.XmlElementAttribute("TMetaDane")]
        public System.Collections.ObjectModel.Collection<FakturaZalacznikBlokDanychTabelaTMetaDane> TMetaDane {
            get {
                return this.tMetaDaneField;
            }
            private set {
                this.tMetaDaneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TMetaDaneSpecified {
            get {
                return (this.TMetaDane.Count != 0);
            }
        }
        
        public FakturaZalacznikBlokDanychTabela() {
            this.TMetaDane = new System.Collections.ObjectModel.Collection<FakturaZalacznikBlokDanychTabelaTMetaDane>();
            this.tNaglowekField = new System.Collections.ObjectModel.Collection<FakturaZalacznikBlokDanychTabelaTNaglowekKol>();
            this.wierszField = new System.Collections.ObjectModel.Collection<FakturaZalacznikBlokDanychTabelaWiersz>();
            this.sumaField = new System.Collections.ObjectModel.Collection<string>();
        }
        
        /// <remarks/>
        [System.ComponentModel.DescriptionAttribute("Opis")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(512)]
        [System.Xml.Serialization.XmlElementAttribute("Opis")]
        public string Opis {
            get {
                return this.opisField;
            }
            set {
                this.opisField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DescriptionAttribute("Nagłówek tabeli")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlArrayAttribute("TNaglowek")]
        [System.Xml.Serialization.XmlArrayItemAttribute("Kol", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
        public System.Collections.ObjectModel.Collection<FakturaZalacznikBlokDanychTabelaTNaglowekKol> TNaglowek {
            get {
                return this.tNaglowekField;
            }
            private set {
                this.tNaglowekField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DescriptionAttribute("Wiersze tabeli")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlElementAttribute("Wiersz")]
        public System.Collections.ObjectModel.Collection<FakturaZalacznikBlokDanychTabelaWiersz> Wiersz {
            get {
                return this.wierszField;
            }
            private set {
                this.wierszField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DescriptionAttribute("Podsumowania tabeli")]
        [System.Xml.Serialization.XmlArrayAttribute("Suma")]
        [System.Xml.Serialization.XmlArrayItemAttribute("SKom", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
        public System.Collections.ObjectModel.Collection<string> Suma {
            get {
                return this.sumaField;
            }
            private set {
                this.sumaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SumaSpecified {
            get {
                return (this.Suma.Count != 0);
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaZalacznikBlokDanychTabelaTMetaDane", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FakturaZalacznikBlokDanychTabelaTMetaDane {
        
        private string tKluczField;

        private string tWartoscField;
        
        /// <remarks/>
        [System.ComponentModel.DescriptionAttribute("Klucz")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=false)]
        [System.Xml.Serialization.XmlElementAttribute("TKlucz")]
        public string TKlucz {
            get {
                return this.tKluczField;
            }
            set {
                this.tKluczField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DescriptionAttribute("Wartość")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=false)]
        [System.Xml.Serialization.XmlElementAttribute("TWartosc")]
        public string TWartosc {
            get {
                return this.tWartoscField;
            }
            set {
                this.tWartoscField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaZalacznikBlokDanychTabelaTNaglowek", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FakturaZalacznikBlokDanychTabelaTNaglowek {
        
        private System.Collections.ObjectModel.Collection<FakturaZalacznikBlokDanychTabelaTNaglowekKol> kolField;
        
        /// <remarks/>
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlElementAttribute("Kol")]
        public System.Collections.ObjectModel.Collection<FakturaZalacznikBlokDanychTabelaTNaglowekKol> Kol {
            get {
                return this.kolField;
            }
            private set {
                this.kolField = value;
            }
        }
        
        public FakturaZalacznikBlokDanychTabelaTNaglowek() {
            this.kolField = new System.Collections.ObjectModel.Collection<FakturaZalacznikBlokDanychTabelaTNaglowekKol>();
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaZalacznikBlokDanychTabelaTNaglowekKol", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FakturaZalacznikBlokDanychTabelaTNaglowekKol {
        
        private FakturaZalacznikBlokDanychTabelaTNaglowekKolNKom nKomField;

        private FakturaZalacznikBlokDanychTabelaTNaglowekKolTyp typField;
        
        /// <remarks/>
        [System.ComponentModel.DescriptionAttribute("Zawartość pola")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlElementAttribute("NKom")]
        public FakturaZalacznikBlokDanychTabelaTNaglowekKolNKom NKom {
            get {
                return this.nKomField;
            }
            set {
                this.nKomField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlAttributeAttribute("Typ")]
        public FakturaZalacznikBlokDanychTabelaTNaglowekKolTyp Typ {
            get {
                return this.typField;
            }
            set {
                this.typField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaZalacznikBlokDanychTabelaTNaglowekKolNKom", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FakturaZalacznikBlokDanychTabelaTNaglowekKolNKom {
        
        private string valueField;
        
        /// <remarks/>
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaZalacznikBlokDanychTabelaWiersz", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FakturaZalacznikBlokDanychTabelaWiersz {
        
        private System.Collections.ObjectModel.Collection<string> wKomField;
        
        /// <remarks/>
        [System.ComponentModel.DescriptionAttribute("Zawartość pola")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlElementAttribute("WKom")]
        public System.Collections.ObjectModel.Collection<string> WKom {
            get {
                return this.wKomField;
            }
            private set {
                this.wKomField = value;
            }
        }
        
        public FakturaZalacznikBlokDanychTabelaWiersz() {
            this.wKomField = new System.Collections.ObjectModel.Collection<string>();
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaZalacznikBlokDanychTabelaSuma", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FakturaZalacznikBlokDanychTabelaSuma {
        
        private System.Collections.ObjectModel.Collection<string> sKomField;

        /// <remarks/>
        [System.ComponentModel.DescriptionAttribute("Zawartość pola")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlElementAttribute("SKom")]
        public System.Collections.ObjectModel.Collection<string> SKom {
            get {
                return this.sKomField;
            }
            private set {
                this.sKomField = value;
            }
        }
        
        public FakturaZalacznikBlokDanychTabelaSuma() {
            this.sKomField = new System.Collections.ObjectModel.Collection<string>();
        }
    }
}
