namespace LorbeTor.KSeF.FA3
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute("FakturaPodmiotUpowazniony", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    public class FakturaPodmiotUpowazniony {
        
        private string nrEoriField;
        
        private TPodmiot1 daneIdentyfikacyjneField;
        
        private TAdres adresField;
        
        private TAdres adresKorespField;
        
        [XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<FakturaPodmiotUpowaznionyDaneKontaktowe> daneKontaktoweField;
        
        private TRolaPodmiotuUpowaznionego rolaPUField;
        
        [DescriptionAttribute("Numer EORI podmiotu upoważnionego")]
        [XmlElementAttribute("NrEORI")]
        [MinLength(1)]
        [MaxLength(256)]
        public string NrEori {
            get {
                return this.nrEoriField;
            }
            set {
                this.nrEoriField = value;
            }
        }
        
        [DescriptionAttribute("Dane identyfikujące podmiotu upoważnionego")]
        [XmlElementAttribute("DaneIdentyfikacyjne")]
        [Required(AllowEmptyStrings=true)]
        public TPodmiot1 DaneIdentyfikacyjne {
            get {
                return this.daneIdentyfikacyjneField;
            }
            set {
                this.daneIdentyfikacyjneField = value;
            }
        }
        
        [DescriptionAttribute("Adres podmiotu upoważnionego")]
        [XmlElementAttribute("Adres")]
        [Required(AllowEmptyStrings=true)]
        public TAdres Adres {
            get {
                return this.adresField;
            }
            set {
                this.adresField = value;
            }
        }
        
        [DescriptionAttribute("Adres korespondencyjny podmiotu upoważnionego")]
        [XmlElementAttribute("AdresKoresp")]
        public TAdres AdresKoresp {
            get {
                return this.adresKorespField;
            }
            set {
                this.adresKorespField = value;
            }
        }
        
        [DescriptionAttribute("Dane kontaktowe podmiotu upoważnionego")]
        [XmlElementAttribute("DaneKontaktowe")]
        public System.Collections.ObjectModel.Collection<FakturaPodmiotUpowaznionyDaneKontaktowe> DaneKontaktowe {
            get {
                return this.daneKontaktoweField;
            }
            private set {
                this.daneKontaktoweField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool DaneKontaktoweSpecified {
            get {
                return (this.DaneKontaktowe.Count != 0);
            }
        }
        
        public FakturaPodmiotUpowazniony() {
            this.daneKontaktoweField = new System.Collections.ObjectModel.Collection<FakturaPodmiotUpowaznionyDaneKontaktowe>();
        }
        
        [DescriptionAttribute("Rola podmiotu upoważnionego")]
        [XmlElementAttribute("RolaPU")]
        [Required(AllowEmptyStrings=true)]
        public TRolaPodmiotuUpowaznionego RolaPu {
            get {
                return this.rolaPUField;
            }
            set {
                this.rolaPUField = value;
            }
        }
    }
}
