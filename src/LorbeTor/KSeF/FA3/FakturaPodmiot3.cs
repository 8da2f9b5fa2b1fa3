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
    [XmlTypeAttribute("FakturaPodmiot3", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    public class FakturaPodmiot3 {
        
        private string idNabywcyField;
        
        private string nrEoriField;
        
        private bool nrEoriFieldSpecified;
        
        private TPodmiot3 daneIdentyfikacyjneField;
        
        private TAdres adresField;
        
        private TAdres adresKorespField;
        
        [XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<FakturaPodmiot3DaneKontaktowe> daneKontaktoweField;
        
        private TRolaPodmiotu3 rolaField;
        
        private bool rolaFieldSpecified;
        
        private TWybor1 rolaInnaField;
        
        private bool rolaInnaFieldSpecified;
        
        private string opisRoliField;
        
        private decimal udzialField;
        
        private bool udzialFieldSpecified;
        
        private string nrKlientaField;
        
        [DescriptionAttribute("Unikalny klucz powiązania danych nabywcy na fakturach korygujących, w prz" +
            "ypadku gdy dane nabywcy na fakturze korygującej zmieniły się w stosunku do dany" +
            "ch na fakturze korygowanej")]
        [XmlElementAttribute("IDNabywcy")]
        [MinLength(1)]
        [MaxLength(32)]
        public string IdNabywcy {
            get {
                return this.idNabywcyField;
            }
            set {
                this.idNabywcyField = value;
            }
        }
        
        [DescriptionAttribute("Numer EORI podmiotu trzeciego")]
        [XmlElementAttribute("NrEORI")]
        [MinLength(1)]
        [MaxLength(256)]
        public string NrEori {
            get {
                return this.nrEoriField;
            }
            set {
                this.nrEoriField = value;
                this.nrEoriFieldSpecified = (value != null);
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool NrEoriSpecified {
            get {
                return this.nrEoriFieldSpecified;
            }
            set {
                this.nrEoriFieldSpecified = value;
            }
        }
        
        [DescriptionAttribute("Dane identyfikujące podmiot trzeci")]
        [XmlElementAttribute("DaneIdentyfikacyjne")]
        [Required(AllowEmptyStrings=true)]
        public TPodmiot3 DaneIdentyfikacyjne {
            get {
                return this.daneIdentyfikacyjneField;
            }
            set {
                this.daneIdentyfikacyjneField = value;
            }
        }
        
        [DescriptionAttribute("Adres podmiotu trzeciego")]
        [XmlElementAttribute("Adres")]
        public TAdres Adres {
            get {
                return this.adresField;
            }
            set {
                this.adresField = value;
            }
        }
        
        [DescriptionAttribute("Adres korespondencyjny podmiotu trzeciego")]
        [XmlElementAttribute("AdresKoresp")]
        public TAdres AdresKoresp {
            get {
                return this.adresKorespField;
            }
            set {
                this.adresKorespField = value;
            }
        }
        
        [DescriptionAttribute("Dane kontaktowe podmiotu trzeciego")]
        [XmlElementAttribute("DaneKontaktowe")]
        public System.Collections.ObjectModel.Collection<FakturaPodmiot3DaneKontaktowe> DaneKontaktowe {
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
        
        public FakturaPodmiot3() {
            this.daneKontaktoweField = new System.Collections.ObjectModel.Collection<FakturaPodmiot3DaneKontaktowe>();
        }
        
        [DescriptionAttribute("Rola podmiotu")]
        [XmlElementAttribute("Rola")]
        public TRolaPodmiotu3 Rola {
            get {
                return this.rolaField;
            }
            set {
                this.rolaField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool RolaSpecified {
            get {
                return this.rolaFieldSpecified;
            }
            set {
                this.rolaFieldSpecified = value;
            }
        }
        
        [DescriptionAttribute("Znacznik innego podmiotu: 1 - Inny podmiot")]
        [XmlElementAttribute("RolaInna")]
        public TWybor1 RolaInna {
            get {
                return this.rolaInnaField;
            }
            set {
                this.rolaInnaField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool RolaInnaSpecified {
            get {
                return this.rolaInnaFieldSpecified;
            }
            set {
                this.rolaInnaFieldSpecified = value;
            }
        }
        
        [DescriptionAttribute("Opis roli podmiotu - w przypadku wyboru roli jako Inny podmiot")]
        [XmlElementAttribute("OpisRoli")]
        [MinLength(1)]
        [MaxLength(256)]
        public string OpisRoli {
            get {
                return this.opisRoliField;
            }
            set {
                this.opisRoliField = value;
            }
        }
        
        [DescriptionAttribute("Udział - procentowy udział dodatkowego nabywcy. Różnica pomiędzy wartości" +
            "ą 100% a sumą udziałów dodatkowych nabywców jest udziałem nabywcy wymienionego " +
            "w części Podmiot2. W przypadku niewypełnienia pola przyjmuje się, że udziały wy" +
            "stępujących na fakturze nabywców są równe")]
        [XmlElementAttribute("Udzial")]
        [Range(typeof(decimal), "0", "100")]
        public decimal Udzial {
            get {
                return this.udzialField;
            }
            set {
                this.udzialField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool UdzialSpecified {
            get {
                return this.udzialFieldSpecified;
            }
            set {
                this.udzialFieldSpecified = value;
            }
        }
        
        [DescriptionAttribute("Numer klienta dla przypadków, w których podmiot wymieniony jako podmiot tr" +
            "zeci posługuje się nim w umowie lub zamówieniu")]
        [XmlElementAttribute("NrKlienta")]
        [MinLength(1)]
        [MaxLength(256)]
        public string NrKlienta {
            get {
                return this.nrKlientaField;
            }
            set {
                this.nrKlientaField = value;
            }
        }
    }
}
