namespace LorbeTor.KSeF.FA3
{
    using System.Xml.Serialization;





    /// <summary>
    /// wiersz faktury
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaFaWiersz", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFaFaWiersz
    {

        private ulong nrWierszaFaField;

        private string uuIdField;

        private System.DateTime p6AField;

        private bool p6ASpecified;

        private string p7Field;

        private string indeksField;

        private bool indeksSpecified;

        private string gtinField;

        private bool gtinSpecified;

        private string pkWiUField;

        private bool pkWiUSpecified;

        private string cnField;

        private bool cnSpecified;

        private string pkobField;

        private bool pkobSpecified;

        private string p8AField;

        private decimal p8BField;

        private bool p8BSpecified;

        private decimal p9AField;

        private bool p9ASpecified;

        private decimal p9BField;

        private bool p9BSpecified;

        private decimal p10Field;

        private bool p10Specified;

        private decimal p11Field;

        private bool p11Specified;

        private decimal p11AField;

        private bool p11ASpecified;

        private decimal p11VatField;

        private bool p11VatSpecified;

        private TStawkaPodatku p12Field;

        private bool p12Specified;

        private decimal p12XiiField;

        private bool p12XiiSpecified;

        private TWybor1 p12Zal15Field;

        private bool p12Zal15Specified;

        private decimal kwotaAkcyzyField;

        private bool kwotaAkcyzySpecified;

        private Tgtu gtuField;

        private bool gtuSpecified;

        private TOznaczenieProcedury proceduraField;

        private bool proceduraSpecified;

        private decimal kursWalutyField;

        private bool kursWalutySpecified;

        private TWybor1 stanPrzedField;

        private bool stanPrzedSpecified;

        /// <summary>
        /// Kolejny numer wiersza faktury
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("NrWierszaFa")]
        [System.ComponentModel.Description("Kolejny numer wiersza faktury")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        public ulong NrWierszaFa
        {
            get
            {
                return this.nrWierszaFaField;
            }
            set
            {
                this.nrWierszaFaField = value;
            }
        }

        /// <summary>
        /// Uniwersalny unikalny numer wiersza faktury
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("UU_ID")]
        [System.ComponentModel.Description("Uniwersalny unikalny numer wiersza faktury")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(50)]
        public string UuId
        {
            get
            {
                return this.uuIdField;
            }
            set
            {
                this.uuIdField = value;
            }
        }

        /// <summary>
        /// Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury. Pole wypełnia się w przypadku gdy dla poszczególnych pozycji faktury występują różne daty
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("P_6A", DataType="date")]
        [System.ComponentModel.Description("Data dokonania lub zakończenia dostawy towarów lub wykonania usługi lub data otrzymania zapłaty, o której mowa w art. 106b ust. 1 pkt 4 ustawy, o ile taka data jest określona i różni się od daty wystawienia faktury. Pole wypełnia się w przypadku gdy dla poszczególnych pozycji faktury występują różne daty")]
        [System.ComponentModel.DataAnnotations.RegularExpression("((\\d{4})-(\\d{2})-(\\d{2}))")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(System.DateTime), "2006-01-01", "2050-01-01")]
        public System.DateTime P6A
        {
            get
            {
                return this.p6AField;
            }
            set
            {
                this.p6AField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P6ASpecified
        {
            get
            {
                return this.p6ASpecified;
            }
            set
            {
                this.p6ASpecified = value;
            }
        }

        /// <summary>
        /// Nazwa (rodzaj) towaru lub usługi. Pole opcjonalne wyłącznie dla przypadku określonego w art 106j ust. 3 pkt 2 ustawy (faktura korygująca)
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("P_7")]
        [System.ComponentModel.Description("Nazwa (rodzaj) towaru lub usługi. Pole opcjonalne wyłącznie dla przypadku określonego w art 106j ust. 3 pkt 2 ustawy (faktura korygująca)")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(512)]
        public string P7
        {
            get
            {
                return this.p7Field;
            }
            set
            {
                this.p7Field = value;
            }
        }

        /// <summary>
        /// Pole przeznaczone do wpisania wewnętrznego kodu towaru lub usługi nadanego przez podatnika albo dodatkowego opisu
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Indeks")]
        [System.ComponentModel.Description("Pole przeznaczone do wpisania wewnętrznego kodu towaru lub usługi nadanego przez podatnika albo dodatkowego opisu")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(50)]
        public string Indeks
        {
            get
            {
                return this.indeksField;
            }
            set
            {
                this.indeksField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IndeksSpecified
        {
            get
            {
                return this.indeksSpecified;
            }
            set
            {
                this.indeksSpecified = value;
            }
        }

        /// <summary>
        /// Globalny numer jednostki handlowej
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("GTIN")]
        [System.ComponentModel.Description("Globalny numer jednostki handlowej")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(20)]
        public string Gtin
        {
            get
            {
                return this.gtinField;
            }
            set
            {
                this.gtinField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GtinSpecified
        {
            get
            {
                return this.gtinSpecified;
            }
            set
            {
                this.gtinSpecified = value;
            }
        }

        /// <summary>
        /// Symbol Polskiej Klasyfikacji Wyrobów i Usług
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PKWiU")]
        [System.ComponentModel.Description("Symbol Polskiej Klasyfikacji Wyrobów i Usług")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(50)]
        public string PkWiU
        {
            get
            {
                return this.pkWiUField;
            }
            set
            {
                this.pkWiUField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PkWiUSpecified
        {
            get
            {
                return this.pkWiUSpecified;
            }
            set
            {
                this.pkWiUSpecified = value;
            }
        }

        /// <summary>
        /// Symbol Nomenklatury Scalonej
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CN")]
        [System.ComponentModel.Description("Symbol Nomenklatury Scalonej")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(50)]
        public string Cn
        {
            get
            {
                return this.cnField;
            }
            set
            {
                this.cnField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CnSpecified
        {
            get
            {
                return this.cnSpecified;
            }
            set
            {
                this.cnSpecified = value;
            }
        }

        /// <summary>
        /// Symbol Polskiej Klasyfikacji Obiektów Budowlanych
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PKOB")]
        [System.ComponentModel.Description("Symbol Polskiej Klasyfikacji Obiektów Budowlanych")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(50)]
        public string Pkob
        {
            get
            {
                return this.pkobField;
            }
            set
            {
                this.pkobField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PkobSpecified
        {
            get
            {
                return this.pkobSpecified;
            }
            set
            {
                this.pkobSpecified = value;
            }
        }

        /// <summary>
        /// Miara dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("P_8A")]
        [System.ComponentModel.Description("Miara dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        public string P8A
        {
            get
            {
                return this.p8AField;
            }
            set
            {
                this.p8AField = value;
            }
        }

        /// <summary>
        /// Ilość (liczba) dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("P_8B")]
        [System.ComponentModel.Description("Ilość (liczba) dostarczonych towarów lub zakres wykonanych usług. Pole opcjonalne dla przypadku określonego w art. 106e ust. 5 pkt 3 ustawy")]
        [System.ComponentModel.DataAnnotations.RegularExpression("-?([1-9]\\d{0,15}|0)(\\.\\d{1,6})?")]
        public decimal P8B
        {
            get
            {
                return this.p8BField;
            }
            set
            {
                this.p8BField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P8BSpecified
        {
            get
            {
                return this.p8BSpecified;
            }
            set
            {
                this.p8BSpecified = value;
            }
        }

        /// <summary>
        /// Cena jednostkowa towaru lub usługi bez kwoty podatku (cena jednostkowa netto). Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("P_9A")]
        [System.ComponentModel.Description("Cena jednostkowa towaru lub usługi bez kwoty podatku (cena jednostkowa netto). Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy")]
        [System.ComponentModel.DataAnnotations.RegularExpression("-?([1-9]\\d{0,13}|0)(\\.\\d{1,8})?")]
        public decimal P9A
        {
            get
            {
                return this.p9AField;
            }
            set
            {
                this.p9AField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P9ASpecified
        {
            get
            {
                return this.p9ASpecified;
            }
            set
            {
                this.p9ASpecified = value;
            }
        }

        /// <summary>
        /// Cena wraz z kwotą podatku (cena jednostkowa brutto), w przypadku zastosowania art. 106e ust. 7 i 8 ustawy
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("P_9B")]
        [System.ComponentModel.Description("Cena wraz z kwotą podatku (cena jednostkowa brutto), w przypadku zastosowania art. 106e ust. 7 i 8 ustawy")]
        [System.ComponentModel.DataAnnotations.RegularExpression("-?([1-9]\\d{0,13}|0)(\\.\\d{1,8})?")]
        public decimal P9B
        {
            get
            {
                return this.p9BField;
            }
            set
            {
                this.p9BField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P9BSpecified
        {
            get
            {
                return this.p9BSpecified;
            }
            set
            {
                this.p9BSpecified = value;
            }
        }

        /// <summary>
        /// Kwoty wszelkich opustów lub obniżek cen, w tym w formie rabatu z tytułu wcześniejszej zapłaty, o ile nie zostały one uwzględnione w cenie jednostkowej netto, a w przypadku stosowania art. 106e ust. 7 ustawy w cenie jednostkowej brutto. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 1 ustawy
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("P_10")]
        [System.ComponentModel.Description("Kwoty wszelkich opustów lub obniżek cen, w tym w formie rabatu z tytułu wcześniejszej zapłaty, o ile nie zostały one uwzględnione w cenie jednostkowej netto, a w przypadku stosowania art. 106e ust. 7 ustawy w cenie jednostkowej brutto. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 1 ustawy")]
        [System.ComponentModel.DataAnnotations.RegularExpression("-?([1-9]\\d{0,13}|0)(\\.\\d{1,8})?")]
        public decimal P10
        {
            get
            {
                return this.p10Field;
            }
            set
            {
                this.p10Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P10Specified
        {
            get
            {
                return this.p10Specified;
            }
            set
            {
                this.p10Specified = value;
            }
        }

        /// <summary>
        /// Wartość dostarczonych towarów lub wykonanych usług, objętych transakcją, bez kwoty podatku (wartość sprzedaży netto). Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("P_11")]
        [System.ComponentModel.Description("Wartość dostarczonych towarów lub wykonanych usług, objętych transakcją, bez kwoty podatku (wartość sprzedaży netto). Pole opcjonalne dla przypadków określonych w art. 106e ust. 2 i 3 oraz ust. 5 pkt 3 ustawy")]
        [System.ComponentModel.DataAnnotations.RegularExpression("-?([1-9]\\d{0,15}|0)(\\.\\d{1,2})?")]
        public decimal P11
        {
            get
            {
                return this.p11Field;
            }
            set
            {
                this.p11Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P11Specified
        {
            get
            {
                return this.p11Specified;
            }
            set
            {
                this.p11Specified = value;
            }
        }

        /// <summary>
        /// Wartość sprzedaży brutto, w przypadku zastosowania art. 106e ust. 7 i 8 ustawy
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("P_11A")]
        [System.ComponentModel.Description("Wartość sprzedaży brutto, w przypadku zastosowania art. 106e ust. 7 i 8 ustawy")]
        [System.ComponentModel.DataAnnotations.RegularExpression("-?([1-9]\\d{0,15}|0)(\\.\\d{1,2})?")]
        public decimal P11A
        {
            get
            {
                return this.p11AField;
            }
            set
            {
                this.p11AField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P11ASpecified
        {
            get
            {
                return this.p11ASpecified;
            }
            set
            {
                this.p11ASpecified = value;
            }
        }

        /// <summary>
        /// Kwota podatku w przypadku, o którym mowa w art. 106e ust. 10 ustawy
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("P_11Vat")]
        [System.ComponentModel.Description("Kwota podatku w przypadku, o którym mowa w art. 106e ust. 10 ustawy")]
        [System.ComponentModel.DataAnnotations.RegularExpression("-?([1-9]\\d{0,15}|0)(\\.\\d{1,2})?")]
        public decimal P11Vat
        {
            get
            {
                return this.p11VatField;
            }
            set
            {
                this.p11VatField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P11VatSpecified
        {
            get
            {
                return this.p11VatSpecified;
            }
            set
            {
                this.p11VatSpecified = value;
            }
        }

        /// <summary>
        /// Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, ust. 4 pkt 3 i ust. 5 pkt 3 ustawy
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("P_12")]
        [System.ComponentModel.Description("Stawka podatku. Pole opcjonalne dla przypadków określonych w art. 106e ust. 2, 3, ust. 4 pkt 3 i ust. 5 pkt 3 ustawy")]
        public TStawkaPodatku P12
        {
            get
            {
                return this.p12Field;
            }
            set
            {
                this.p12Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P12Specified
        {
            get
            {
                return this.p12Specified;
            }
            set
            {
                this.p12Specified = value;
            }
        }

        /// <summary>
        /// Stawka podatku od wartości dodanej w przypadku, o którym mowa w dziale XII w rozdziale 6a ustawy
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("P_12_XII")]
        [System.ComponentModel.Description("Stawka podatku od wartości dodanej w przypadku, o którym mowa w dziale XII w rozdziale 6a ustawy")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(decimal), "0", "100")]
        public decimal P12Xii
        {
            get
            {
                return this.p12XiiField;
            }
            set
            {
                this.p12XiiField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P12XiiSpecified
        {
            get
            {
                return this.p12XiiSpecified;
            }
            set
            {
                this.p12XiiSpecified = value;
            }
        }

        /// <summary>
        /// Znacznik dla towaru lub usługi wymienionych w załączniku nr 15 do ustawy - wartość "1"
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("P_12_Zal_15")]
        [System.ComponentModel.Description("Znacznik dla towaru lub usługi wymienionych w załączniku nr 15 do ustawy - wartość \"1\"")]
        public TWybor1 P12Zal15
        {
            get
            {
                return this.p12Zal15Field;
            }
            set
            {
                this.p12Zal15Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P12Zal15Specified
        {
            get
            {
                return this.p12Zal15Specified;
            }
            set
            {
                this.p12Zal15Specified = value;
            }
        }

        /// <summary>
        /// Kwota podatku akcyzowego zawarta w cenie towaru
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("KwotaAkcyzy")]
        [System.ComponentModel.Description("Kwota podatku akcyzowego zawarta w cenie towaru")]
        [System.ComponentModel.DataAnnotations.RegularExpression("-?([1-9]\\d{0,15}|0)(\\.\\d{1,2})?")]
        public decimal KwotaAkcyzy
        {
            get
            {
                return this.kwotaAkcyzyField;
            }
            set
            {
                this.kwotaAkcyzyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KwotaAkcyzySpecified
        {
            get
            {
                return this.kwotaAkcyzySpecified;
            }
            set
            {
                this.kwotaAkcyzySpecified = value;
            }
        }

        /// <summary>
        /// Oznaczenie dotyczące dostawy towarów i świadczenia usług
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("GTU")]
        [System.ComponentModel.Description("Oznaczenie dotyczące dostawy towarów i świadczenia usług")]
        public Tgtu Gtu
        {
            get
            {
                return this.gtuField;
            }
            set
            {
                this.gtuField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GtuSpecified
        {
            get
            {
                return this.gtuSpecified;
            }
            set
            {
                this.gtuSpecified = value;
            }
        }

        /// <summary>
        /// Oznaczenie dotyczące procedury
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Procedura")]
        [System.ComponentModel.Description("Oznaczenie dotyczące procedury")]
        public TOznaczenieProcedury Procedura
        {
            get
            {
                return this.proceduraField;
            }
            set
            {
                this.proceduraField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProceduraSpecified
        {
            get
            {
                return this.proceduraSpecified;
            }
            set
            {
                this.proceduraSpecified = value;
            }
        }

        /// <summary>
        /// Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w dziale VI ustawy
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("KursWaluty")]
        [System.ComponentModel.Description("Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w dziale VI ustawy")]
        [System.ComponentModel.DataAnnotations.RegularExpression("-?([1-9]\\d{0,15}|0)(\\.\\d{1,6})?")]
        public decimal KursWaluty
        {
            get
            {
                return this.kursWalutyField;
            }
            set
            {
                this.kursWalutyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KursWalutySpecified
        {
            get
            {
                return this.kursWalutySpecified;
            }
            set
            {
                this.kursWalutySpecified = value;
            }
        }

        /// <summary>
        /// Znacznik stanu przed korektą w przypadku faktury korygującej lub faktury korygującej fakturę wystawioną w związku z art. 106f ust. 3 ustawy, w przypadku gdy korekta dotyczy danych wykazanych w pozycjach faktury i jest dokonywana w sposób polegający na wykazaniu danych przed korektą i po korekcie jako osobnych wierszy z odrębną numeracją oraz w przypadku potwierdzania braku zmiany wartości danej pozycji
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("StanPrzed")]
        [System.ComponentModel.Description("Znacznik stanu przed korektą w przypadku faktury korygującej lub faktury korygującej fakturę wystawioną w związku z art. 106f ust. 3 ustawy, w przypadku gdy korekta dotyczy danych wykazanych w pozycjach faktury i jest dokonywana w sposób polegający na wykazaniu danych przed korektą i po korekcie jako osobnych wierszy z odrębną numeracją oraz w przypadku potwierdzania braku zmiany wartości danej pozycji")]
        public TWybor1 StanPrzed
        {
            get
            {
                return this.stanPrzedField;
            }
            set
            {
                this.stanPrzedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StanPrzedSpecified
        {
            get
            {
                return this.stanPrzedSpecified;
            }
            set
            {
                this.stanPrzedSpecified = value;
            }
        }
    }
}
