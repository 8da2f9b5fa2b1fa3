namespace LorbeTor.KSeF.FA3
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaOkresFa", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFaOkresFa {
        
        private System.DateTime p_6_OdField;
        
        private System.DateTime p_6_DoField;
        
        [System.Xml.Serialization.XmlElementAttribute("P_6_Od", DataType="date")]
        [System.ComponentModel.DescriptionAttribute("Data początkowa okresu, którego dotyczy faktura")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("((\\d{4})-(\\d{2})-(\\d{2}))")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(System.DateTime), "2006-01-01", "2050-01-01")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        public System.DateTime P6Od {
            get {
                return this.p_6_OdField;
            }
            set {
                this.p_6_OdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_6_Do", DataType="date")]
        [System.ComponentModel.DescriptionAttribute("Data końcowa okresu, którego dotyczy faktura - data dokonania lub zakończenia " +
            "dostawy towarów lub wykonania usługi")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("((\\d{4})-(\\d{2})-(\\d{2}))")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(System.DateTime), "2006-01-01", "2050-01-01")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        public System.DateTime P6Do {
            get {
                return this.p_6_DoField;
            }
            set {
                this.p_6_DoField = value;
            }
        }
        
        public FakturaFaOkresFa() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaAdnotacje", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFaAdnotacje {
        
        private TWybor12 p_16Field;
        
        private TWybor12 p_17Field;
        
        private TWybor12 p_18Field;
        
        private TWybor12 p_18AField;
        
        private FakturaFaAdnotacjeZwolnienie zwolnienieField;
        
        private FakturaFaAdnotacjeNoweSrodkiTransportu noweSrodkiTransportuField;
        
        private TWybor12 p_23Field;
        
        private FakturaFaAdnotacjePMarzy pMarzyField;
        
        [System.Xml.Serialization.XmlElementAttribute("P_16")]
        [System.ComponentModel.DescriptionAttribute("W przypadku dostawy towarów lub świadczenia usług, w odniesieniu do których obo" +
            "wiązek podatkowy powstaje zgodnie z art. 19a ust. 5 pkt 1 lub art. 21 ust. 1 us" +
            "tawy - wyrazy \"metoda kasowa\"; należy podać wartość \"1\", w przeciwnym przypadku - w" +
            "artość \"2\"")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        public TWybor12 P16 {
            get {
                return this.p_16Field;
            }
            set {
                this.p_16Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_17")]
        [System.ComponentModel.DescriptionAttribute("W przypadku faktur, o których mowa w art. 106d ust. 1 ustawy - wyraz \"samofakturow" +
            "anie\"; należy podać wartość \"1\", w przeciwnym przypadku - wartość \"2\"")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        public TWybor12 P17 {
            get {
                return this.p_17Field;
            }
            set {
                this.p_17Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_18")]
        [System.ComponentModel.DescriptionAttribute("W przypadku dostawy towarów lub wykonania usługi, dla których obowiązanym do roz" +
            "liczenia podatku od wartości dodanej lub podatku o podobnym charakterze jest na" +
            "bywca towaru lub usługi - wyrazy \"odwrotne obciążenie\"; należy podać wartość \"1\", w" +
            " przeciwnym przypadku - wartość \"2\"")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        public TWybor12 P18 {
            get {
                return this.p_18Field;
            }
            set {
                this.p_18Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_18A")]
        [System.ComponentModel.DescriptionAttribute("W przypadku faktur, w których kwota należności ogółem przekracza kwotę 15 000 zł " +
            "lub jej równowartość wyrażoną w walucie obcej, obejmujących dokonaną na rzecz p" +
            "odatnika dostawę towarów lub świadczenie usług, o których mowa w załączniku nr 1" +
            "5 do ustawy - wyrazy \"mechanizm podzielonej płatności\", przy czym do przeliczania " +
            "na złote kwot wyrażonych w walucie obcej stosuje się zasady przeliczania kwot st" +
            "osowane w celu określenia podstawy opodatkowania; należy podać wartość \"1\", w przec" +
            "iwnym przypadku - wartość \"2\"")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        public TWybor12 P18A {
            get {
                return this.p_18AField;
            }
            set {
                this.p_18AField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Zwolnienie")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        public FakturaFaAdnotacjeZwolnienie Zwolnienie {
            get {
                return this.zwolnienieField;
            }
            set {
                this.zwolnienieField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NoweSrodkiTransportu")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        public FakturaFaAdnotacjeNoweSrodkiTransportu NoweSrodkiTransportu {
            get {
                return this.noweSrodkiTransportuField;
            }
            set {
                this.noweSrodkiTransportuField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_23")]
        [System.ComponentModel.DescriptionAttribute("W przypadku faktur wystawianych w procedurze uproszczonej przez drugiego w kole" +
            "jności podatnika, o którym mowa w art. 135 ust. 1 pkt 4 lit. b i c oraz ust. 2 " +
            "ustawy, zawierającej adnotację, o której mowa w art. 136 ust. 1 pkt 1 ustawy i s" +
            "twierdzenie, o którym mowa w art. 136 ust. 1 pkt 2 ustawy, należy podać wartość " +
            "\"1\", w przeciwnym przypadku - wartość \"2\"")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        public TWybor12 P23 {
            get {
                return this.p_23Field;
            }
            set {
                this.p_23Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PMarzy")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        public FakturaFaAdnotacjePMarzy PMarzy {
            get {
                return this.pMarzyField;
            }
            set {
                this.pMarzyField = value;
            }
        }
        
        public FakturaFaAdnotacje() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaAdnotacjeZwolnienie", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFaAdnotacjeZwolnienie {
        
        private TWybor1 p_19Field;
        
        private bool p_19FieldSpecified;
        
        private string p_19AField;
        
        private string p_19BField;
        
        private string p_19CField;
        
        private TWybor1 p_19NField;
        
        private bool p_19NFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("P_19")]
        [System.ComponentModel.DescriptionAttribute("Znacznik dostawy towarów lub świadczenia usług zwolnionych od podatku na podstawi" +
            "e art. 43 ust. 1 ustawy, art. 113 ust. 1 i 9 ustawy albo przepisów wydanych na " +
            "podstawie art. 82 ust. 3 ustawy lub na podstawie innych przepisów")]
        public TWybor1 P19 {
            get {
                return this.p_19Field;
            }
            set {
                this.p_19Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P19Specified {
            get {
                return this.p_19FieldSpecified;
            }
            set {
                this.p_19FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_19A")]
        [System.ComponentModel.DescriptionAttribute("Jeśli pole P_19 równa się \"1\" - należy wskazać przepis ustawy albo aktu wydanego " +
            "na podstawie ustawy, na podstawie którego podatnik stosuje zwolnienie od podatk" +
            "u")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        public string P19A {
            get {
                return this.p_19AField;
            }
            set {
                this.p_19AField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_19B")]
        [System.ComponentModel.DescriptionAttribute("Jeśli pole P_19 równa się \"1\" - należy wskazać przepis dyrektywy 2006/112/WE, kt" +
            "óry zwalnia od podatku taką dostawę towarów lub takie świadczenie usług")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        public string P19B {
            get {
                return this.p_19BField;
            }
            set {
                this.p_19BField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_19C")]
        [System.ComponentModel.DescriptionAttribute("Jeśli pole P_19 równa się \"1\" - należy wskazać inną podstawę prawną wskazującą n" +
            "a to, że dostawa towarów lub świadczenie usług korzysta ze zwolnienia od podatk" +
            "u")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        public string P19C {
            get {
                return this.p_19CField;
            }
            set {
                this.p_19CField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_19N")]
        [System.ComponentModel.DescriptionAttribute("Znacznik braku dostawy towarów lub świadczenia usług zwolnionych od podatku na pod" +
            "stawie art. 43 ust. 1 ustawy, art. 113 ust. 1 i 9 ustawy albo przepisów wydanyc" +
            "h na podstawie art. 82 ust. 3 ustawy lub na podstawie innych przepisów")]
        public TWybor1 P19N {
            get {
                return this.p_19NField;
            }
            set {
                this.p_19NField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P19NSpecified {
            get {
                return this.p_19NFieldSpecified;
            }
            set {
                this.p_19NFieldSpecified = value;
            }
        }
        
        public FakturaFaAdnotacjeZwolnienie() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaAdnotacjeNoweSrodkiTransportu", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFaAdnotacjeNoweSrodkiTransportu {
        
        private TWybor1 p_22Field;
        
        private bool p_22FieldSpecified;
        
        private TWybor12 p_425Field;
        
        private bool p_425FieldSpecified;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<FakturaFaAdnotacjeNoweSrodkiTransportuNowySrodekTransportu> nowySrodekTransportuField;
        
        private TWybor1 p_22NField;
        
        private bool p_22NFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("P_22")]
        [System.ComponentModel.DescriptionAttribute("Znacznik wewnątrzwspólnotowej dostawy nowych środków transportu")]
        public TWybor1 P22 {
            get {
                return this.p_22Field;
            }
            set {
                this.p_22Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P22Specified {
            get {
                return this.p_22FieldSpecified;
            }
            set {
                this.p_22FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_42_5")]
        [System.ComponentModel.DescriptionAttribute("Jeśli występuje obowiązek, o którym mowa w art. 42 ust. 5 ustawy, należy podać wa" +
            "rtość \"1\", w przeciwnym przypadku - wartość \"2\"")]
        public TWybor12 P425 {
            get {
                return this.p_425Field;
            }
            set {
                this.p_425Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P425Specified {
            get {
                return this.p_425FieldSpecified;
            }
            set {
                this.p_425FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NowySrodekTransportu")]
        public System.Collections.ObjectModel.Collection<FakturaFaAdnotacjeNoweSrodkiTransportuNowySrodekTransportu> NowySrodekTransportu {
            get {
                return this.nowySrodekTransportuField;
            }
            private set
            {
                this.nowySrodekTransportuField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NowySrodekTransportuSpecified {
            get {
                return this.NowySrodekTransportu.Count != 0;
            }
        }
        
        public FakturaFaAdnotacjeNoweSrodkiTransportu() {
            this.nowySrodekTransportuField = new System.Collections.ObjectModel.Collection<FakturaFaAdnotacjeNoweSrodkiTransportuNowySrodekTransportu>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_22N")]
        [System.ComponentModel.DescriptionAttribute("Znacznik braku wewnątrzwspólnotowej dostawy nowych środków transportu")]
        public TWybor1 P22N {
            get {
                return this.p_22NField;
            }
            set {
                this.p_22NField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P22NSpecified {
            get {
                return this.p_22NFieldSpecified;
            }
            set {
                this.p_22NFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaAdnotacjeNoweSrodkiTransportuNowySrodekTransportu", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFaAdnotacjeNoweSrodkiTransportuNowySrodekTransportu {
        
        private System.DateTime p_22AField;
        
        private ulong p_NrWierszaNSTField;
        
        private string p_22BMKField;
        
        private string p_22BMDField;
        
        private string p_22BKField;
        
        private string p_22BNRField;
        
        private string p_22BRPField;
        
        private string p_22BField;
        
        private string p_22B1Field;
        
        private string p_22B2Field;
        
        private string p_22B3Field;
        
        private string p_22B4Field;
        
        private string p_22BTField;
        
        private string p_22CField;
        
        private string p_22C1Field;
        
        private string p_22DField;
        
        private string p_22D1Field;
        
        [System.Xml.Serialization.XmlElementAttribute("P_22A", DataType="date")]
        [System.ComponentModel.DescriptionAttribute("Data dopuszczenia nowego środka transportu do użytku")]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("((\\d{4})-(\\d{2})-(\\d{2}))")]
        [System.ComponentModel.DataAnnotations.RangeAttribute(typeof(System.DateTime), "2006-01-01", "2050-01-01")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        public System.DateTime P22A {
            get {
                return this.p_22AField;
            }
            set {
                this.p_22AField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_NrWierszaNST")]
        [System.ComponentModel.DescriptionAttribute("Numer wiersza faktury, w którym wykazano dostawę nowego środka transportu")]
        [System.ComponentModel.DataAnnotations.RequiredAttribute(AllowEmptyStrings=true)]
        public ulong PNrWierszaNst {
            get {
                return this.p_NrWierszaNSTField;
            }
            set {
                this.p_NrWierszaNSTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_22BMK")]
        [System.ComponentModel.DescriptionAttribute("Marka nowego środka transportu")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        public string P22Bmk {
            get {
                return this.p_22BMKField;
            }
            set {
                this.p_22BMKField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_22BMD")]
        [System.ComponentModel.DescriptionAttribute("Model nowego środka transportu")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        public string P22Bmd {
            get {
                return this.p_22BMDField;
            }
            set {
                this.p_22BMDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_22BK")]
        [System.ComponentModel.DescriptionAttribute("Kolor nowego środka transportu")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        public string P22Bk {
            get {
                return this.p_22BKField;
            }
            set {
                this.p_22BKField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_22BNR")]
        [System.ComponentModel.DescriptionAttribute("Numer rejestracyjny nowego środka transportu")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        public string P22Bnr {
            get {
                return this.p_22BNRField;
            }
            set {
                this.p_22BNRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_22BRP")]
        [System.ComponentModel.DescriptionAttribute("Rok produkcji nowego środka transportu")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        public string P22Brp {
            get {
                return this.p_22BRPField;
            }
            set {
                this.p_22BRPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_22B")]
        [System.ComponentModel.DescriptionAttribute("Jeśli dostawa dotyczy pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a usta" +
            "wy, należy podać przebieg pojazdu")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        public string P22B {
            get {
                return this.p_22BField;
            }
            set {
                this.p_22BField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_22B1")]
        [System.ComponentModel.DescriptionAttribute("Jeśli dostawa dotyczy pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a usta" +
            "wy, można podać numer VIN")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        public string P22B1 {
            get {
                return this.p_22B1Field;
            }
            set {
                this.p_22B1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_22B2")]
        [System.ComponentModel.DescriptionAttribute("Jeśli dostawa dotyczy pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a usta" +
            "wy, można podać numer nadwozia")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        public string P22B2 {
            get {
                return this.p_22B2Field;
            }
            set {
                this.p_22B2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_22B3")]
        [System.ComponentModel.DescriptionAttribute("Jeśli dostawa dotyczy pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a usta" +
            "wy, można podać numer podwozia")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        public string P22B3 {
            get {
                return this.p_22B3Field;
            }
            set {
                this.p_22B3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_22B4")]
        [System.ComponentModel.DescriptionAttribute("Jeśli dostawa dotyczy pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a usta" +
            "wy, można podać numer ramy")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        public string P22B4 {
            get {
                return this.p_22B4Field;
            }
            set {
                this.p_22B4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_22BT")]
        [System.ComponentModel.DescriptionAttribute("Jeśli dostawa dotyczy pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a usta" +
            "wy, można podać typ nowego środka transportu")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        public string P22Bt {
            get {
                return this.p_22BTField;
            }
            set {
                this.p_22BTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_22C")]
        [System.ComponentModel.DescriptionAttribute("Jeśli dostawa dotyczy jednostek pływających, o których mowa w art. 2 pkt 10 lit. b" +
            " ustawy, należy podać liczbę godzin roboczych używania nowego środka transportu" +
            "")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        public string P22C {
            get {
                return this.p_22CField;
            }
            set {
                this.p_22CField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_22C1")]
        [System.ComponentModel.DescriptionAttribute("Jeśli dostawa dotyczy jednostek pływających, o których mowa w art. 2 pkt 10 lit. b" +
            " ustawy, można podać numer kadłuba nowego środka transportu")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        public string P22C1 {
            get {
                return this.p_22C1Field;
            }
            set {
                this.p_22C1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_22D")]
        [System.ComponentModel.DescriptionAttribute("Jeśli dostawa dotyczy statków powietrznych, o których mowa w art. 2 pkt 10 lit. c u" +
            "stawy, należy podać liczbę godzin roboczych używania nowego środka transportu")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        public string P22D {
            get {
                return this.p_22DField;
            }
            set {
                this.p_22DField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("P_22D1")]
        [System.ComponentModel.DescriptionAttribute("Jeśli dostawa dotyczy statków powietrznych, o których mowa w art. 2 pkt 10 lit. c u" +
            "stawy, można podać numer fabryczny nowego środka transportu")]
        [System.ComponentModel.DataAnnotations.MinLengthAttribute(1)]
        [System.ComponentModel.DataAnnotations.MaxLengthAttribute(256)]
        public string P22D1 {
            get {
                return this.p_22D1Field;
            }
            set {
                this.p_22D1Field = value;
            }
        }
        
        public FakturaFaAdnotacjeNoweSrodkiTransportuNowySrodekTransportu() {
        }
    }
}
