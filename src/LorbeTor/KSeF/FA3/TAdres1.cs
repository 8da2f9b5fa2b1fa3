using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Xml.Serialization;

namespace LorbeTor.KSeF.FA3
{

    /// <remarks />
    [Serializable]
    [Description("Dane określające adres - bez elementu Poczta w adresie polskim")]
    [GeneratedCode("XmlSchemaClassGenerator", "3.0.1215.0")]
    [XmlInclude(typeof (TOsobaFizyczna3AdresZamieszkania))]
    [XmlInclude(typeof (TOsobaFizyczna4AdresZamieszkania))]
    [XmlInclude(typeof (TOsobaFizyczna5AdresZamieszkania))]
    [XmlInclude(typeof (TOsobaFizycznaPelna1AdresZamieszkania))]
    [XmlInclude(typeof (TOsobaNiefizyczna1AdresSiedziby))]
    [XmlInclude(typeof (TOsobaNiefizyczna2AdresSiedziby))]
    [XmlInclude(typeof (TOsobaNiefizycznaPelna1AdresSiedziby))]
    [XmlInclude(typeof (TPodmiotDowolny1AdresZamieszkaniaSiedziby))]
    [XmlInclude(typeof (TPodmiotDowolny2AdresZamieszkaniaSiedziby))]
    [XmlInclude(typeof (TPodmiotDowolnyPelny1AdresZamieszkaniaSiedziby))]
    [DebuggerStepThrough]
    [XmlType("TAdres1",
        Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/01/05/eD/DefinicjeTypy/")]
    [DesignerCategory("code")]
    public class TAdres1 {
        private TAdresPolski1 adresPol;
        private TAdresZagraniczny adresZagr;

        /// <remarks />
        [XmlElement("AdresPol")]
        public TAdresPolski1 AdresPol {
            get { return this.adresPol; }
            set { this.adresPol = value; }
        }

        /// <remarks />
        [XmlElement("AdresZagr")]
        public TAdresZagraniczny AdresZagr {
            get { return this.adresZagr; }
            set { this.adresZagr = value; }
        }
    }
}
