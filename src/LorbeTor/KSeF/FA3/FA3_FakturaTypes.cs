namespace LorbeTor.KSeF.FA3
{
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Diagnostics;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaAdnotacjePMarzy", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    public class FakturaFaAdnotacjePMarzy {
        
        private TWybor1 _P_PMarzyField;
        
        private bool _P_PMarzyFieldSpecified;
        
        private TWybor1 _P_PMarzy_2Field;
        
        private bool _P_PMarzy_2FieldSpecified;
        
        private TWybor1 _P_PMarzy_3_1Field;
        
        private bool _P_PMarzy_3_1FieldSpecified;
        
        private TWybor1 _P_PMarzy_3_2Field;
        
        private bool _P_PMarzy_3_2FieldSpecified;
        
        private TWybor1 _P_PMarzy_3_3Field;
        
        private bool _P_PMarzy_3_3FieldSpecified;
        
        private TWybor1 _P_PMarzyNField;
        
        private bool _P_PMarzyNFieldSpecified;
        
        /// <summary>
        ///Znacznik wystąpienia procedur marży, o których mowa w art. 119 lub art. 120 ustawy
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("P_PMarzy")]
        [System.ComponentModel.DescriptionAttribute("Znacznik wystąpienia procedur marży, o których mowa w art. 119 lub art. 120 ustawy")]
        public TWybor1 PPMarzy {
            get {
                return this._P_PMarzyField;
            }
            set {
                this._P_PMarzyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PPMarzySpecified {
            get {
                return this._P_PMarzyFieldSpecified;
            }
            set {
                this._P_PMarzyFieldSpecified = value;
            }
        }
        
        /// <summary>
        ///Znacznik świadczenia usług turystyki, dla których podstawę opodatkowania stanowi marża, zgodnie z art. 119 ust. 1 ustawy, a faktura dokumentująca świadczenie zawiera wyrazy &quot;procedura marży dla biur podróży&quot;
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("P_PMarzy_2")]
        [System.ComponentModel.DescriptionAttribute("Znacznik świadczenia usług turystyki, dla których podstawę opodatkowania stanowi marża" +
            ", zgodnie z art. 119 ust. 1 ustawy, a faktura dokumentująca świadczenie zawiera wy" +
            "razy \"procedura marży dla biur podróży\"")]
        public TWybor1 PPMarzy2 {
            get {
                return this._P_PMarzy_2Field;
            }
            set {
                this._P_PMarzy_2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PPMarzy2Specified {
            get {
                return this._P_PMarzy_2FieldSpecified;
            }
            set {
                this._P_PMarzy_2FieldSpecified = value;
            }
        }
        
        /// <summary>
        ///Znacznik dostawy towarów używanych, dla których podstawę opodatkowania stanowi marża, zgodnie z art. 120 ustawy, a faktura dokumentująca dostawę zawiera wyrazy &quot;procedura marży - towary używane&quot;
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("P_PMarzy_3_1")]
        [System.ComponentModel.DescriptionAttribute("Znacznik dostawy towarów używanych, dla których podstawę opodatkowania stanowi marża," +
            " zgodnie z art. 120 ustawy, a faktura dokumentująca dostawę zawiera wyrazy \"proce" +
            "dura marży - towary używane\"")]
        public TWybor1 PPMarzy31 {
            get {
                return this._P_PMarzy_3_1Field;
            }
            set {
                this._P_PMarzy_3_1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PPMarzy31Specified {
            get {
                return this._P_PMarzy_3_1FieldSpecified;
            }
            set {
                this._P_PMarzy_3_1FieldSpecified = value;
            }
        }
        
        /// <summary>
        ///Znacznik dostawy dzieł sztuki, dla których podstawę opodatkowania stanowi marża, zgodnie z art. 120 ustawy, a faktura dokumentująca dostawę zawiera wyrazy &quot;procedura marży - dzieła sztuki&quot;
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("P_PMarzy_3_2")]
        [System.ComponentModel.DescriptionAttribute("Znacznik dostawy dzieł sztuki, dla których podstawę opodatkowania stanowi marża, zgod" +
            "nie z art. 120 ustawy, a faktura dokumentująca dostawę zawiera wyrazy \"procedura" +
            " marży - dzieła sztuki\"")]
        public TWybor1 PPMarzy32 {
            get {
                return this._P_PMarzy_3_2Field;
            }
            set {
                this._P_PMarzy_3_2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PPMarzy32Specified {
            get {
                return this._P_PMarzy_3_2FieldSpecified;
            }
            set {
                this._P_PMarzy_3_2FieldSpecified = value;
            }
        }
        
        /// <summary>
        ///Znacznik dostawy przedmiotów kolekcjonerskich i antyków, dla których podstawę opodatkowania stanowi marża, zgodnie z art. 120 ustawy, a faktura dokumentująca dostawę zawiera wyrazy &quot;procedura marży - przedmioty kolekcjonerskie i antyki&quot;
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("P_PMarzy_3_3")]
        [System.ComponentModel.DescriptionAttribute("Znacznik dostawy przedmiotów kolekcjonerskich i antyków, dla których podstawę opodat" +
            "kowania stanowi marża, zgodnie z art. 120 ustawy, a faktura dokumentująca dostawę" +
            " zawiera wyrazy \"procedura marży - przedmioty kolekcjonerskie i antyki\"")]
        public TWybor1 PPMarzy33 {
            get {
                return this._P_PMarzy_3_3Field;
            }
            set {
                this._P_PMarzy_3_3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PPMarzy33Specified {
            get {
                return this._P_PMarzy_3_3FieldSpecified;
            }
            set {
                this._P_PMarzy_3_3FieldSpecified = value;
            }
        }
        
        /// <summary>
        ///Znacznik braku wystąpienia procedur marży, o których mowa w art. 119 lub art. 120 ustawy
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("P_PMarzyN")]
        [System.ComponentModel.DescriptionAttribute("Znacznik braku wystąpienia procedur marży, o których mowa w art. 119 lub art. 120 ustawy")]
        public TWybor1 PPMarzyN {
            get {
                return this._P_PMarzyNField;
            }
            set {
                this._P_PMarzyNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PPMarzyNSpecified {
            get {
                return this._P_PMarzyNFieldSpecified;
            }
            set {
                this._P_PMarzyNFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaDaneFaKorygowanej", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    public class FakturaFaDaneFaKorygowanej {
        
        private System.DateTime _DataWystFaKorygowanejField;
        
        private string _NrFaKorygowanejField;
        
        private TWybor1 _NrKSeFField;
        
        private bool _NrKSeFFieldSpecified;
        
        private string _NrKSeFFaKorygowanejField;
        
        private TWybor1 _NrKSeFNField;
        
        private bool _NrKSeFNFieldSpecified;
        
        /// <summary>
        ///Data wystawienia faktury korygowanej
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("DataWystFaKorygowanej", DataType="date")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("((\\d{4})-(\\d{2})-(\\d{2}))")]
        [System.ComponentModel.DescriptionAttribute("Data wystawienia faktury korygowanej")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(System.DateTime), "2006-01-01", "2050-01-01")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        public System.DateTime DataWystFaKorygowanej {
            get {
                return this._DataWystFaKorygowanejField;
            }
            set {
                this._DataWystFaKorygowanejField = value;
            }
        }
        
        /// <summary>
        ///Numer faktury korygowanej
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("NrFaKorygowanej")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DescriptionAttribute("Numer faktury korygowanej")]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=false)]
        public string NrFaKorygowanej {
            get {
                return this._NrFaKorygowanejField;
            }
            set {
                this._NrFaKorygowanejField = value;
            }
        }
        
        /// <summary>
        ///Znacznik numeru KSeF faktury korygowanej
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("NrKSeF")]
        [System.ComponentModel.DescriptionAttribute("Znacznik numeru KSeF faktury korygowanej")]
        public TWybor1 NrKSeF {
            get {
                return this._NrKSeFField;
            }
            set {
                this._NrKSeFField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NrKSeFSpecified {
            get {
                return this._NrKSeFFieldSpecified;
            }
            set {
                this._NrKSeFFieldSpecified = value;
            }
        }
        
        /// <summary>
        ///Numer identyfikujący fakturę korygowaną w KSeF
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("NrKSeFFaKorygowanej")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("([1-9]((\\d[1-9])|([1-9]\\d))\\d{7}|M\\d{9}|[A-Z]{3}\\d{7})-(20[2-9][0-9]|2[1-9][0-9]{2" +
            "}|[3-9][0-9]{3})(0[1-9]|1[0-2])(0[1-9]|[1-2][0-9]|3[0-1])-([0-9A-F]{6})-?([0-9A-F" +
            "]{6})-([0-9A-F]{2})")]
        [System.ComponentModel.DescriptionAttribute("Numer identyfikujący fakturę korygowaną w KSeF")]
        public string NrKSeFFaKorygowanej {
            get {
                return this._NrKSeFFaKorygowanejField;
            }
            set {
                this._NrKSeFFaKorygowanejField = value;
            }
        }
        
        /// <summary>
        ///Znacznik faktury korygowanej wystawionej poza KSeF
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("NrKSeFN")]
        [System.ComponentModel.DescriptionAttribute("Znacznik faktury korygowanej wystawionej poza KSeF")]
        public TWybor1 NrKSeFn {
            get {
                return this._NrKSeFNField;
            }
            set {
                this._NrKSeFNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NrKSeFnSpecified {
            get {
                return this._NrKSeFNFieldSpecified;
            }
            set {
                this._NrKSeFNFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaPodmiot1K", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    public class FakturaFaPodmiot1K {
        
        private TKodyKrajowUe _PrefiksPodatnikaField;
        
        private bool _PrefiksPodatnikaFieldSpecified;
        
        private TPodmiot1 _DaneIdentyfikacyjneField;
        
        private TAdres _AdresField;
        
        /// <summary>
        ///Kod (prefiks) podatnika VAT UE dla przypadków określonych w art. 97 ust. 10 pkt 2 i 3 ustawy oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 3 ustawy
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("PrefiksPodatnika")]
        [System.ComponentModel.DescriptionAttribute("Kod (prefiks) podatnika VAT UE dla przypadków określonych w art. 97 ust. 10 pkt 2 i 3" +
            " ustawy oraz w przypadku, o którym mowa w art. 136 ust. 1 pkt 3 ustawy")]
        public TKodyKrajowUe PrefiksPodatnika {
            get {
                return this._PrefiksPodatnikaField;
            }
            set {
                this._PrefiksPodatnikaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrefiksPodatnikaSpecified {
            get {
                return this._PrefiksPodatnikaFieldSpecified;
            }
            set {
                this._PrefiksPodatnikaFieldSpecified = value;
            }
        }
        
        /// <summary>
        ///Dane identyfikujące podatnika
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("DaneIdentyfikacyjne")]
        [System.ComponentModel.DescriptionAttribute("Dane identyfikujące podatnika")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        public TPodmiot1 DaneIdentyfikacyjne {
            get {
                return this._DaneIdentyfikacyjneField;
            }
            set {
                this._DaneIdentyfikacyjneField = value;
            }
        }
        
        /// <summary>
        ///Adres podatnika
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("Adres")]
        [System.ComponentModel.DescriptionAttribute("Adres podatnika")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        public TAdres Adres {
            get {
                return this._AdresField;
            }
            set {
                this._AdresField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaPodmiot2K", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    public class FakturaFaPodmiot2K {
        
        private TPodmiot2 _DaneIdentyfikacyjneField;
        
        private TAdres _AdresField;
        
        private string _IDNabywcyField;
        
        /// <summary>
        ///Dane identyfikujące nabywcę
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("DaneIdentyfikacyjne")]
        [System.ComponentModel.DescriptionAttribute("Dane identyfikujące nabywcę")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        public TPodmiot2 DaneIdentyfikacyjne {
            get {
                return this._DaneIdentyfikacyjneField;
            }
            set {
                this._DaneIdentyfikacyjneField = value;
            }
        }
        
        /// <summary>
        ///Adres nabywcy. Pola opcjonalne dla przypadków określonych w art. 106e ust. 5 pkt 3 ustawy
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("Adres")]
        [System.ComponentModel.DescriptionAttribute("Adres nabywcy. Pola opcjonalne dla przypadków określonych w art. 106e ust. 5 pkt 3 " +
            "ustawy")]
        public TAdres Adres {
            get {
                return this._AdresField;
            }
            set {
                this._AdresField = value;
            }
        }
        
        /// <summary>
        ///Unikalny klucz powiązania danych nabywcy na fakturach korygujących, w przypadku gdy dane nabywcy na fakturze korygującej zmieniły się w stosunku do danych na fakturze korygowanej
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("IDNabywcy")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DescriptionAttribute("Unikalny klucz powiązania danych nabywcy na fakturach korygujących, w przypadku gdy " +
            "dane nabywcy na fakturze korygującej zmieniły się w stosunku do danych na faktur" +
            "ze korygowanej")]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(32)]
        public string IdNabywcy {
            get {
                return this._IDNabywcyField;
            }
            set {
                this._IDNabywcyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaZaliczkaCzesciowa", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    public class FakturaFaZaliczkaCzesciowa {
        
        private System.DateTime _P_6ZField;
        
        private decimal _P_15ZField;
        
        private decimal _KursWalutyZWField;
        
        private bool _KursWalutyZWFieldSpecified;
        
        /// <summary>
        ///Data otrzymania płatności, o której mowa w art. 106b ust. 1 pkt 4 ustawy
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("P_6Z", DataType="date")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("((\\d{4})-(\\d{2})-(\\d{2}))")]
        [System.ComponentModel.DescriptionAttribute("Data otrzymania płatności, o której mowa w art. 106b ust. 1 pkt 4 ustawy")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(System.DateTime), "2006-01-01", "2050-01-01")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        public System.DateTime P6Z {
            get {
                return this._P_6ZField;
            }
            set {
                this._P_6ZField = value;
            }
        }
        
        /// <summary>
        ///Kwota płatności, o której mowa w art. 106b ust. 1 pkt 4 ustawy, składająca się na kwotę w polu P_15. W przypadku faktur korygujących - korekta kwoty wynikającej z faktury korygowanej
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("P_15Z")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("-?([1-9]\\d{0,15}|0)(\\.\\d{1,2})?")]
        [System.ComponentModel.DescriptionAttribute("Kwota płatności, o której mowa w art. 106b ust. 1 pkt 4 ustawy, składająca się na " +
            "kwotę w polu P_15. W przypadku faktur korygujących - korekta kwoty wynikającej z" +
            " faktury korygowanej")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        public decimal P15Z {
            get {
                return this._P_15ZField;
            }
            set {
                this._P_15ZField = value;
            }
        }
        
        /// <summary>
        ///Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w dziale VI ustawy
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("KursWalutyZW")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("-?([1-9]\\d{0,15}|0)(\\.\\d{1,6})?")]
        [System.ComponentModel.DescriptionAttribute("Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w d" +
            "ziale VI ustawy")]
        public decimal KursWalutyZw {
            get {
                return this._KursWalutyZWField;
            }
            set {
                this._KursWalutyZWField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KursWalutyZwSpecified {
            get {
                return this._KursWalutyZWFieldSpecified;
            }
            set {
                this._KursWalutyZWFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaFakturaZaliczkowa", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    public class FakturaFaFakturaZaliczkowa {
        
        private TWybor1 _NrKSeFZNField;
        
        private bool _NrKSeFZNFieldSpecified;
        
        private string _NrFaZaliczkowejField;
        
        private string _NrKSeFFaZaliczkowejField;
        
        /// <summary>
        ///Znacznik faktury zaliczkowej wystawionej poza KSeF
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("NrKSeFZN")]
        [System.ComponentModel.DescriptionAttribute("Znacznik faktury zaliczkowej wystawionej poza KSeF")]
        public TWybor1 NrKSeFzn {
            get {
                return this._NrKSeFZNField;
            }
            set {
                this._NrKSeFZNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NrKSeFznSpecified {
            get {
                return this._NrKSeFZNFieldSpecified;
            }
            set {
                this._NrKSeFZNFieldSpecified = value;
            }
        }
        
        /// <summary>
        ///Numer faktury zaliczkowej wystawionej poza KSeF. Pole obowiązkowe dla faktury wystawianej po wydaniu towaru lub wykonaniu usługi, o której mowa w art. 106f ust. 3 ustawy i ostatniej z faktur, o której mowa w art. 106f ust. 4 ustawy
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("NrFaZaliczkowej")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DescriptionAttribute("Numer faktury zaliczkowej wystawionej poza KSeF. Pole obowiązkowe dla faktury wystaw" +
            "ianej po wydaniu towaru lub wykonaniu usługi, o której mowa w art. 106f ust. 3 us" +
            "tawy i ostatniej z faktur, o której mowa w art. 106f ust. 4 ustawy")]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        public string NrFaZaliczkowej {
            get {
                return this._NrFaZaliczkowejField;
            }
            set {
                this._NrFaZaliczkowejField = value;
            }
        }
        
        /// <summary>
        ///Numer identyfikujący fakturę zaliczkową w KSeF. Pole obowiązkowe w przypadku, gdy faktura zaliczkowa była wystawiona za pomocą KSeF
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("NrKSeFFaZaliczkowej")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("([1-9]((\\d[1-9])|([1-9]\\d))\\d{7}|M\\d{9}|[A-Z]{3}\\d{7})-(20[2-9][0-9]|2[1-9][0-9]{2" +
            "}|[3-9][0-9]{3})(0[1-9]|1[0-2])(0[1-9]|[1-2][0-9]|3[0-1])-([0-9A-F]{6})-?([0-9A-F" +
            "]{6})-([0-9A-F]{2})")]
        [System.ComponentModel.DescriptionAttribute("Numer identyfikujący fakturę zaliczkową w KSeF. Pole obowiązkowe w przypadku, gdy f" +
            "aktura zaliczkowa była wystawiona za pomocą KSeF")]
        public string NrKSeFFaZaliczkowej {
            get {
                return this._NrKSeFFaZaliczkowejField;
            }
            set {
                this._NrKSeFFaZaliczkowejField = value;
            }
        }
    }
}
