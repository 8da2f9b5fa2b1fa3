namespace LorbeTor.KSeF.FA3 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TGTU", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    [System.ComponentModel.DescriptionAttribute("Oznaczenie dotyczące dostawy towarów i świadczenia usług")]
    public enum Tgtu {
        
        [System.Xml.Serialization.XmlEnumAttribute("GTU_01")]
        [System.ComponentModel.DescriptionAttribute("Dostawa towarów, o których mowa w § 10 ust. 3 pkt 1 lit. a rozporządzenia w sprawie" +
            " szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji" +
            " w zakresie podatku od towarów i usług")]
        Gtu01,
        
        [System.Xml.Serialization.XmlEnumAttribute("GTU_02")]
        [System.ComponentModel.DescriptionAttribute("Dostawa towarów, o których mowa w § 10 ust. 3 pkt 1 lit. b rozporządzenia w sprawie" +
            " szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji" +
            " w zakresie podatku od towarów i usług")]
        Gtu02,
        
        [System.Xml.Serialization.XmlEnumAttribute("GTU_03")]
        [System.ComponentModel.DescriptionAttribute("Dostawa towarów, o których mowa w § 10 ust. 3 pkt 1 lit. c rozporządzenia w sprawie" +
            " szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji" +
            " w zakresie podatku od towarów i usług")]
        Gtu03,
        
        [System.Xml.Serialization.XmlEnumAttribute("GTU_04")]
        [System.ComponentModel.DescriptionAttribute("Dostawa towarów, o których mowa w § 10 ust. 3 pkt 1 lit. d rozporządzenia w sprawie" +
            " szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji" +
            " w zakresie podatku od towarów i usług")]
        Gtu04,
        
        [System.Xml.Serialization.XmlEnumAttribute("GTU_05")]
        [System.ComponentModel.DescriptionAttribute("Dostawa towarów, o których mowa w § 10 ust. 3 pkt 1 lit. e rozporządzenia w sprawie" +
            " szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji" +
            " w zakresie podatku od towarów i usług")]
        Gtu05,
        
        [System.Xml.Serialization.XmlEnumAttribute("GTU_06")]
        [System.ComponentModel.DescriptionAttribute("Dostawa towarów, o których mowa w § 10 ust. 3 pkt 1 lit. f rozporządzenia w sprawie" +
            " szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji" +
            " w zakresie podatku od towarów i usług")]
        Gtu06,
        
        [System.Xml.Serialization.XmlEnumAttribute("GTU_07")]
        [System.ComponentModel.DescriptionAttribute("Dostawa towarów, o których mowa w § 10 ust. 3 pkt 1 lit. g rozporządzenia w sprawie" +
            " szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji" +
            " w zakresie podatku od towarów i usług")]
        Gtu07,
        
        [System.Xml.Serialization.XmlEnumAttribute("GTU_08")]
        [System.ComponentModel.DescriptionAttribute("Dostawa towarów, o których mowa w § 10 ust. 3 pkt 1 lit. h rozporządzenia w sprawie" +
            " szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji" +
            " w zakresie podatku od towarów i usług")]
        Gtu08,
        
        [System.Xml.Serialization.XmlEnumAttribute("GTU_09")]
        [System.ComponentModel.DescriptionAttribute("Dostawa towarów, o których mowa w § 10 ust. 3 pkt 1 lit. i rozporządzenia w sprawie" +
            " szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji" +
            " w zakresie podatku od towarów i usług")]
        Gtu09,
        
        [System.Xml.Serialization.XmlEnumAttribute("GTU_10")]
        [System.ComponentModel.DescriptionAttribute("Dostawa towarów, o których mowa w § 10 ust. 3 pkt 1 lit. j rozporządzenia w sprawie" +
            " szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidencji" +
            " w zakresie podatku od towarów i usług")]
        Gtu10,
        
        [System.Xml.Serialization.XmlEnumAttribute("GTU_11")]
        [System.ComponentModel.DescriptionAttribute("Świadczenie usług, o których mowa w § 10 ust. 3 pkt 2 lit. a rozporządzenia w sprawi" +
            "e szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidenc" +
            "ji w zakresie podatku od towarów i usług")]
        Gtu11,
        
        [System.Xml.Serialization.XmlEnumAttribute("GTU_12")]
        [System.ComponentModel.DescriptionAttribute("Świadczenie usług, o których mowa w § 10 ust. 3 pkt 2 lit. b rozporządzenia w sprawi" +
            "e szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidenc" +
            "ji w zakresie podatku od towarów i usług")]
        Gtu12,
        
        [System.Xml.Serialization.XmlEnumAttribute("GTU_13")]
        [System.ComponentModel.DescriptionAttribute("Świadczenie usług, o których mowa w § 10 ust. 3 pkt 2 lit. c rozporządzenia w sprawi" +
            "e szczegółowego zakresu danych zawartych w deklaracjach podatkowych i w ewidenc" +
            "ji w zakresie podatku od towarów i usług")]
        Gtu13,
    }
}
