namespace LorbeTor.KSeF.FA3
{

    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DescriptionAttribute("Symbol wzoru formularza")]
    [System.Xml.Serialization.XmlTypeAttribute("TKodFormularza", Namespace = "http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum TKodFormularza
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("FA")]
        Fa,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DescriptionAttribute("Określa, czy to jest złożenie, czy korekta dokumentu")]
    [System.Xml.Serialization.XmlTypeAttribute("TCelZlozenia", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/01/05/eD/DefinicjeTypy/")]
    public enum TCelZlozenia
    {
        
        /// <remarks/>
        [System.ComponentModel.DescriptionAttribute("złożenie po raz pierwszy deklaracji za dany okres")]
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.ComponentModel.DescriptionAttribute("korekta deklaracji za dany okres")]
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DescriptionAttribute("Typy form płatności")]
    [System.Xml.Serialization.XmlTypeAttribute("TFormaPlatnosci", Namespace = "http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum TFormaPlatnosci
    {

        /// <remarks/>
        [System.ComponentModel.DescriptionAttribute("Gotówka")]
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1 = 0,

        /// <remarks/>
        [System.ComponentModel.DescriptionAttribute("Karta")]
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2 = 1,

        /// <remarks/>
        [System.ComponentModel.DescriptionAttribute("Bon")]
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3 = 2,

        /// <remarks/>
        [System.ComponentModel.DescriptionAttribute("Czek")]
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Item4 = 3,

        /// <remarks/>
        [System.ComponentModel.DescriptionAttribute("Kredyt")]
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        Item5 = 4,

        /// <remarks/>
        [System.ComponentModel.DescriptionAttribute("Przelew")]
        [System.Xml.Serialization.XmlEnumAttribute("6")]
        Item6 = 5,

        /// <remarks/>
        [System.ComponentModel.DescriptionAttribute("Mobilna")]
        [System.Xml.Serialization.XmlEnumAttribute("7")]
        Item7 = 6,
    }
}
