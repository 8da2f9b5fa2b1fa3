namespace LorbeTor.KSeF.FA3 {
    using System.Xml.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaPodmiot2Gv", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    public enum FakturaPodmiot2Gv {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="1")]
        [System.ComponentModel.DescriptionAttribute("Tak")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="2")]
        [System.ComponentModel.DescriptionAttribute("Nie")]
        Item2,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaZalacznikBlokDanychTabelaTNaglowekKolTyp", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    public enum FakturaZalacznikBlokDanychTabelaTNaglowekKolTyp {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("date")]
        Date,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("datetime")]
        Datetime,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("dec")]
        Dec,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("int")]
        Int,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("time")]
        Time,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("txt")]
        Txt,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaPodmiot2Jst", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    public enum FakturaPodmiot2Jst {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="1")]
        [System.ComponentModel.DescriptionAttribute("Tak")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="2")]
        [System.ComponentModel.DescriptionAttribute("Nie")]
        Item2,
    }
}
