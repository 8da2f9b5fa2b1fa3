namespace LorbeTor.KSeF.FA3 {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("Faktura", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    [System.Xml.Serialization.XmlRootAttribute("Faktura", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    [Description("Faktura VAT")]
    public class Faktura {
        
        private TNaglowek naglowekField;
        
        private FakturaPodmiot1 podmiot1Field;
        
        private FakturaPodmiot2 podmiot2Field;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<FakturaPodmiot3> podmiot3Field;
        
        private FakturaPodmiotUpowazniony podmiotUpowaznionyField;
        
        private FakturaFa faField;
        
        private FakturaStopka stopkaField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<FakturaZalacznikBlokDanych> zalacznikField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Naglowek")]
        [Required(AllowEmptyStrings=true)]
        [Description("Nagłówek")]
        public TNaglowek Naglowek {
            get {
                return this.naglowekField;
            }
            set {
                this.naglowekField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Podmiot1")]
        [Required(AllowEmptyStrings=true)]
        [Description("Dane podatnika. Imię i nazwisko lub nazwa sprzedawcy towarów lub usług")]
        public FakturaPodmiot1 Podmiot1 {
            get {
                return this.podmiot1Field;
            }
            set {
                this.podmiot1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Podmiot2")]
        [Required(AllowEmptyStrings=true)]
        [Description("Dane nabywcy")]
        public FakturaPodmiot2 Podmiot2 {
            get {
                return this.podmiot2Field;
            }
            set {
                this.podmiot2Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Podmiot3")]
        [Description("Dane podmiotu/-ów trzeciego/-ich (innego/-ych niż sprzedawca i nabywca wymieniony w części Podmiot2), związanego/-ych z fakturą")]
        public System.Collections.ObjectModel.Collection<FakturaPodmiot3> Podmiot3 {
            get {
                return this.podmiot3Field;
            }
            private set {
                this.podmiot3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Podmiot3Specified {
            get {
                return (this.Podmiot3.Count != 0);
            }
        }

        public Faktura() {
            this.podmiot3Field = new System.Collections.ObjectModel.Collection<FakturaPodmiot3>();
            this.zalacznikField = new System.Collections.ObjectModel.Collection<FakturaZalacznikBlokDanych>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PodmiotUpowazniony")]
        [Description("Dane podmiotu upoważnionego, związanego z fakturą")]
        public FakturaPodmiotUpowazniony PodmiotUpowazniony {
            get {
                return this.podmiotUpowaznionyField;
            }
            set {
                this.podmiotUpowaznionyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Fa")]
        [Required(AllowEmptyStrings=true)]
        [Description("Na podstawie art. 106a - 106q ustawy. Pola dotyczące wartości sprzedaży i podatku wypełnia się w walucie, w której wystawiono fakturę, z wyjątkiem pól dotyczących podatku przeliczonego zgodnie z przepisami działu VI w związku z art. 106e ust. 11 ustawy. W przypadku wystawienia faktury korygującej wypełnia się wszystkie pola wg stanu po korekcie, a pola dotyczące podstaw opodatkowania, podatku oraz należności ogółem wypełnia się poprzez różnicę")]
        public FakturaFa Fa {
            get {
                return this.faField;
            }
            set {
                this.faField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Stopka")]
        [Description("Pozostałe dane na fakturze")]
        public FakturaStopka Stopka {
            get {
                return this.stopkaField;
            }
            set {
                this.stopkaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("Zalacznik")]
        [System.Xml.Serialization.XmlArrayItemAttribute("BlokDanych", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
        [Description("Załącznik do faktury VAT")]
        public System.Collections.ObjectModel.Collection<FakturaZalacznikBlokDanych> Zalacznik {
            get {
                return this.zalacznikField;
            }
            private set {
                this.zalacznikField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZalacznikSpecified {
            get {
                return (this.Zalacznik.Count != 0);
            }
        }

        public string ToXml() {
            var serializer = new XmlSerializer(this.GetType());
            var outStr = string.Empty;
            using (var ms = new System.IO.MemoryStream()) {
                using (var writer = System.Xml.XmlWriter.Create(ms, new System.Xml.XmlWriterSettings { Indent = true, Encoding = new System.Text.UTF8Encoding(false) })) {
                    serializer.Serialize(writer, this);
                }
                outStr = System.Text.Encoding.UTF8.GetString(ms.ToArray());
            }
            return outStr;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaPodmiot1", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaPodmiot1 {
        
        private TKodyKrajowUe prefiksPodatnikaField;
        
        private bool prefiksPodatnikaFieldSpecified;
        
        private string nrEoriField;
        
        private TPodmiot1 daneIdentyfikacyjneField;
        
        private TAdres adresField;

        private FakturaPodmiot1AdresKoresp adresKorespField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<FakturaPodmiot1DaneKontaktowe> daneKontaktoweField;
        
        private TStatusInfoPodatnika statusInfoPodatnikaField;
        
        private bool statusInfoPodatnikaFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PrefiksPodatnika")]
        [Description("Kod (prefiks) podatnika VAT UE dla przypadków określonych w art. 97 ust. 10 pkt 2 i 3 ustawy oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 3 ustawy")]
        public TKodyKrajowUe PrefiksPodatnika {
            get {
                return this.prefiksPodatnikaField;
            }
            set {
                this.prefiksPodatnikaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrefiksPodatnikaSpecified {
            get {
                return this.prefiksPodatnikaFieldSpecified;
            }
            set {
                this.prefiksPodatnikaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NrEORI")]
        [Description("Numer EORI podatnika (sprzedawcy)")]
        [System.ComponentModel.DataAnnotations.MinLength(1)]
        [System.ComponentModel.DataAnnotations.MaxLength(256)]
        public string NrEori {
            get {
                return this.nrEoriField;
            }
            set {
                this.nrEoriField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DaneIdentyfikacyjne")]
        [Required(AllowEmptyStrings=true)]
        [Description("Dane identyfikujące podatnika")]
        public TPodmiot1 DaneIdentyfikacyjne {
            get {
                return this.daneIdentyfikacyjneField;
            }
            set {
                this.daneIdentyfikacyjneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Adres")]
        [Required(AllowEmptyStrings=true)]
        [Description("Adres podatnika")]
        public TAdres Adres {
            get {
                return this.adresField;
            }
            set {
                this.adresField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdresKoresp")]
        [Description("Adres korespondencyjny podatnika")]
        public FakturaPodmiot1AdresKoresp AdresKoresp {
            get {
                return this.adresKorespField;
            }
            set {
                this.adresKorespField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DaneKontaktowe")]
        [Description("Dane kontaktowe podatnika")]
        public System.Collections.ObjectModel.Collection<FakturaPodmiot1DaneKontaktowe> DaneKontaktowe {
            get {
                return this.daneKontaktoweField;
            }
            private set {
                this.daneKontaktoweField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DaneKontaktoweSpecified {
            get {
                return (this.DaneKontaktowe.Count != 0);
            }
        }

        public FakturaPodmiot1() {
            this.daneKontaktoweField = new System.Collections.ObjectModel.Collection<FakturaPodmiot1DaneKontaktowe>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("StatusInfoPodatnika")]
        [Description("Status podatnika")]
        public TStatusInfoPodatnika StatusInfoPodatnika {
            get {
                return this.statusInfoPodatnikaField;
            }
            set {
                this.statusInfoPodatnikaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatusInfoPodatnikaSpecified {
            get {
                return this.statusInfoPodatnikaFieldSpecified;
            }
            set {
                this.statusInfoPodatnikaFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaPodmiot1AdresKoresp", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaPodmiot1AdresKoresp : TAdres {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaPodmiot1DaneKontaktowe", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaPodmiot1DaneKontaktowe {
        
        private string emailField;
        
        private string telefonField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Email")]
        [Description("Adres e-mail podatnika")]
        [System.ComponentModel.DataAnnotations.MinLength(3)]
        [System.ComponentModel.DataAnnotations.MaxLength(255)]
        [System.ComponentModel.DataAnnotations.RegularExpression("(.)+@(.)+")]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Telefon")]
        [Description("Numer telefonu podatnika")]
        [System.ComponentModel.DataAnnotations.MinLength(1)]
        [System.ComponentModel.DataAnnotations.MaxLength(16)]
        public string Telefon {
            get {
                return this.telefonField;
            }
            set {
                this.telefonField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaPodmiot2", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaPodmiot2 {
        
        private string nrEoriField;
        
        private bool nrEoriFieldSpecified;
        
        private TPodmiot2 daneIdentyfikacyjneField;
        
        private TAdres adresField;
        
        private TAdres adresKorespField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<FakturaPodmiot2DaneKontaktowe> daneKontaktoweField;
        
        private string nrKlientaField;
        
        private string idNabywcyField;
        
        private FakturaPodmiot2Jst jstField;
        
        private FakturaPodmiot2Gv gvField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NrEORI")]
        [Description("Numer EORI nabywcy towarów")]
        [System.ComponentModel.DataAnnotations.MinLength(1)]
        [System.ComponentModel.DataAnnotations.MaxLength(256)]
        public string NrEori {
            get {
                return this.nrEoriField;
            }
            set {
                this.nrEoriField = value;
                this.nrEoriFieldSpecified = (value != null);
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NrEoriSpecified {
            get {
                return this.nrEoriFieldSpecified;
            }
            set {
                this.nrEoriFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DaneIdentyfikacyjne")]
        [Required(AllowEmptyStrings=true)]
        [Description("Dane identyfikujące nabywcę")]
        public TPodmiot2 DaneIdentyfikacyjne {
            get {
                return this.daneIdentyfikacyjneField;
            }
            set {
                this.daneIdentyfikacyjneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Adres")]
        [Description("Adres nabywcy. Pola opcjonalne dla przypadków określonych w art. 106e ust. 5 pkt 3 ustawy")]
        public TAdres Adres {
            get {
                return this.adresField;
            }
            set {
                this.adresField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdresKoresp")]
        [Description("Adres korespondencyjny nabywcy")]
        public TAdres AdresKoresp {
            get {
                return this.adresKorespField;
            }
            set {
                this.adresKorespField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DaneKontaktowe")]
        [Description("Dane kontaktowe nabywcy")]
        public System.Collections.ObjectModel.Collection<FakturaPodmiot2DaneKontaktowe> DaneKontaktowe {
            get {
                return this.daneKontaktoweField;
            }
            private set {
                this.daneKontaktoweField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DaneKontaktoweSpecified {
            get {
                return (this.DaneKontaktowe.Count != 0);
            }
        }

        public FakturaPodmiot2() {
            this.daneKontaktoweField = new System.Collections.ObjectModel.Collection<FakturaPodmiot2DaneKontaktowe>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NrKlienta")]
        [Description("Numer klienta dla przypadków, w których nabywca posługuje się nim w umowie lub zamówieniu")]
        [System.ComponentModel.DataAnnotations.MinLength(1)]
        [System.ComponentModel.DataAnnotations.MaxLength(256)]
        public string NrKlienta {
            get {
                return this.nrKlientaField;
            }
            set {
                this.nrKlientaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("IDNabywcy")]
        [Description("Unikalny klucz powiązania danych nabywcy na fakturach korygujących, w przypadku gdy dane nabywcy na fakturze korygującej zmieniły się w stosunku do danych na fakturze korygowanej")]
        [System.ComponentModel.DataAnnotations.MinLength(1)]
        [System.ComponentModel.DataAnnotations.MaxLength(32)]
        public string IdNabywcy {
            get {
                return this.idNabywcyField;
            }
            set {
                this.idNabywcyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("JST")]
        [Required(AllowEmptyStrings=true)]
        [Description("Znacznik jednostki podrzędnej JST. Wartość \"1\" oznacza, że faktura dotyczy jednostki podrzędnej JST. W takim przypadku, aby udostępnić fakturę jednostce podrzędnej JST, należy wypełnić sekcję Podmiot3, w szczególności podać NIP lub ID-Wew i określić rolę jako 8. Wartość \"2\" oznacza, że faktura nie dotyczy jednostki podrzędnej JST")]
        public FakturaPodmiot2Jst Jst {
            get {
                return this.jstField;
            }
            set {
                this.jstField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GV")]
        [Required(AllowEmptyStrings=true)]
        [Description("Znacznik członka grupy VAT. Wartość \"1\" oznacza, że faktura dotyczy członka grupy VAT. W takim przypadku, aby udostępnić fakturę członkowi grupy VAT, należy wypełnić sekcję Podmiot3, w szczególności podać NIP lub ID-Wew i określić rolę jako 10. Wartość \"2\" oznacza, że faktura nie dotyczy członka grupy VAT")]
        public FakturaPodmiot2Gv Gv {
            get {
                return this.gvField;
            }
            set {
                this.gvField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaPodmiot2DaneKontaktowe", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaPodmiot2DaneKontaktowe {
        
        private string emailField;
        
        private string telefonField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Email")]
        [Description("Adres e-mail nabywcy")]
        [System.ComponentModel.DataAnnotations.MinLength(3)]
        [System.ComponentModel.DataAnnotations.MaxLength(255)]
        [System.ComponentModel.DataAnnotations.RegularExpression("(.)+@(.)+")]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Telefon")]
        [Description("Numer telefonu nabywcy")]
        [System.ComponentModel.DataAnnotations.MinLength(1)]
        [System.ComponentModel.DataAnnotations.MaxLength(16)]
        public string Telefon {
            get {
                return this.telefonField;
            }
            set {
                this.telefonField = value;
            }
        }
    }
}
