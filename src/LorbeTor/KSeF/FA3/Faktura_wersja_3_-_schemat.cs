namespace LorbeTor.KSeF.FA3 {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Xml;
    using System.ComponentModel.DataAnnotations;
    

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaZamowienieZamowienieWiersz", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    public class FakturaFaZamowienieZamowienieWiersz {
        private ulong nrWierszaZamField;
        private string uuIdzField;
        private string p7ZField;
        private string indeksZField;
        private string gTINZField;
        private string pKWiUZField;
        private string cNZField;
        private string pKOBZField;
        private string p8AzField;
        private decimal p8BzField;
        private bool p8BzFieldSpecified;
        private decimal p9AzField;
        private bool p9AzFieldSpecified;
        private decimal p11NettoZField;
        private bool p11NettoZFieldSpecified;
        private decimal p11VatZField;
        private bool p11VatZFieldSpecified;
        private TStawkaPodatku p12ZField;
        private bool p12ZFieldSpecified;
        private decimal p12ZXiiField;
        private bool p12ZXiiFieldSpecified;
        private TWybor1 p12ZZal15Field;
        private bool p12ZZal15FieldSpecified;
        private Tgtu gTUZField;
        private bool gTUZFieldSpecified;
        private TOznaczenieProceduryZ proceduraZField;
        private bool proceduraZFieldSpecified;
        private decimal kwotaAkcyzyZField;
        private bool kwotaAkcyzyZFieldSpecified;
        private TWybor1 stanPrzedZField;
        private bool stanPrzedZFieldSpecified;
        
        /// <summary>
        /// Kolejny numer wiersza zamówienia lub umowy
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Kolejny numer wiersza zamówienia lub umowy")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlElementAttribute("NrWierszaZam")]
        public ulong NrWierszaZam {
            get {
                return this.nrWierszaZamField;
            }
            set {
                this.nrWierszaZamField = value;
            }
        }
        
        /// <summary>
        /// Uniwersalny unikalny numer wiersza zamówienia lub umowy
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Uniwersalny unikalny numer wiersza zamówienia lub umowy")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(50)]
        [System.Xml.Serialization.XmlElementAttribute("UU_IDZ")]
        public string UuIdz {
            get {
                return this.uuIdzField;
            }
            set {
                this.uuIdzField = value;
            }
        }
        
        /// <summary>
        /// Nazwa (rodzaj) towaru lub usługi
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Nazwa (rodzaj) towaru lub usługi")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(512)]
        [System.Xml.Serialization.XmlElementAttribute("P_7Z")]
        public string P7Z {
            get {
                return this.p7ZField;
            }
            set {
                this.p7ZField = value;
            }
        }
        
        /// <summary>
        /// Pole przeznaczone do wpisania wewnętrznego kodu towaru lub usługi nadanego przez podatnika albo dodatkowego opisu
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Pole przeznaczone do wpisania wewnętrznego kodu towaru lub usługi nadanego przez podatnika albo dodatkowego opisu")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(50)]
        [System.Xml.Serialization.XmlElementAttribute("IndeksZ")]
        public string IndeksZ {
            get {
                return this.indeksZField;
            }
            set {
                this.indeksZField = value;
            }
        }
        
        /// <summary>
        /// Globalny numer jednostki handlowej
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Globalny numer jednostki handlowej")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(20)]
        [System.Xml.Serialization.XmlElementAttribute("GTINZ")]
        public string Gtinz {
            get {
                return this.gTINZField;
            }
            set {
                this.gTINZField = value;
            }
        }
        
        /// <summary>
        /// Symbol Polskiej Klasyfikacji Wyrobów i Usług
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Symbol Polskiej Klasyfikacji Wyrobów i Usług")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(50)]
        [System.Xml.Serialization.XmlElementAttribute("PKWiUZ")]
        public string PkWiUz {
            get {
                return this.pKWiUZField;
            }
            set {
                this.pKWiUZField = value;
            }
        }
        
        /// <summary>
        /// Symbol Nomenklatury Scalonej
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Symbol Nomenklatury Scalonej")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(50)]
        [System.Xml.Serialization.XmlElementAttribute("CNZ")]
        public string Cnz {
            get {
                return this.cNZField;
            }
            set {
                this.cNZField = value;
            }
        }
        
        /// <summary>
        /// Symbol Polskiej Klasyfikacji Obiektów Budowlanych
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Symbol Polskiej Klasyfikacji Obiektów Budowlanych")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(50)]
        [System.Xml.Serialization.XmlElementAttribute("PKOBZ")]
        public string Pkobz {
            get {
                return this.pKOBZField;
            }
            set {
                this.pKOBZField = value;
            }
        }
        
        /// <summary>
        /// Miara zamówionego towaru lub zakres usługi
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Miara zamówionego towaru lub zakres usługi")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        [System.Xml.Serialization.XmlElementAttribute("P_8AZ")]
        public string P8Az {
            get {
                return this.p8AzField;
            }
            set {
                this.p8AzField = value;
            }
        }
        
        /// <summary>
        /// Ilość zamówionego towaru lub zakres usługi
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Ilość zamówionego towaru lub zakres usługi")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("-?([1-9]\\d{0,15}|0)(\\.\\d{1,6})?")]
        [System.Xml.Serialization.XmlElementAttribute("P_8BZ")]
        public decimal P8Bz {
            get {
                return this.p8BzField;
            }
            set {
                this.p8BzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P8BzSpecified {
            get {
                return this.p8BzFieldSpecified;
            }
            set {
                this.p8BzFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Cena jednostkowa netto
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Cena jednostkowa netto")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("-?([1-9]\\d{0,13}|0)(\\.\\d{1,8})?")]
        [System.Xml.Serialization.XmlElementAttribute("P_9AZ")]
        public decimal P9Az {
            get {
                return this.p9AzField;
            }
            set {
                this.p9AzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P9AzSpecified {
            get {
                return this.p9AzFieldSpecified;
            }
            set {
                this.p9AzFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Wartość zamówionego towaru lub usługi bez kwoty podatku
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Wartość zamówionego towaru lub usługi bez kwoty podatku")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("-?([1-9]\\d{0,15}|0)(\\.\\d{1,2})?")]
        [System.Xml.Serialization.XmlElementAttribute("P_11NettoZ")]
        public decimal P11NettoZ {
            get {
                return this.p11NettoZField;
            }
            set {
                this.p11NettoZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P11NettoZSpecified {
            get {
                return this.p11NettoZFieldSpecified;
            }
            set {
                this.p11NettoZFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Kwota podatku od zamówionego towaru lub usługi
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Kwota podatku od zamówionego towaru lub usługi")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("-?([1-9]\\d{0,15}|0)(\\.\\d{1,2})?")]
        [System.Xml.Serialization.XmlElementAttribute("P_11VatZ")]
        public decimal P11VatZ {
            get {
                return this.p11VatZField;
            }
            set {
                this.p11VatZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P11VatZSpecified {
            get {
                return this.p11VatZFieldSpecified;
            }
            set {
                this.p11VatZFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Stawka podatku
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Stawka podatku")]
        [System.Xml.Serialization.XmlElementAttribute("P_12Z")]
        public TStawkaPodatku P12Z {
            get {
                return this.p12ZField;
            }
            set {
                this.p12ZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P12ZSpecified {
            get {
                return this.p12ZFieldSpecified;
            }
            set {
                this.p12ZFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Stawka podatku od wartości dodanej w przypadku, o którym mowa w dziale XII w rozdziale 6a ustawy
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Stawka podatku od wartości dodanej w przypadku, o którym mowa w dziale XII w rozdziale" +
            " 6a ustawy")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(decimal), "0", "100")]
        [System.Xml.Serialization.XmlElementAttribute("P_12Z_XII")]
        public decimal P12ZXii {
            get {
                return this.p12ZXiiField;
            }
            set {
                this.p12ZXiiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P12ZXiiSpecified {
            get {
                return this.p12ZXiiFieldSpecified;
            }
            set {
                this.p12ZXiiFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Znacznik dla towaru lub usługi wymienionych w załączniku nr 15 do ustawy - wartość &quot;1&quot;
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Znacznik dla towaru lub usługi wymienionych w załączniku nr 15 do ustawy - wartość" +
            " \"1\"")]
        [System.Xml.Serialization.XmlElementAttribute("P_12Z_Zal_15")]
        public TWybor1 P12ZZal15 {
            get {
                return this.p12ZZal15Field;
            }
            set {
                this.p12ZZal15Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P12ZZal15Specified {
            get {
                return this.p12ZZal15FieldSpecified;
            }
            set {
                this.p12ZZal15FieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Oznaczenie dotyczące dostawy towarów i świadczenia usług
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Oznaczenie dotyczące dostawy towarów i świadczenia usług")]
        [System.Xml.Serialization.XmlElementAttribute("GTUZ")]
        public Tgtu Gtuz {
            get {
                return this.gTUZField;
            }
            set {
                this.gTUZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GtuzSpecified {
            get {
                return this.gTUZFieldSpecified;
            }
            set {
                this.gTUZFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Oznaczenia dotyczące procedur
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Oznaczenia dotyczące procedur")]
        [System.Xml.Serialization.XmlElementAttribute("ProceduraZ")]
        public TOznaczenieProceduryZ ProceduraZ {
            get {
                return this.proceduraZField;
            }
            set {
                this.proceduraZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProceduraZSpecified {
            get {
                return this.proceduraZFieldSpecified;
            }
            set {
                this.proceduraZFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Kwota podatku akcyzowego zawarta w cenie towaru
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Kwota podatku akcyzowego zawarta w cenie towaru")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("-?([1-9]\\d{0,15}|0)(\\.\\d{1,2})?")]
        [System.Xml.Serialization.XmlElementAttribute("KwotaAkcyzyZ")]
        public decimal KwotaAkcyzyZ {
            get {
                return this.kwotaAkcyzyZField;
            }
            set {
                this.kwotaAkcyzyZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KwotaAkcyzyZSpecified {
            get {
                return this.kwotaAkcyzyZFieldSpecified;
            }
            set {
                this.kwotaAkcyzyZFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Znacznik stanu przed korektą w przypadku faktury korygującej fakturę dokumentującą otrzymanie zapłaty lub jej części przed dokonaniem czynności oraz fakturę wystawioną w związku z art. 106f ust. 4 ustawy (faktura korygująca fakturę zaliczkową), w przypadku gdy korekta dotyczy danych wykazanych w pozycjach zamówienia i jest dokonywana w sposób polegający na wykazaniu danych przed korektą i po korekcie jako osobnych wierszy z odrębną numeracją oraz w przypadku potwierdzania braku zmiany wartości danej pozycji
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Znacznik stanu przed korektą w przypadku faktury korygującej fakturę dokumentującą" +
            " otrzymanie zapłaty lub jej części przed dokonaniem czynności oraz fakturę wys" +
            "tawioną w związku z art. 106f ust. 4 ustawy (faktura korygująca fakturę zaliczk" +
            "ową), w przypadku gdy korekta dotyczy danych wykazanych w pozycjach zamówienia" +
            " i jest dokonywana w sposób polegający na wykazaniu danych przed korektą i po " +
            "korekcie jako osobnych wierszy z odrębną numeracją oraz w przypadku potwierdzan" +
            "ia braku zmiany wartości danej pozycji")]
        [System.Xml.Serialization.XmlElementAttribute("StanPrzedZ")]
        public TWybor1 StanPrzedZ {
            get {
                return this.stanPrzedZField;
            }
            set {
                this.stanPrzedZField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StanPrzedZSpecified {
            get {
                return this.stanPrzedZFieldSpecified;
            }
            set {
                this.stanPrzedZFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaStopka", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    public class FakturaStopka {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<FakturaStopkaInformacje> informacjeField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<FakturaStopkaRejestry> rejestryField;
        
        /// <summary>
        /// Pozostałe dane
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Pozostałe dane")]
        [System.Xml.Serialization.XmlElementAttribute("Informacje")]
        public System.Collections.ObjectModel.Collection<FakturaStopkaInformacje> Informacje {
            get {
                return this.informacjeField;
            }
            private set {
                this.informacjeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InformacjeSpecified {
            get {
                return this.Informacje.Count != 0;
            }
        }
        
        public FakturaStopka() {
            this.informacjeField = new System.Collections.ObjectModel.Collection<FakturaStopkaInformacje>();
            this.rejestryField = new System.Collections.ObjectModel.Collection<FakturaStopkaRejestry>();
        }
        
        /// <summary>
        /// Numery podmiotu lub grupy podmiotów w innych rejestrach i bazach danych
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Numery podmiotu lub grupy podmiotów w innych rejestrach i bazach danych")]
        [System.Xml.Serialization.XmlElementAttribute("Rejestry")]
        public System.Collections.ObjectModel.Collection<FakturaStopkaRejestry> Rejestry {
            get {
                return this.rejestryField;
            }
            private set {
                this.rejestryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RejestrySpecified {
            get {
                return this.Rejestry.Count != 0;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaStopkaInformacje", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    public class FakturaStopkaInformacje {
        private string stopkaFakturyField;
        
        /// <summary>
        /// Stopka faktury
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Stopka faktury")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(3500)]
        [System.Xml.Serialization.XmlElementAttribute("StopkaFaktury")]
        public string StopkaFaktury {
            get {
                return this.stopkaFakturyField;
            }
            set {
                this.stopkaFakturyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaStopkaRejestry", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    public class FakturaStopkaRejestry {
        private string pelnaNazwaField;
        private string krsField;
        private string regonField;
        private string bdoField;
        
        /// <summary>
        /// Pełna nazwa
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Pełna nazwa")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        [System.Xml.Serialization.XmlElementAttribute("PelnaNazwa")]
        public string PelnaNazwa {
            get {
                return this.pelnaNazwaField;
            }
            set {
                this.pelnaNazwaField = value;
            }
        }
        
        /// <summary>
        /// KRS
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("KRS")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("\\d{10}")]
        [System.Xml.Serialization.XmlElementAttribute("KRS")]
        public string Krs {
            get {
                return this.krsField;
            }
            set {
                this.krsField = value;
            }
        }
        
        /// <summary>
        /// REGON
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("REGON")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("(\\d{9})|(\\d{14})")]
        [System.Xml.Serialization.XmlElementAttribute("REGON")]
        public string Regon {
            get {
                return this.regonField;
            }
            set {
                this.regonField = value;
            }
        }
        
        /// <summary>
        /// BDO
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("BDO")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(9)]
        [System.Xml.Serialization.XmlElementAttribute("BDO")]
        public string Bdo {
            get {
                return this.bdoField;
            }
            set {
                this.bdoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaZalacznik", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    public class FakturaZalacznik {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<FakturaZalacznikBlokDanych> blokDanychField;
        
        /// <summary>
        /// Szczegółowe dane załącznika
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Szczegółowe dane załącznika")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlElementAttribute("BlokDanych")]
        public System.Collections.ObjectModel.Collection<FakturaZalacznikBlokDanych> BlokDanych {
            get {
                return this.blokDanychField;
            }
            private set {
                this.blokDanychField = value;
            }
        }
        
        public FakturaZalacznik() {
            this.blokDanychField = new System.Collections.ObjectModel.Collection<FakturaZalacznikBlokDanych>();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaZalacznikBlokDanych", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    public class FakturaZalacznikBlokDanych {
        private string zNaglowekField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<FakturaZalacznikBlokDanychMetaDane> metaDaneField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<string> akapitField;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<FakturaZalacznikBlokDanychTabela> tabelaField;
        
        /// <summary>
        /// Nagłówek bloku danych
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Nagłówek bloku danych")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(512)]
        [System.Xml.Serialization.XmlElementAttribute("ZNaglowek")]
        public string ZNaglowek {
            get {
                return this.zNaglowekField;
            }
            set {
                this.zNaglowekField = value;
            }
        }
        
        /// <summary>
        /// Dane opisowe
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Dane opisowe")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        [System.Xml.Serialization.XmlElementAttribute("MetaDane")]
        public System.Collections.ObjectModel.Collection<FakturaZalacznikBlokDanychMetaDane> MetaDane {
            get {
                return this.metaDaneField;
            }
            private set {
                this.metaDaneField = value;
            }
        }
        
        public FakturaZalacznikBlokDanych() {
            this.metaDaneField = new System.Collections.ObjectModel.Collection<FakturaZalacznikBlokDanychMetaDane>();
            this.akapitField = new System.Collections.ObjectModel.Collection<string>();
            this.tabelaField = new System.Collections.ObjectModel.Collection<FakturaZalacznikBlokDanychTabela>();
        }
        
        /// <summary>
        /// Część tekstowa bloku danych
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Część tekstowa bloku danych")]
        [System.Xml.Serialization.XmlArrayAttribute("Tekst")]
        [System.Xml.Serialization.XmlArrayItemAttribute("Akapit", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
        public System.Collections.ObjectModel.Collection<string> Tekst {
            get {
                return this.akapitField;
            }
            private set {
                this.akapitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TekstSpecified {
            get {
                return this.Tekst.Count != 0;
            }
        }
        
        /// <summary>
        /// Tabele
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Tabele")]
        [System.Xml.Serialization.XmlElementAttribute("Tabela")]
        public System.Collections.ObjectModel.Collection<FakturaZalacznikBlokDanychTabela> Tabela {
            get {
                return this.tabelaField;
            }
            private set {
                this.tabelaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TabelaSpecified {
            get {
                return this.Tabela.Count != 0;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaZalacznikBlokDanychMetaDane", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    public class FakturaZalacznikBlokDanychMetaDane {
        private string zKluczField;
        private string zWartoscField;
        
        /// <summary>
        /// Klucz
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Klucz")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=false)]
        [System.Xml.Serialization.XmlElementAttribute("ZKlucz")]
        public string ZKlucz {
            get {
                return this.zKluczField;
            }
            set {
                this.zKluczField = value;
            }
        }
        
        /// <summary>
        /// Wartość
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Wartość")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=false)]
        [System.Xml.Serialization.XmlElementAttribute("ZWartosc")]
        public string ZWartosc {
            get {
                return this.zWartoscField;
            }
            set {
                this.zWartoscField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaZalacznikBlokDanychTekst", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    public class FakturaZalacznikBlokDanychTekst {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<string> akapitField;
        
        /// <summary>
        /// Opis
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Opis")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=false)]
        [System.Xml.Serialization.XmlElementAttribute("Akapit")]
        public System.Collections.ObjectModel.Collection<string> Akapit {
            get {
                return this.akapitField;
            }
            private set {
                this.akapitField = value;
            }
        }
        
        public FakturaZalacznikBlokDanychTekst() {
            this.akapitField = new System.Collections.ObjectModel.Collection<string>();
        }
    }
}
