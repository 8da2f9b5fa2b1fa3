namespace LorbeTor.KSeF.FA3 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TKodWaluty", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    [System.ComponentModel.DescriptionAttribute("Słownik kodów walut")]
    public enum TKodWaluty {
        
        [System.Xml.Serialization.XmlEnumAttribute("AED")]
        [System.ComponentModel.DescriptionAttribute("DIRHAM ZEA")]
        Aed,
        
        [System.Xml.Serialization.XmlEnumAttribute("AFN")]
        [System.ComponentModel.DescriptionAttribute("AFGANI")]
        Afn,
        
        [System.Xml.Serialization.XmlEnumAttribute("ALL")]
        [System.ComponentModel.DescriptionAttribute("LEK")]
        All,
        
        [System.Xml.Serialization.XmlEnumAttribute("AMD")]
        [System.ComponentModel.DescriptionAttribute("DRAM")]
        Amd,
        
        [System.Xml.Serialization.XmlEnumAttribute("ANG")]
        [System.ComponentModel.DescriptionAttribute("GULDEN ANTYLI HOLENDERSKICH")]
        Ang,
        
        [System.Xml.Serialization.XmlEnumAttribute("AOA")]
        [System.ComponentModel.DescriptionAttribute("KWANZA")]
        Aoa,
        
        [System.Xml.Serialization.XmlEnumAttribute("ARS")]
        [System.ComponentModel.DescriptionAttribute("PESO ARGENTYŃSKIE")]
        Ars,
        
        [System.Xml.Serialization.XmlEnumAttribute("AUD")]
        [System.ComponentModel.DescriptionAttribute("DOLAR AUSTRALIJSKI")]
        Aud,
        
        [System.Xml.Serialization.XmlEnumAttribute("AWG")]
        [System.ComponentModel.DescriptionAttribute("GULDEN ARUBAŃSKI")]
        Awg,
        
        [System.Xml.Serialization.XmlEnumAttribute("AZN")]
        [System.ComponentModel.DescriptionAttribute("MANAT AZERBEJDŻAŃSKI")]
        Azn,
        
        [System.Xml.Serialization.XmlEnumAttribute("BAM")]
        [System.ComponentModel.DescriptionAttribute("MARKA ZAMIENNA")]
        Bam,
        
        [System.Xml.Serialization.XmlEnumAttribute("BBD")]
        [System.ComponentModel.DescriptionAttribute("DOLAR BARBADOSKI")]
        Bbd,
        
        [System.Xml.Serialization.XmlEnumAttribute("BDT")]
        [System.ComponentModel.DescriptionAttribute("TAKA")]
        Bdt,
        
        [System.Xml.Serialization.XmlEnumAttribute("BGN")]
        [System.ComponentModel.DescriptionAttribute("LEW")]
        Bgn,
        
        [System.Xml.Serialization.XmlEnumAttribute("BHD")]
        [System.ComponentModel.DescriptionAttribute("DINAR BAHRAJSKI")]
        Bhd,
        
        [System.Xml.Serialization.XmlEnumAttribute("BIF")]
        [System.ComponentModel.DescriptionAttribute("FRANK BURUNDYJSKI")]
        Bif,
        
        [System.Xml.Serialization.XmlEnumAttribute("BMD")]
        [System.ComponentModel.DescriptionAttribute("DOLAR BERMUDZKI")]
        Bmd,
        
        [System.Xml.Serialization.XmlEnumAttribute("BND")]
        [System.ComponentModel.DescriptionAttribute("DOLAR BRUNEJSKI")]
        Bnd,
        
        [System.Xml.Serialization.XmlEnumAttribute("BOB")]
        [System.ComponentModel.DescriptionAttribute("BOLIWIANO")]
        Bob,
        
        [System.Xml.Serialization.XmlEnumAttribute("BOV")]
        [System.ComponentModel.DescriptionAttribute("BOLIWIANO MVDOL")]
        Bov,
        
        [System.Xml.Serialization.XmlEnumAttribute("BRL")]
        [System.ComponentModel.DescriptionAttribute("REAL")]
        Brl,
        
        [System.Xml.Serialization.XmlEnumAttribute("BSD")]
        [System.ComponentModel.DescriptionAttribute("DOLAR BAHAMSKI")]
        Bsd,
        
        [System.Xml.Serialization.XmlEnumAttribute("BTN")]
        [System.ComponentModel.DescriptionAttribute("NGULTRUM")]
        Btn,
        
        [System.Xml.Serialization.XmlEnumAttribute("BWP")]
        [System.ComponentModel.DescriptionAttribute("PULA")]
        Bwp,
        
        [System.Xml.Serialization.XmlEnumAttribute("BYN")]
        [System.ComponentModel.DescriptionAttribute("RUBEL BIAŁORUSKI")]
        Byn,
        
        [System.Xml.Serialization.XmlEnumAttribute("BZD")]
        [System.ComponentModel.DescriptionAttribute("DOLAR BELIZEŃSKI")]
        Bzd,
        
        [System.Xml.Serialization.XmlEnumAttribute("CAD")]
        [System.ComponentModel.DescriptionAttribute("DOLAR KANADYJSKI")]
        Cad,
        
        [System.Xml.Serialization.XmlEnumAttribute("CDF")]
        [System.ComponentModel.DescriptionAttribute("FRANK KONGIJSKI")]
        Cdf,
        
        [System.Xml.Serialization.XmlEnumAttribute("CHE")]
        [System.ComponentModel.DescriptionAttribute("FRANK SZWAJCARSKI VIR EURO")]
        Che,
        
        [System.Xml.Serialization.XmlEnumAttribute("CHF")]
        [System.ComponentModel.DescriptionAttribute("FRANK SZWAJCARSKI")]
        Chf,
        
        [System.Xml.Serialization.XmlEnumAttribute("CHW")]
        [System.ComponentModel.DescriptionAttribute("FRANK SZWAJCARSKI VIR FRANK")]
        Chw,
        
        [System.Xml.Serialization.XmlEnumAttribute("CLF")]
        [System.ComponentModel.DescriptionAttribute("JEDNOSTKA ROZLICZENIOWA CHILIJSKA")]
        Clf,
        
        [System.Xml.Serialization.XmlEnumAttribute("CLP")]
        [System.ComponentModel.DescriptionAttribute("PESO CHILIJSKIE")]
        Clp,
        
        [System.Xml.Serialization.XmlEnumAttribute("CNY")]
        [System.ComponentModel.DescriptionAttribute("YUAN RENMINBI")]
        Cny,
        
        [System.Xml.Serialization.XmlEnumAttribute("COP")]
        [System.ComponentModel.DescriptionAttribute("PESO KOLUMBIJSKIE")]
        Cop,
        
        [System.Xml.Serialization.XmlEnumAttribute("COU")]
        [System.ComponentModel.DescriptionAttribute("UNIDAD DE VALOR REAL KOLUMBILSKIE")]
        Cou,
        
        [System.Xml.Serialization.XmlEnumAttribute("CRC")]
        [System.ComponentModel.DescriptionAttribute("COLON KOSTARYKAŃSKI")]
        Crc,
        
        [System.Xml.Serialization.XmlEnumAttribute("CUC")]
        [System.ComponentModel.DescriptionAttribute("PESO WYMIENIALNE")]
        Cuc,
        
        [System.Xml.Serialization.XmlEnumAttribute("CUP")]
        [System.ComponentModel.DescriptionAttribute("PESO KUBAŃSKIE")]
        Cup,
        
        [System.Xml.Serialization.XmlEnumAttribute("CVE")]
        [System.ComponentModel.DescriptionAttribute("ESCUDO REPUBLIKI ZIELONEGO PRZYLĄDKA")]
        Cve,
        
        [System.Xml.Serialization.XmlEnumAttribute("CZK")]
        [System.ComponentModel.DescriptionAttribute("KORONA CZESKA")]
        Czk,
        
        [System.Xml.Serialization.XmlEnumAttribute("DJF")]
        [System.ComponentModel.DescriptionAttribute("FRANK DŻIBUTI")]
        Djf,
        
        [System.Xml.Serialization.XmlEnumAttribute("DKK")]
        [System.ComponentModel.DescriptionAttribute("KORONA DUŃSKA")]
        Dkk,
        
        [System.Xml.Serialization.XmlEnumAttribute("DOP")]
        [System.ComponentModel.DescriptionAttribute("PESO DOMINIKAŃSKIE")]
        Dop,
        
        [System.Xml.Serialization.XmlEnumAttribute("DZD")]
        [System.ComponentModel.DescriptionAttribute("DINAR ALGIERSKI")]
        Dzd,
        
        [System.Xml.Serialization.XmlEnumAttribute("EGP")]
        [System.ComponentModel.DescriptionAttribute("FUNT EGIPSKI")]
        Egp,
        
        [System.Xml.Serialization.XmlEnumAttribute("ERN")]
        [System.ComponentModel.DescriptionAttribute("NAKFA")]
        Ern,
        
        [System.Xml.Serialization.XmlEnumAttribute("ETB")]
        [System.ComponentModel.DescriptionAttribute("BIRR")]
        Etb,
        
        [System.Xml.Serialization.XmlEnumAttribute("EUR")]
        [System.ComponentModel.DescriptionAttribute("EURO")]
        Eur,
        
        [System.Xml.Serialization.XmlEnumAttribute("FJD")]
        [System.ComponentModel.DescriptionAttribute("DOLAR FIDŻI")]
        Fjd,
        
        [System.Xml.Serialization.XmlEnumAttribute("FKP")]
        [System.ComponentModel.DescriptionAttribute("FUNT FALKLANDZKI")]
        Fkp,
        
        [System.Xml.Serialization.XmlEnumAttribute("GBP")]
        [System.ComponentModel.DescriptionAttribute("FUNT SZTERLING")]
        Gbp,
        
        [System.Xml.Serialization.XmlEnumAttribute("GEL")]
        [System.ComponentModel.DescriptionAttribute("LARI")]
        Gel,
        
        [System.Xml.Serialization.XmlEnumAttribute("GGP")]
        [System.ComponentModel.DescriptionAttribute("FUNT GUERNSEY")]
        Ggp,
        
        [System.Xml.Serialization.XmlEnumAttribute("GHS")]
        [System.ComponentModel.DescriptionAttribute("GHANA CEDI")]
        Ghs,
        
        [System.Xml.Serialization.XmlEnumAttribute("GIP")]
        [System.ComponentModel.DescriptionAttribute("FUNT GIBRALTARSKI")]
        Gip,
        
        [System.Xml.Serialization.XmlEnumAttribute("GMD")]
        [System.ComponentModel.DescriptionAttribute("DALASI")]
        Gmd,
        
        [System.Xml.Serialization.XmlEnumAttribute("GNF")]
        [System.ComponentModel.DescriptionAttribute("FRANK GWINEJSKI")]
        Gnf,
        
        [System.Xml.Serialization.XmlEnumAttribute("GTQ")]
        [System.ComponentModel.DescriptionAttribute("QUETZAL")]
        Gtq,
        
        [System.Xml.Serialization.XmlEnumAttribute("GYD")]
        [System.ComponentModel.DescriptionAttribute("DOLAR GUJAŃSKI")]
        Gyd,
        
        [System.Xml.Serialization.XmlEnumAttribute("HKD")]
        [System.ComponentModel.DescriptionAttribute("DOLAR HONGKONGU")]
        Hkd,
        
        [System.Xml.Serialization.XmlEnumAttribute("HNL")]
        [System.ComponentModel.DescriptionAttribute("LEMPIRA")]
        Hnl,
        
        [System.Xml.Serialization.XmlEnumAttribute("HRK")]
        [System.ComponentModel.DescriptionAttribute("KUNA")]
        Hrk,
        
        [System.Xml.Serialization.XmlEnumAttribute("HTG")]
        [System.ComponentModel.DescriptionAttribute("GOURDE")]
        Htg,
        
        [System.Xml.Serialization.XmlEnumAttribute("HUF")]
        [System.ComponentModel.DescriptionAttribute("FORINT")]
        Huf,
        
        [System.Xml.Serialization.XmlEnumAttribute("IDR")]
        [System.ComponentModel.DescriptionAttribute("RUPIA INDONEZYJSKA")]
        Idr,
        
        [System.Xml.Serialization.XmlEnumAttribute("ILS")]
        [System.ComponentModel.DescriptionAttribute("SZEKEL")]
        Ils,
        
        [System.Xml.Serialization.XmlEnumAttribute("IMP")]
        [System.ComponentModel.DescriptionAttribute("FUNT MANX")]
        Imp,
        
        [System.Xml.Serialization.XmlEnumAttribute("INR")]
        [System.ComponentModel.DescriptionAttribute("RUPIA INDYJSKA")]
        Inr,
        
        [System.Xml.Serialization.XmlEnumAttribute("IQD")]
        [System.ComponentModel.DescriptionAttribute("DINAR IRACKI")]
        Iqd,
        
        [System.Xml.Serialization.XmlEnumAttribute("IRR")]
        [System.ComponentModel.DescriptionAttribute("RIAL IRAŃSKI")]
        Irr,
        
        [System.Xml.Serialization.XmlEnumAttribute("ISK")]
        [System.ComponentModel.DescriptionAttribute("KORONA ISLANDZKA")]
        Isk,
        
        [System.Xml.Serialization.XmlEnumAttribute("JEP")]
        [System.ComponentModel.DescriptionAttribute("FUNT JERSEY")]
        Jep,
        
        [System.Xml.Serialization.XmlEnumAttribute("JMD")]
        [System.ComponentModel.DescriptionAttribute("DOLAR JAMAJSKI")]
        Jmd,
        
        [System.Xml.Serialization.XmlEnumAttribute("JOD")]
        [System.ComponentModel.DescriptionAttribute("DINAR JORDAŃSKI")]
        Jod,
        
        [System.Xml.Serialization.XmlEnumAttribute("JPY")]
        [System.ComponentModel.DescriptionAttribute("JEN")]
        Jpy,
        
        [System.Xml.Serialization.XmlEnumAttribute("KES")]
        [System.ComponentModel.DescriptionAttribute("SZYLING KENIJSKI")]
        Kes,
        
        [System.Xml.Serialization.XmlEnumAttribute("KGS")]
        [System.ComponentModel.DescriptionAttribute("SOM")]
        Kgs,
        
        [System.Xml.Serialization.XmlEnumAttribute("KHR")]
        [System.ComponentModel.DescriptionAttribute("RIEL")]
        Khr,
        
        [System.Xml.Serialization.XmlEnumAttribute("KMF")]
        [System.ComponentModel.DescriptionAttribute("FRANK KOMORÓW")]
        Kmf,
        
        [System.Xml.Serialization.XmlEnumAttribute("KPW")]
        [System.ComponentModel.DescriptionAttribute("WON PÓŁNOCNOKOREAŃSKI")]
        Kpw,
        
        [System.Xml.Serialization.XmlEnumAttribute("KRW")]
        [System.ComponentModel.DescriptionAttribute("WON POŁUDNIOWOKOREAŃSKI")]
        Krw,
        
        [System.Xml.Serialization.XmlEnumAttribute("KWD")]
        [System.ComponentModel.DescriptionAttribute("DINAR KUWEJCKI")]
        Kwd,
        
        [System.Xml.Serialization.XmlEnumAttribute("KYD")]
        [System.ComponentModel.DescriptionAttribute("DOLAR KAJMAŃSKI")]
        Kyd,
        
        [System.Xml.Serialization.XmlEnumAttribute("KZT")]
        [System.ComponentModel.DescriptionAttribute("TENGE")]
        Kzt,
        
        [System.Xml.Serialization.XmlEnumAttribute("LAK")]
        [System.ComponentModel.DescriptionAttribute("KIP")]
        Lak,
        
        [System.Xml.Serialization.XmlEnumAttribute("LBP")]
        [System.ComponentModel.DescriptionAttribute("FUNT LIBAŃSKI")]
        Lbp,
        
        [System.Xml.Serialization.XmlEnumAttribute("LKR")]
        [System.ComponentModel.DescriptionAttribute("RUPIA LANKIJSKA")]
        Lkr,
        
        [System.Xml.Serialization.XmlEnumAttribute("LRD")]
        [System.ComponentModel.DescriptionAttribute("DOLAR LIBERYJSKI")]
        Lrd,
        
        [System.Xml.Serialization.XmlEnumAttribute("LSL")]
        [System.ComponentModel.DescriptionAttribute("LOTI")]
        Lsl,
        
        [System.Xml.Serialization.XmlEnumAttribute("LYD")]
        [System.ComponentModel.DescriptionAttribute("DINAR LIBIJSKI")]
        Lyd,
        
        [System.Xml.Serialization.XmlEnumAttribute("MAD")]
        [System.ComponentModel.DescriptionAttribute("DIRHAM MAROKAŃSKI")]
        Mad,
        
        [System.Xml.Serialization.XmlEnumAttribute("MDL")]
        [System.ComponentModel.DescriptionAttribute("LEJ MOŁDAWII")]
        Mdl,
        
        [System.Xml.Serialization.XmlEnumAttribute("MGA")]
        [System.ComponentModel.DescriptionAttribute("ARIARY")]
        Mga,
        
        [System.Xml.Serialization.XmlEnumAttribute("MKD")]
        [System.ComponentModel.DescriptionAttribute("DENAR")]
        Mkd,
        
        [System.Xml.Serialization.XmlEnumAttribute("MMK")]
        [System.ComponentModel.DescriptionAttribute("KYAT")]
        Mmk,
        
        [System.Xml.Serialization.XmlEnumAttribute("MNT")]
        [System.ComponentModel.DescriptionAttribute("TUGRIK")]
        Mnt,
        
        [System.Xml.Serialization.XmlEnumAttribute("MOP")]
        [System.ComponentModel.DescriptionAttribute("PATACA")]
        Mop,
        
        [System.Xml.Serialization.XmlEnumAttribute("MRU")]
        [System.ComponentModel.DescriptionAttribute("OUGUIYA")]
        Mru,
        
        [System.Xml.Serialization.XmlEnumAttribute("MUR")]
        [System.ComponentModel.DescriptionAttribute("RUPIA MAURITIUSU")]
        Mur,
        
        [System.Xml.Serialization.XmlEnumAttribute("MVR")]
        [System.ComponentModel.DescriptionAttribute("RUPIA MALEDIWSKA")]
        Mvr,
        
        [System.Xml.Serialization.XmlEnumAttribute("MWK")]
        [System.ComponentModel.DescriptionAttribute("KWACHA MALAWIJSKA")]
        Mwk,
        
        [System.Xml.Serialization.XmlEnumAttribute("MXN")]
        [System.ComponentModel.DescriptionAttribute("PESO MEKSYKAŃSKIE")]
        Mxn,
        
        [System.Xml.Serialization.XmlEnumAttribute("MXV")]
        [System.ComponentModel.DescriptionAttribute("UNIDAD DE INVERSION (UDI) MEKSYKAŃSKIE")]
        Mxv,
        
        [System.Xml.Serialization.XmlEnumAttribute("MYR")]
        [System.ComponentModel.DescriptionAttribute("RINGGIT")]
        Myr,
        
        [System.Xml.Serialization.XmlEnumAttribute("MZN")]
        [System.ComponentModel.DescriptionAttribute("METICAL")]
        Mzn,
        
        [System.Xml.Serialization.XmlEnumAttribute("NAD")]
        [System.ComponentModel.DescriptionAttribute("DOLAR NAMIBIJSKI")]
        Nad,
        
        [System.Xml.Serialization.XmlEnumAttribute("NGN")]
        [System.ComponentModel.DescriptionAttribute("NAIRA")]
        Ngn,
        
        [System.Xml.Serialization.XmlEnumAttribute("NIO")]
        [System.ComponentModel.DescriptionAttribute("CORDOBA ORO")]
        Nio,
        
        [System.Xml.Serialization.XmlEnumAttribute("NOK")]
        [System.ComponentModel.DescriptionAttribute("KORONA NORWESKA")]
        Nok,
        
        [System.Xml.Serialization.XmlEnumAttribute("NPR")]
        [System.ComponentModel.DescriptionAttribute("RUPIA NEPALSKA")]
        Npr,
        
        [System.Xml.Serialization.XmlEnumAttribute("NZD")]
        [System.ComponentModel.DescriptionAttribute("DOLAR NOWOZELANDZKI")]
        Nzd,
        
        [System.Xml.Serialization.XmlEnumAttribute("OMR")]
        [System.ComponentModel.DescriptionAttribute("RIAL OMAŃSKI")]
        Omr,
        
        [System.Xml.Serialization.XmlEnumAttribute("PAB")]
        [System.ComponentModel.DescriptionAttribute("BALBOA")]
        Pab,
        
        [System.Xml.Serialization.XmlEnumAttribute("PEN")]
        [System.ComponentModel.DescriptionAttribute("SOL")]
        Pen,
        
        [System.Xml.Serialization.XmlEnumAttribute("PGK")]
        [System.ComponentModel.DescriptionAttribute("KINA")]
        Pgk,
        
        [System.Xml.Serialization.XmlEnumAttribute("PHP")]
        [System.ComponentModel.DescriptionAttribute("PESO FILIPIŃSKIE")]
        Php,
        
        [System.Xml.Serialization.XmlEnumAttribute("PKR")]
        [System.ComponentModel.DescriptionAttribute("RUPIA PAKISTAŃSKA")]
        Pkr,
        
        [System.Xml.Serialization.XmlEnumAttribute("PLN")]
        [System.ComponentModel.DescriptionAttribute("ZŁOTY")]
        Pln,
        
        [System.Xml.Serialization.XmlEnumAttribute("PYG")]
        [System.ComponentModel.DescriptionAttribute("GUARANI")]
        Pyg,
        
        [System.Xml.Serialization.XmlEnumAttribute("QAR")]
        [System.ComponentModel.DescriptionAttribute("RIAL KATARSKI")]
        Qar,
        
        [System.Xml.Serialization.XmlEnumAttribute("RON")]
        [System.ComponentModel.DescriptionAttribute("LEJ RUMUŃSKI")]
        Ron,
        
        [System.Xml.Serialization.XmlEnumAttribute("RSD")]
        [System.ComponentModel.DescriptionAttribute("DINAR SERBSKI")]
        Rsd,
        
        [System.Xml.Serialization.XmlEnumAttribute("RUB")]
        [System.ComponentModel.DescriptionAttribute("RUBEL ROSYJSKI")]
        Rub,
        
        [System.Xml.Serialization.XmlEnumAttribute("RWF")]
        [System.ComponentModel.DescriptionAttribute("FRANK RWANDYJSKI")]
        Rwf,
        
        [System.Xml.Serialization.XmlEnumAttribute("SAR")]
        [System.ComponentModel.DescriptionAttribute("RIAL SAUDYJSKI")]
        Sar,
        
        [System.Xml.Serialization.XmlEnumAttribute("SBD")]
        [System.ComponentModel.DescriptionAttribute("DOLAR WYSP SALOMONA")]
        Sbd,
        
        [System.Xml.Serialization.XmlEnumAttribute("SCR")]
        [System.ComponentModel.DescriptionAttribute("RUPIA SESZELSKA")]
        Scr,
        
        [System.Xml.Serialization.XmlEnumAttribute("SDG")]
        [System.ComponentModel.DescriptionAttribute("FUNT SUDAŃSKI")]
        Sdg,
        
        [System.Xml.Serialization.XmlEnumAttribute("SEK")]
        [System.ComponentModel.DescriptionAttribute("KORONA SZWEDZKA")]
        Sek,
        
        [System.Xml.Serialization.XmlEnumAttribute("SGD")]
        [System.ComponentModel.DescriptionAttribute("DOLAR SINGAPURSKI")]
        Sgd,
        
        [System.Xml.Serialization.XmlEnumAttribute("SHP")]
        [System.ComponentModel.DescriptionAttribute("FUNT ŚWIĘTEJ HELENY (ŚWIĘTA HELENA I WYSPA WNIEBOWSTĄPIENIA)")]
        Shp,
        
        [System.Xml.Serialization.XmlEnumAttribute("SLL")]
        [System.ComponentModel.DescriptionAttribute("LEONE")]
        Sll,
        
        [System.Xml.Serialization.XmlEnumAttribute("SOS")]
        [System.ComponentModel.DescriptionAttribute("SZYLING SOMALIJSKI")]
        Sos,
        
        [System.Xml.Serialization.XmlEnumAttribute("SRD")]
        [System.ComponentModel.DescriptionAttribute("DOLAR SURINAMSKI")]
        Srd,
        
        [System.Xml.Serialization.XmlEnumAttribute("SSP")]
        [System.ComponentModel.DescriptionAttribute("FUNT POŁUDNIOWOSUDAŃSKI")]
        Ssp,
        
        [System.Xml.Serialization.XmlEnumAttribute("STN")]
        [System.ComponentModel.DescriptionAttribute("DOBRA")]
        Stn,
        
        [System.Xml.Serialization.XmlEnumAttribute("SVC")]
        [System.ComponentModel.DescriptionAttribute("COLON SALWADORSKI (SV1)")]
        Svc,
        
        [System.Xml.Serialization.XmlEnumAttribute("SYP")]
        [System.ComponentModel.DescriptionAttribute("FUNT SYRYJSKI")]
        Syp,
        
        [System.Xml.Serialization.XmlEnumAttribute("SZL")]
        [System.ComponentModel.DescriptionAttribute("LILANGENI")]
        Szl,
        
        [System.Xml.Serialization.XmlEnumAttribute("THB")]
        [System.ComponentModel.DescriptionAttribute("BAT")]
        Thb,
        
        [System.Xml.Serialization.XmlEnumAttribute("TJS")]
        [System.ComponentModel.DescriptionAttribute("SOMONI")]
        Tjs,
        
        [System.Xml.Serialization.XmlEnumAttribute("TMT")]
        [System.ComponentModel.DescriptionAttribute("MANAT TURKMEŃSKI")]
        Tmt,
        
        [System.Xml.Serialization.XmlEnumAttribute("TND")]
        [System.ComponentModel.DescriptionAttribute("DINAR TUNEZYJSKI")]
        Tnd,
        
        [System.Xml.Serialization.XmlEnumAttribute("TOP")]
        [System.ComponentModel.DescriptionAttribute("PAANGA")]
        Top,
        
        [System.Xml.Serialization.XmlEnumAttribute("TRY")]
        [System.ComponentModel.DescriptionAttribute("LIRA TURECKA")]
        Try,
        
        [System.Xml.Serialization.XmlEnumAttribute("TTD")]
        [System.ComponentModel.DescriptionAttribute("DOLAR TRYNIDADU I TOBAGO")]
        Ttd,
        
        [System.Xml.Serialization.XmlEnumAttribute("TWD")]
        [System.ComponentModel.DescriptionAttribute("NOWY DOLAR TAJWAŃSKI")]
        Twd,
        
        [System.Xml.Serialization.XmlEnumAttribute("TZS")]
        [System.ComponentModel.DescriptionAttribute("SZYLING TANZAŃSKI")]
        Tzs,
        
        [System.Xml.Serialization.XmlEnumAttribute("UAH")]
        [System.ComponentModel.DescriptionAttribute("HRYWNA")]
        Uah,
        
        [System.Xml.Serialization.XmlEnumAttribute("UGX")]
        [System.ComponentModel.DescriptionAttribute("SZYLING UGANDYJSKI")]
        Ugx,
        
        [System.Xml.Serialization.XmlEnumAttribute("USD")]
        [System.ComponentModel.DescriptionAttribute("DOLAR AMERYKAŃSKI")]
        Usd,
        
        [System.Xml.Serialization.XmlEnumAttribute("USN")]
        [System.ComponentModel.DescriptionAttribute("DOLAR AMERYKAŃSKI (NEXT DAY)")]
        Usn,
        
        [System.Xml.Serialization.XmlEnumAttribute("UYI")]
        [System.ComponentModel.DescriptionAttribute("PESO EN UNIDADES INDEXADAS URUGWAJSKIE")]
        Uyi,
        
        [System.Xml.Serialization.XmlEnumAttribute("UYU")]
        [System.ComponentModel.DescriptionAttribute("PESO URUGWAJSKIE")]
        Uyu,
        
        [System.Xml.Serialization.XmlEnumAttribute("UYW")]
        [System.ComponentModel.DescriptionAttribute("PESO EN UNIDADES INDEXADAS URUGWAJSKIE")]
        Uyw,
        
        [System.Xml.Serialization.XmlEnumAttribute("UZS")]
        [System.ComponentModel.DescriptionAttribute("SUM")]
        Uzs,
        
        [System.Xml.Serialization.XmlEnumAttribute("VES")]
        [System.ComponentModel.DescriptionAttribute("BOLIWAR SOBERANO")]
        Ves,
        
        [System.Xml.Serialization.XmlEnumAttribute("VND")]
        [System.ComponentModel.DescriptionAttribute("DONG")]
        Vnd,
        
        [System.Xml.Serialization.XmlEnumAttribute("VUV")]
        [System.ComponentModel.DescriptionAttribute("VATU")]
        Vuv,
        
        [System.Xml.Serialization.XmlEnumAttribute("WST")]
        [System.ComponentModel.DescriptionAttribute("TALA")]
        Wst,
        
        [System.Xml.Serialization.XmlEnumAttribute("XAF")]
        [System.ComponentModel.DescriptionAttribute("FRANK CFA (BEAC)")]
        Xaf,
        
        [System.Xml.Serialization.XmlEnumAttribute("XAG")]
        [System.ComponentModel.DescriptionAttribute("SREBRO")]
        Xag,
        
        [System.Xml.Serialization.XmlEnumAttribute("XAU")]
        [System.ComponentModel.DescriptionAttribute("ZŁOTO")]
        Xau,
        
        [System.Xml.Serialization.XmlEnumAttribute("XBA")]
        [System.ComponentModel.DescriptionAttribute("BOND MARKETS UNIT EUROPEAN COMPOSITE UNIT (EURCO)")]
        Xba,
        
        [System.Xml.Serialization.XmlEnumAttribute("XBB")]
        [System.ComponentModel.DescriptionAttribute("BOND MARKETS UNIT EUROPEAN MONETARY UNIT (E.M.U.-6)")]
        Xbb,
        
        [System.Xml.Serialization.XmlEnumAttribute("XBC")]
        [System.ComponentModel.DescriptionAttribute("BOND MARKETS UNIT EUROPEAN UNIT OF ACCOUNT 9 (E.U.A.-9)")]
        Xbc,
        
        [System.Xml.Serialization.XmlEnumAttribute("XBD")]
        [System.ComponentModel.DescriptionAttribute("BOND MARKETS UNIT EUROPEAN UNIT OF ACCOUNT 17 (E.U.A.-17)")]
        Xbd,
        
        [System.Xml.Serialization.XmlEnumAttribute("XCD")]
        [System.ComponentModel.DescriptionAttribute("DOLAR WSCHODNIOKARAIBSKI")]
        Xcd,
        
        [System.Xml.Serialization.XmlEnumAttribute("XCG")]
        [System.ComponentModel.DescriptionAttribute("GULDEN KARAIBSKI")]
        Xcg,
        
        [System.Xml.Serialization.XmlEnumAttribute("XDR")]
        [System.ComponentModel.DescriptionAttribute("SDR MIĘDZYNARODOWY FUNDUSZ WALUTOWY")]
        Xdr,
        
        [System.Xml.Serialization.XmlEnumAttribute("XOF")]
        [System.ComponentModel.DescriptionAttribute("FRANK CFA (BCEAO)")]
        Xof,
        
        [System.Xml.Serialization.XmlEnumAttribute("XPD")]
        [System.ComponentModel.DescriptionAttribute("PALLAD")]
        Xpd,
        
        [System.Xml.Serialization.XmlEnumAttribute("XPF")]
        [System.ComponentModel.DescriptionAttribute("FRANK CFP")]
        Xpf,
        
        [System.Xml.Serialization.XmlEnumAttribute("XPT")]
        [System.ComponentModel.DescriptionAttribute("PLATYNA")]
        Xpt,
        
        [System.Xml.Serialization.XmlEnumAttribute("XSU")]
        [System.ComponentModel.DescriptionAttribute("SUCRE SISTEMA UNITARIO DE COMPENSACION REGIONAL DE PAGOS SUCRE")]
        Xsu,
        
        [System.Xml.Serialization.XmlEnumAttribute("XUA")]
        [System.ComponentModel.DescriptionAttribute("ADB UNIT OF ACCOUNT MEMBER COUNTRIES OF THE AFRICAN DEVELOPMENT BANK GROUP")]
        Xua,
        
        [System.Xml.Serialization.XmlEnumAttribute("XXX")]
        [System.ComponentModel.DescriptionAttribute("BRAK WALUTY")]
        Xxx,
        
        [System.Xml.Serialization.XmlEnumAttribute("YER")]
        [System.ComponentModel.DescriptionAttribute("RIAL JEMEŃSKI")]
        Yer,
        
        [System.Xml.Serialization.XmlEnumAttribute("ZAR")]
        [System.ComponentModel.DescriptionAttribute("RAND")]
        Zar,
        
        [System.Xml.Serialization.XmlEnumAttribute("ZMW")]
        [System.ComponentModel.DescriptionAttribute("KWACHA ZAMBIJSKA")]
        Zmw,
        
        [System.Xml.Serialization.XmlEnumAttribute("ZWL")]
        [System.ComponentModel.DescriptionAttribute("DOLAR ZIMBABWE")]
        Zwl,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TKodyKrajowUe", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    [System.ComponentModel.DescriptionAttribute("Kody krajów członkowskich Unii Europejskiej, w tym kod dla obszaru Irlandii Północnej")]
    public enum TKodyKrajowUe {
        
        [System.Xml.Serialization.XmlEnumAttribute("AT")]
        [System.ComponentModel.DescriptionAttribute("AUSTRIA")]
        At,
        
        [System.Xml.Serialization.XmlEnumAttribute("BE")]
        [System.ComponentModel.DescriptionAttribute("BELGIA")]
        Be,
        
        [System.Xml.Serialization.XmlEnumAttribute("BG")]
        [System.ComponentModel.DescriptionAttribute("BUŁGARIA")]
        Bg,
        
        [System.Xml.Serialization.XmlEnumAttribute("CY")]
        [System.ComponentModel.DescriptionAttribute("CYPR")]
        Cy,
        
        [System.Xml.Serialization.XmlEnumAttribute("CZ")]
        [System.ComponentModel.DescriptionAttribute("CZECHY")]
        Cz,
        
        [System.Xml.Serialization.XmlEnumAttribute("DK")]
        [System.ComponentModel.DescriptionAttribute("DANIA")]
        Dk,
        
        [System.Xml.Serialization.XmlEnumAttribute("EE")]
        [System.ComponentModel.DescriptionAttribute("ESTONIA")]
        Ee,
        
        [System.Xml.Serialization.XmlEnumAttribute("FI")]
        [System.ComponentModel.DescriptionAttribute("FINLANDIA")]
        Fi,
        
        [System.Xml.Serialization.XmlEnumAttribute("FR")]
        [System.ComponentModel.DescriptionAttribute("FRANCJA")]
        Fr,
        
        [System.Xml.Serialization.XmlEnumAttribute("DE")]
        [System.ComponentModel.DescriptionAttribute("NIEMCY")]
        De,
        
        [System.Xml.Serialization.XmlEnumAttribute("EL")]
        [System.ComponentModel.DescriptionAttribute("GRECJA")]
        El,
        
        [System.Xml.Serialization.XmlEnumAttribute("HR")]
        [System.ComponentModel.DescriptionAttribute("CHORWACJA")]
        Hr,
        
        [System.Xml.Serialization.XmlEnumAttribute("HU")]
        [System.ComponentModel.DescriptionAttribute("WĘGRY")]
        Hu,
        
        [System.Xml.Serialization.XmlEnumAttribute("IE")]
        [System.ComponentModel.DescriptionAttribute("IRLANDIA")]
        Ie,
        
        [System.Xml.Serialization.XmlEnumAttribute("IT")]
        [System.ComponentModel.DescriptionAttribute("WŁOCHY")]
        It,
        
        [System.Xml.Serialization.XmlEnumAttribute("LV")]
        [System.ComponentModel.DescriptionAttribute("ŁOTWA")]
        Lv,
        
        [System.Xml.Serialization.XmlEnumAttribute("LT")]
        [System.ComponentModel.DescriptionAttribute("LITWA")]
        Lt,
        
        [System.Xml.Serialization.XmlEnumAttribute("LU")]
        [System.ComponentModel.DescriptionAttribute("LUKSEMBURG")]
        Lu,
        
        [System.Xml.Serialization.XmlEnumAttribute("MT")]
        [System.ComponentModel.DescriptionAttribute("MALTA")]
        Mt,
        
        [System.Xml.Serialization.XmlEnumAttribute("NL")]
        [System.ComponentModel.DescriptionAttribute("HOLANDIA")]
        Nl,
        
        [System.Xml.Serialization.XmlEnumAttribute("PL")]
        [System.ComponentModel.DescriptionAttribute("POLSKA")]
        Pl,
        
        [System.Xml.Serialization.XmlEnumAttribute("PT")]
        [System.ComponentModel.DescriptionAttribute("PORTUGALIA")]
        Pt,
        
        [System.Xml.Serialization.XmlEnumAttribute("RO")]
        [System.ComponentModel.DescriptionAttribute("RUMUNIA")]
        Ro,
        
        [System.Xml.Serialization.XmlEnumAttribute("SK")]
        [System.ComponentModel.DescriptionAttribute("SŁOWACJA")]
        Sk,
        
        [System.Xml.Serialization.XmlEnumAttribute("SI")]
        [System.ComponentModel.DescriptionAttribute("SŁOWENIA")]
        Si,
        
        [System.Xml.Serialization.XmlEnumAttribute("ES")]
        [System.ComponentModel.DescriptionAttribute("HISZPANIA")]
        Es,
        
        [System.Xml.Serialization.XmlEnumAttribute("SE")]
        [System.ComponentModel.DescriptionAttribute("SZWECJA")]
        Se,
        
        [System.Xml.Serialization.XmlEnumAttribute("XI")]
        [System.ComponentModel.DescriptionAttribute("IRLANDIA PÓŁNOCNA")]
        Xi,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TStawkaPodatku", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    [System.ComponentModel.DescriptionAttribute("Stawka podatku")]
    public enum TStawkaPodatku {
        
        [System.Xml.Serialization.XmlEnumAttribute("23")]
        Item23,
        
        [System.Xml.Serialization.XmlEnumAttribute("22")]
        Item22,
        
        [System.Xml.Serialization.XmlEnumAttribute("8")]
        Item8,
        
        [System.Xml.Serialization.XmlEnumAttribute("7")]
        Item7,
        
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        Item5,
        
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Item4,
        
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
        
        [System.Xml.Serialization.XmlEnumAttribute("0 KR")]
        [System.ComponentModel.DescriptionAttribute("Stawka 0% w przypadku sprzedaży towarów i świadczenia usług na terytorium kraju (z wyłączeniem WDT i eksportu)")]
        Item0Kr,
        
        [System.Xml.Serialization.XmlEnumAttribute("0 WDT")]
        [System.ComponentModel.DescriptionAttribute("Stawka 0% w przypadku wewnątrzwspólnotowej dostawy towarów (WDT)")]
        Item0Wdt,
        
        [System.Xml.Serialization.XmlEnumAttribute("0 EX")]
        [System.ComponentModel.DescriptionAttribute("Stawka 0% w przypadku eksportu towarów")]
        Item0Ex,
        
        [System.Xml.Serialization.XmlEnumAttribute("zw")]
        [System.ComponentModel.DescriptionAttribute("zwolnione od podatku")]
        Zw,
        
        [System.Xml.Serialization.XmlEnumAttribute("oo")]
        [System.ComponentModel.DescriptionAttribute("odwrotne obciążenie")]
        Oo,
        
        [System.Xml.Serialization.XmlEnumAttribute("np I")]
        [System.ComponentModel.DescriptionAttribute("niepodlegające opodatkowaniu- dostawy towarów oraz świadczenia usług poza terytorium kraju, z wyłączeniem transakcji, o których mowa w art. 100 ust. 1 pkt 4 ustawy oraz OSS")]
        NpI,
        
        [System.Xml.Serialization.XmlEnumAttribute("np II")]
        [System.ComponentModel.DescriptionAttribute("niepodlegajace opodatkowaniu na terytorium kraju, świadczenie usług o których mowa w art. 100 ust. 1 pkt 4 ustawy")]
        NpIi,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TOznaczenieProcedury", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    [System.ComponentModel.DescriptionAttribute("Oznaczenia dotyczące procedur dla faktur")]
    public enum TOznaczenieProcedury {
        
        [System.Xml.Serialization.XmlEnumAttribute("WSTO_EE")]
        [System.ComponentModel.DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 2a rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        WstoEe,
        
        [System.Xml.Serialization.XmlEnumAttribute("IED")]
        [System.ComponentModel.DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 2b rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        Ied,
        
        [System.Xml.Serialization.XmlEnumAttribute("TT_D")]
        [System.ComponentModel.DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 5 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        TtD,
        
        [System.Xml.Serialization.XmlEnumAttribute("I_42")]
        [System.ComponentModel.DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 8 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        I42,
        
        [System.Xml.Serialization.XmlEnumAttribute("I_63")]
        [System.ComponentModel.DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 9 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        I63,
        
        [System.Xml.Serialization.XmlEnumAttribute("B_SPV")]
        [System.ComponentModel.DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 10 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        BSpv,
        
        [System.Xml.Serialization.XmlEnumAttribute("B_SPV_DOSTAWA")]
        [System.ComponentModel.DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 11 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        BSpvDostawa,
        
        [System.Xml.Serialization.XmlEnumAttribute("B_MPV_PROWIZJA")]
        [System.ComponentModel.DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 12 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        BMpvProwizja,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TOznaczenieProceduryZ", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    [System.ComponentModel.DescriptionAttribute("Oznaczenia dotyczące procedur dla zamówień")]
    public enum TOznaczenieProceduryZ {
        
        [System.Xml.Serialization.XmlEnumAttribute("WSTO_EE")]
        [System.ComponentModel.DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 2a rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        WstoEe,
        
        [System.Xml.Serialization.XmlEnumAttribute("IED")]
        [System.ComponentModel.DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 2b rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        Ied,
        
        [System.Xml.Serialization.XmlEnumAttribute("TT_D")]
        [System.ComponentModel.DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 5 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        TtD,
        
        [System.Xml.Serialization.XmlEnumAttribute("B_SPV")]
        [System.ComponentModel.DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 10 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        BSpv,
        
        [System.Xml.Serialization.XmlEnumAttribute("B_SPV_DOSTAWA")]
        [System.ComponentModel.DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 11 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        BSpvDostawa,
        
        [System.Xml.Serialization.XmlEnumAttribute("B_MPV_PROWIZJA")]
        [System.ComponentModel.DescriptionAttribute("Oznaczenie dotyczące procedury, o której mowa w § 10 ust. 4 pkt 12 rozporządzenia w sprawie szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji w zakresie podatku od towarów i usług")]
        BMpvProwizja,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TRodzajFaktury", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    [System.ComponentModel.DescriptionAttribute("Rodzaj faktury")]
    public enum TRodzajFaktury {
        
        [System.Xml.Serialization.XmlEnumAttribute("VAT")]
        [System.ComponentModel.DescriptionAttribute("Faktura podstawowa")]
        Vat,
        
        [System.Xml.Serialization.XmlEnumAttribute("KOR")]
        [System.ComponentModel.DescriptionAttribute("Faktura korygująca")]
        Kor,
        
        [System.Xml.Serialization.XmlEnumAttribute("ZAL")]
        [System.ComponentModel.DescriptionAttribute("Faktura dokumentująca otrzymanie zapłaty lub jej części przed dokonaniem czynności oraz faktura wystawiona w związku z art. 106f ust. 4 ustawy (faktura zaliczkowa)")]
        Zal,
        
        [System.Xml.Serialization.XmlEnumAttribute("ROZ")]
        [System.ComponentModel.DescriptionAttribute("Faktura wystawiona w związku z art. 106f ust. 3 ustawy")]
        Roz,
        
        [System.Xml.Serialization.XmlEnumAttribute("UPR")]
        [System.ComponentModel.DescriptionAttribute("Faktura, o której mowa w art. 106e ust. 5 pkt 3 ustawy")]
        Upr,
        
        [System.Xml.Serialization.XmlEnumAttribute("KOR_ZAL")]
        [System.ComponentModel.DescriptionAttribute("Faktura korygująca fakturę dokumentującą otrzymanie zapłaty lub jej części przed dokonaniem czynności oraz fakturę wystawioną w związku z art. 106f ust. 4 ustawy (faktura korygująca fakturę zaliczkową)")]
        KorZal,
        
        [System.Xml.Serialization.XmlEnumAttribute("KOR_ROZ")]
        [System.ComponentModel.DescriptionAttribute("Faktura korygująca fakturę wystawioną w związku z art. 106f ust. 3 ustawy")]
        KorRoz,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TStatusInfoPodatnika", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    [System.ComponentModel.DescriptionAttribute("Status podatnika")]
    public enum TStatusInfoPodatnika {
        
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        [System.ComponentModel.DescriptionAttribute("Podatnik znajdujący się w stanie likwidacji")]
        Item1,
        
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        [System.ComponentModel.DescriptionAttribute("Podatnik, który jest w trakcie postępowania restrukturyzacyjnego")]
        Item2,
        
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        [System.ComponentModel.DescriptionAttribute("Podatnik znajdujący się w stanie upadłości")]
        Item3,
        
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        [System.ComponentModel.DescriptionAttribute("Przedsiębiorstwo w spadku")]
        Item4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TRolaPodmiotu3", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    [System.ComponentModel.DescriptionAttribute("Rola podmiotu trzeciego")]
    public enum TRolaPodmiotu3 {
        
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        [System.ComponentModel.DescriptionAttribute("Faktor - w przypadku gdy na fakturze występują dane faktora")]
        Item1,
        
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        [System.ComponentModel.DescriptionAttribute("Odbiorca - w przypadku gdy na fakturze występują dane jednostek wewnętrznych, oddziałów, wyodrębnionych w ramach nabywcy, które same nie stanowią nabywcy w rozumieniu ustawy")]
        Item2,
        
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        [System.ComponentModel.DescriptionAttribute("Podmiot pierwotny - w przypadku gdy na fakturze występują dane podmiotu będącego w stosunku do podatnika podmiotem przejętym lub przekształconym, który dokonywał dostawy lub świadczył usługę. Z wyłączeniem przypadków, o których mowa w art. 106j ust.2 pkt 3 ustawy, gdy dane te wykazywane są w części Podmiot1K")]
        Item3,
        
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        [System.ComponentModel.DescriptionAttribute("Dodatkowy nabywca - w przypadku gdy na fakturze występują dane kolejnych (innych niż wymieniony w części Podmiot2) nabywców")]
        Item4,
        
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        [System.ComponentModel.DescriptionAttribute("Wystawca faktury - w przypadku gdy na fakturze występują dane podmiotu wystawiającego fakturę w imieniu podatnika. Nie dotyczy przypadku, gdy wystawcą faktury jest nabywca")]
        Item5,
        
        [System.Xml.Serialization.XmlEnumAttribute("6")]
        [System.ComponentModel.DescriptionAttribute("Dokonujący płatności - w przypadku gdy na fakturze występują dane podmiotu regulującego zobowiązanie w miejsce nabywcy")]
        Item6,
        
        [System.Xml.Serialization.XmlEnumAttribute("7")]
        [System.ComponentModel.DescriptionAttribute("Jednostka samorządu terytorialnego - wystawca")]
        Item7,
        
        [System.Xml.Serialization.XmlEnumAttribute("8")]
        [System.ComponentModel.DescriptionAttribute("Jednostka samorządu terytorialnego - odbiorca")]
        Item8,
        
        [System.Xml.Serialization.XmlEnumAttribute("9")]
        [System.ComponentModel.DescriptionAttribute("Członek grupy VAT - wystawca")]
        Item9,
        
        [System.Xml.Serialization.XmlEnumAttribute("10")]
        [System.ComponentModel.DescriptionAttribute("Członek grupy VAT - odbiorca")]
        Item10,
        
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        [System.ComponentModel.DescriptionAttribute("Pracownik")]
        Item11,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TRolaPodmiotuUpowaznionego", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    [System.ComponentModel.DescriptionAttribute("Rola podmiotu upoważnionego")]
    public enum TRolaPodmiotuUpowaznionego {
        
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        [System.ComponentModel.DescriptionAttribute("Organ egzekucyjny - w przypadku, o którym mowa w art. 106c pkt 1 ustawy")]
        Item1,
        
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        [System.ComponentModel.DescriptionAttribute("Komornik sądowy - w przypadku, o którym mowa w art. 106c pkt 2 ustawy")]
        Item2,
        
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        [System.ComponentModel.DescriptionAttribute("Przedstawiciel podatkowy - w przypadku gdy na fakturze występują dane przedstawiciela podatkowego, o którym mowa w art. 18a - 18d ustawy")]
        Item3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TRodzajTransportu", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    [System.ComponentModel.DescriptionAttribute("Rodzaj transportu")]
    public enum TRodzajTransportu {
        
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        [System.ComponentModel.DescriptionAttribute("Transport morski")]
        Item1,
        
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        [System.ComponentModel.DescriptionAttribute("Transport kolejowy")]
        Item2,
        
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        [System.ComponentModel.DescriptionAttribute("Transport drogowy")]
        Item3,
        
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        [System.ComponentModel.DescriptionAttribute("Transport lotniczy")]
        Item4,
        
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        [System.ComponentModel.DescriptionAttribute("Przesyłka pocztowa")]
        Item5,
        
        [System.Xml.Serialization.XmlEnumAttribute("7")]
        [System.ComponentModel.DescriptionAttribute("Stałe instalacje przesyłowe")]
        Item7,
        
        [System.Xml.Serialization.XmlEnumAttribute("8")]
        [System.ComponentModel.DescriptionAttribute("Żegluga śródlądowa")]
        Item8,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TLadunek", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    [System.ComponentModel.DescriptionAttribute("Typy ładunków")]
    public enum TLadunek {
        
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        [System.ComponentModel.DescriptionAttribute("Bańka")]
        Item1,
        
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        [System.ComponentModel.DescriptionAttribute("Beczka")]
        Item2,
        
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        [System.ComponentModel.DescriptionAttribute("Butla")]
        Item3,
        
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        [System.ComponentModel.DescriptionAttribute("Karton")]
        Item4,
        
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        [System.ComponentModel.DescriptionAttribute("Kanister")]
        Item5,
        
        [System.Xml.Serialization.XmlEnumAttribute("6")]
        [System.ComponentModel.DescriptionAttribute("Klatka")]
        Item6,
        
        [System.Xml.Serialization.XmlEnumAttribute("7")]
        [System.ComponentModel.DescriptionAttribute("Kontener")]
        Item7,
        
        [System.Xml.Serialization.XmlEnumAttribute("8")]
        [System.ComponentModel.DescriptionAttribute("Kosz/koszyk")]
        Item8,
        
        [System.Xml.Serialization.XmlEnumAttribute("9")]
        [System.ComponentModel.DescriptionAttribute("Łubianka")]
        Item9,
        
        [System.Xml.Serialization.XmlEnumAttribute("10")]
        [System.ComponentModel.DescriptionAttribute("Opakowanie zbiorcze")]
        Item10,
        
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        [System.ComponentModel.DescriptionAttribute("Paczka")]
        Item11,
        
        [System.Xml.Serialization.XmlEnumAttribute("12")]
        [System.ComponentModel.DescriptionAttribute("Pakiet")]
        Item12,
        
        [System.Xml.Serialization.XmlEnumAttribute("13")]
        [System.ComponentModel.DescriptionAttribute("Paleta")]
        Item13,
        
        [System.Xml.Serialization.XmlEnumAttribute("14")]
        [System.ComponentModel.DescriptionAttribute("Pojemnik")]
        Item14,
        
        [System.Xml.Serialization.XmlEnumAttribute("15")]
        [System.ComponentModel.DescriptionAttribute("Pojemnik do ładunków masowych stałych")]
        Item15,
        
        [System.Xml.Serialization.XmlEnumAttribute("16")]
        [System.ComponentModel.DescriptionAttribute("Pojemnik do ładunków masowych w postaci płynnej")]
        Item16,
        
        [System.Xml.Serialization.XmlEnumAttribute("17")]
        [System.ComponentModel.DescriptionAttribute("Pudełko")]
        Item17,
        
        [System.Xml.Serialization.XmlEnumAttribute("18")]
        [System.ComponentModel.DescriptionAttribute("Puszka")]
        Item18,
        
        [System.Xml.Serialization.XmlEnumAttribute("19")]
        [System.ComponentModel.DescriptionAttribute("Skrzynia")]
        Item19,
        
        [System.Xml.Serialization.XmlEnumAttribute("20")]
        [System.ComponentModel.DescriptionAttribute("Worek")]
        Item20,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TRachunekWlasnyBanku", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    [System.ComponentModel.DescriptionAttribute("Typy rachunków własnych")]
    public enum TRachunekWlasnyBanku {
        
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        [System.ComponentModel.DescriptionAttribute("Rachunek banku lub rachunek spółdzielczej kasy oszczędnościowo-kredytowej służący do dokonywania rozliczeń z tytułu nabywanych przez ten bank lub tę kasę wierzytelności pieniężnych")]
        Item1,
        
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        [System.ComponentModel.DescriptionAttribute("Rachunek banku lub rachunek spółdzielczej kasy oszczędnościowo-kredytowej wykorzystywany przez ten bank lub tę kasę do pobrania należności od nabywcy towarów lub usług za dostawę towarów lub świadczenie usług, potwierdzone fakturą, i przekazania jej w całości albo części dostawcy towarów lub usługodawcy")]
        Item2,
        
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        [System.ComponentModel.DescriptionAttribute("Rachunek banku lub rachunek spółdzielczej kasy oszczędnościowo-kredytowej prowadzony przez ten bank lub tę kasę w ramach gospodarki własnej, niebędący rachunkiem rozliczeniowym")]
        Item3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TNaglowekWariantFormularza", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum TNaglowekWariantFormularza {
        
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
    }
}
