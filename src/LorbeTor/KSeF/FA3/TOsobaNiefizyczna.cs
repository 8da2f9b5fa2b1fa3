using System;
using System.Xml.Serialization;
using System.Diagnostics;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;


namespace LorbeTor.KSeF.FA3 {
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TOsobaNiefizyczna", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/" +
        "01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Description("Podstawowy zestaw danych o osobie niefizycznej")]
    public class TOsobaNiefizyczna {
        
        private TIdentyfikatorOsobyNiefizycznej osobaNiefizycznaField;
        
        private TOsobaNiefizycznaAdresSiedziby adresSiedzibyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OsobaNiefizyczna")]
        [Required(AllowEmptyStrings = true)]
        public TIdentyfikatorOsobyNiefizycznej OsobaNiefizyczna {
            get {
                return this.osobaNiefizycznaField;
            }
            set {
                this.osobaNiefizycznaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdresSiedziby")]
        [Required(AllowEmptyStrings = true)]
        public TOsobaNiefizycznaAdresSiedziby AdresSiedziby {
            get {
                return this.adresSiedzibyField;
            }
            set {
                this.adresSiedzibyField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TOsobaNiefizycznaAdresSiedziby", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/" +
        "01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TOsobaNiefizycznaAdresSiedziby : TAdres {
        
        private string rodzajAdresuField = "RAD";
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("rodzajAdresu")]
        [Required(AllowEmptyStrings = true)]
        public string RodzajAdresu {
            get {
                return this.rodzajAdresuField;
            }
            set {
                this.rodzajAdresuField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TOsobaNiefizyczna1", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/" +
        "01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Description("Podstawowy zestaw danych o osobie niefizycznej - bez elementu Poczta w adresie polskim")]
    public class TOsobaNiefizyczna1 {
        
        private TIdentyfikatorOsobyNiefizycznej osobaNiefizycznaField;
        
        private TOsobaNiefizyczna1AdresSiedziby adresSiedzibyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OsobaNiefizyczna")]
        [Required(AllowEmptyStrings = true)]
        public TIdentyfikatorOsobyNiefizycznej OsobaNiefizyczna {
            get {
                return this.osobaNiefizycznaField;
            }
            set {
                this.osobaNiefizycznaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdresSiedziby")]
        [Required(AllowEmptyStrings = true)]
        public TOsobaNiefizyczna1AdresSiedziby AdresSiedziby {
            get {
                return this.adresSiedzibyField;
            }
            set {
                this.adresSiedzibyField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TOsobaNiefizyczna1AdresSiedziby", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/" +
        "01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TOsobaNiefizyczna1AdresSiedziby : TAdres1 {
        
        private string rodzajAdresuField = "RAD";
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("rodzajAdresu")]
        [Required(AllowEmptyStrings = true)]
        public string RodzajAdresu {
            get {
                return this.rodzajAdresuField;
            }
            set {
                this.rodzajAdresuField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TOsobaNiefizyczna2", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/" +
        "01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Description("Podstawowy zestaw danych o osobie niefizycznej - bez elementu Numer REGON oraz bez elementu P" +
        "oczta w adresie polskim")]
    public class TOsobaNiefizyczna2 {
        
        private TIdentyfikatorOsobyNiefizycznej1 osobaNiefizycznaField;
        
        private TOsobaNiefizyczna2AdresSiedziby adresSiedzibyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OsobaNiefizyczna")]
        [Required(AllowEmptyStrings = true)]
        public TIdentyfikatorOsobyNiefizycznej1 OsobaNiefizyczna {
            get {
                return this.osobaNiefizycznaField;
            }
            set {
                this.osobaNiefizycznaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdresSiedziby")]
        [Required(AllowEmptyStrings = true)]
        public TOsobaNiefizyczna2AdresSiedziby AdresSiedziby {
            get {
                return this.adresSiedzibyField;
            }
            set {
                this.adresSiedzibyField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TOsobaNiefizyczna2AdresSiedziby", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/" +
        "01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TOsobaNiefizyczna2AdresSiedziby : TAdres1 {
        
        private string rodzajAdresuField = "RAD";
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("rodzajAdresu")]
        [Required(AllowEmptyStrings = true)]
        public string RodzajAdresu {
            get {
                return this.rodzajAdresuField;
            }
            set {
                this.rodzajAdresuField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TOsobaFizyczna4", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/" +
        "01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Description("Podstawowy zestaw danych o osobie fizycznej z identyfikatorem NIP - bez elementu Poczta w adr" +
        "esie polskim")]
    public class TOsobaFizyczna4 {
        
        private TIdentyfikatorOsobyFizycznej2 osobaFizycznaField;
        
        private TOsobaFizyczna4AdresZamieszkania adresZamieszkaniaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OsobaFizyczna")]
        [Required(AllowEmptyStrings = true)]
        public TIdentyfikatorOsobyFizycznej2 OsobaFizyczna {
            get {
                return this.osobaFizycznaField;
            }
            set {
                this.osobaFizycznaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdresZamieszkania")]
        [Required(AllowEmptyStrings = true)]
        public TOsobaFizyczna4AdresZamieszkania AdresZamieszkania {
            get {
                return this.adresZamieszkaniaField;
            }
            set {
                this.adresZamieszkaniaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TOsobaFizyczna4AdresZamieszkania", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/" +
        "01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TOsobaFizyczna4AdresZamieszkania : TAdres1 {
        
        private string rodzajAdresuField = "RAD";
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("rodzajAdresu")]
        [Required(AllowEmptyStrings = true)]
        public string RodzajAdresu {
            get {
                return this.rodzajAdresuField;
            }
            set {
                this.rodzajAdresuField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TPodmiotDowolny", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/" +
        "01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Description("Podstawowy zestaw danych o osobie fizycznej lub niefizycznej")]
    public class TPodmiotDowolny : TPodmiotDowolnyBezAdresu {
        
        private TPodmiotDowolnyAdresZamieszkaniaSiedziby adresZamieszkaniaSiedzibyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdresZamieszkaniaSiedziby")]
        [Required(AllowEmptyStrings = true)]
        public TPodmiotDowolnyAdresZamieszkaniaSiedziby AdresZamieszkaniaSiedziby {
            get {
                return this.adresZamieszkaniaSiedzibyField;
            }
            set {
                this.adresZamieszkaniaSiedzibyField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TPodmiotDowolnyAdresZamieszkaniaSiedziby", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/" +
        "01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TPodmiotDowolnyAdresZamieszkaniaSiedziby : TAdres {
        
        private string rodzajAdresuField = "RAD";
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("rodzajAdresu")]
        [Required(AllowEmptyStrings = true)]
        public string RodzajAdresu {
            get {
                return this.rodzajAdresuField;
            }
            set {
                this.rodzajAdresuField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TOsobaFizycznaPelna", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/" +
        "01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Description("Pełny zestaw danych o osobie fizycznej")]
    public class TOsobaFizycznaPelna {
        
        private TIdentyfikatorOsobyFizycznejPelny osobaFizycznaField;
        
        private TOsobaFizycznaPelnaAdresZamieszkania adresZamieszkaniaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OsobaFizyczna")]
        [Required(AllowEmptyStrings = true)]
        public TIdentyfikatorOsobyFizycznejPelny OsobaFizyczna {
            get {
                return this.osobaFizycznaField;
            }
            set {
                this.osobaFizycznaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdresZamieszkania")]
        [Required(AllowEmptyStrings = true)]
        public TOsobaFizycznaPelnaAdresZamieszkania AdresZamieszkania {
            get {
                return this.adresZamieszkaniaField;
            }
            set {
                this.adresZamieszkaniaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TOsobaFizycznaPelnaAdresZamieszkania", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/" +
        "01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TOsobaFizycznaPelnaAdresZamieszkania : TAdres {
        
        private string rodzajAdresuField = "RAD";
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("rodzajAdresu")]
        [Required(AllowEmptyStrings = true)]
        public string RodzajAdresu {
            get {
                return this.rodzajAdresuField;
            }
            set {
                this.rodzajAdresuField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TOsobaFizycznaPelna1", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/" +
        "01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Description("Pełny zestaw danych o osobie fizycznej - bez elementu Poczta w adresie polskim")]
    public class TOsobaFizycznaPelna1 {
        
        private TIdentyfikatorOsobyFizycznejPelny osobaFizycznaField;
        
        private TOsobaFizycznaPelna1AdresZamieszkania adresZamieszkaniaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OsobaFizyczna")]
        [Required(AllowEmptyStrings = true)]
        public TIdentyfikatorOsobyFizycznejPelny OsobaFizyczna {
            get {
                return this.osobaFizycznaField;
            }
            set {
                this.osobaFizycznaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdresZamieszkania")]
        [Required(AllowEmptyStrings = true)]
        public TOsobaFizycznaPelna1AdresZamieszkania AdresZamieszkania {
            get {
                return this.adresZamieszkaniaField;
            }
            set {
                this.adresZamieszkaniaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TOsobaFizycznaPelna1AdresZamieszkania", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/" +
        "01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TOsobaFizycznaPelna1AdresZamieszkania : TAdres1 {
        
        private string rodzajAdresuField = "RAD";
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("rodzajAdresu")]
        [Required(AllowEmptyStrings = true)]
        public string RodzajAdresu {
            get {
                return this.rodzajAdresuField;
            }
            set {
                this.rodzajAdresuField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TPodmiotDowolny1", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/" +
        "01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Description("Podstawowy zestaw danych o osobie fizycznej lub niefizycznej - bez elementu Poczta w adres" +
        "ie polskim")]
    public class TPodmiotDowolny1 : TPodmiotDowolnyBezAdresu {
        
        private TPodmiotDowolny1AdresZamieszkaniaSiedziby adresZamieszkaniaSiedzibyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdresZamieszkaniaSiedziby")]
        [Required(AllowEmptyStrings = true)]
        public TPodmiotDowolny1AdresZamieszkaniaSiedziby AdresZamieszkaniaSiedziby {
            get {
                return this.adresZamieszkaniaSiedzibyField;
            }
            set {
                this.adresZamieszkaniaSiedzibyField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TPodmiotDowolny1AdresZamieszkaniaSiedziby", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/" +
        "01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TPodmiotDowolny1AdresZamieszkaniaSiedziby : TAdres1 {
        
        private string rodzajAdresuField = "RAD";
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("rodzajAdresu")]
        [Required(AllowEmptyStrings = true)]
        public string RodzajAdresu {
            get {
                return this.rodzajAdresuField;
            }
            set {
                this.rodzajAdresuField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TPodmiotDowolny2", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/" +
        "01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Description("Podstawowy zestaw danych o osobie fizycznej lub niefizycznej - bez elementu Numer REGON ora" +
        "z bez elementu Poczta w adresie polskim")]
    public class TPodmiotDowolny2 : TPodmiotDowolnyBezAdresu3 {
        
        private TPodmiotDowolny2AdresZamieszkaniaSiedziby adresZamieszkaniaSiedzibyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdresZamieszkaniaSiedziby")]
        [Required(AllowEmptyStrings = true)]
        public TPodmiotDowolny2AdresZamieszkaniaSiedziby AdresZamieszkaniaSiedziby {
            get {
                return this.adresZamieszkaniaSiedzibyField;
            }
            set {
                this.adresZamieszkaniaSiedzibyField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TPodmiotDowolny2AdresZamieszkaniaSiedziby", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/" +
        "01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TPodmiotDowolny2AdresZamieszkaniaSiedziby : TAdres1 {
        
        private string rodzajAdresuField = "RAD";
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("rodzajAdresu")]
        [Required(AllowEmptyStrings = true)]
        public string RodzajAdresu {
            get {
                return this.rodzajAdresuField;
            }
            set {
                this.rodzajAdresuField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TOsobaNiefizycznaPelna", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/" +
        "01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Description("Pełny zestaw danych o niefizycznej")]
    public class TOsobaNiefizycznaPelna {
        
        private TIdentyfikatorOsobyNiefizycznejPelny osobaNiefizycznaField;
        
        private TOsobaNiefizycznaPelnaAdresSiedziby adresSiedzibyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OsobaNiefizyczna")]
        [Required(AllowEmptyStrings = true)]
        public TIdentyfikatorOsobyNiefizycznejPelny OsobaNiefizyczna {
            get {
                return this.osobaNiefizycznaField;
            }
            set {
                this.osobaNiefizycznaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdresSiedziby")]
        [Required(AllowEmptyStrings = true)]
        public TOsobaNiefizycznaPelnaAdresSiedziby AdresSiedziby {
            get {
                return this.adresSiedzibyField;
            }
            set {
                this.adresSiedzibyField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TOsobaNiefizycznaPelnaAdresSiedziby", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/" +
        "01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TOsobaNiefizycznaPelnaAdresSiedziby : TAdres {
        
        private string rodzajAdresuField = "RAD";
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("rodzajAdresu")]
        [Required(AllowEmptyStrings = true)]
        public string RodzajAdresu {
            get {
                return this.rodzajAdresuField;
            }
            set {
                this.rodzajAdresuField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TPodmiotDowolnyPelny", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/" +
        "01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Description("Pełny zestaw danych o osobie fizycznej lub niefizycznej")]
    public class TPodmiotDowolnyPelny {
        
        private TIdentyfikatorOsobyFizycznejPelny osobaFizycznaField;
        
        private TIdentyfikatorOsobyNiefizycznejPelny osobaNiefizycznaField;
        
        private TPodmiotDowolnyPelnyAdresZamieszkaniaSiedziby adresZamieszkaniaSiedzibyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OsobaFizyczna")]
        public TIdentyfikatorOsobyFizycznejPelny OsobaFizyczna {
            get {
                return this.osobaFizycznaField;
            }
            set {
                this.osobaFizycznaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OsobaNiefizyczna")]
        public TIdentyfikatorOsobyNiefizycznejPelny OsobaNiefizyczna {
            get {
                return this.osobaNiefizycznaField;
            }
            set {
                this.osobaNiefizycznaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdresZamieszkaniaSiedziby")]
        [Required(AllowEmptyStrings = true)]
        public TPodmiotDowolnyPelnyAdresZamieszkaniaSiedziby AdresZamieszkaniaSiedziby {
            get {
                return this.adresZamieszkaniaSiedzibyField;
            }
            set {
                this.adresZamieszkaniaSiedzibyField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.Xml.Serialization.XmlTypeAttribute("TPodmiotDowolnyPelnyAdresZamieszkaniaSiedziby", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/" +
        "01/05/eD/DefinicjeTypy/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TPodmiotDowolnyPelnyAdresZamieszkaniaSiedziby : TAdres {
        
        private string rodzajAdresuField = "RAD";
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("rodzajAdresu")]
        [Required(AllowEmptyStrings = true)]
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
