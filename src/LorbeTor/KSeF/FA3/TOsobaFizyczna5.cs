using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

using System.ComponentModel.DataAnnotations;
namespace LorbeTor.KSeF.FA3
{

    [GeneratedCode("XmlSchemaClassGenerator", "3.0.1215.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(TypeName = "TOsobaFizyczna5", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/01/05/eD/DefinicjeTypy/")]
    [Description("Podstawowy zestaw danych o osobie fizycznej - bez elementu Poczta w adresie polskim")]
    public class TOsobaFizyczna5
    {

        private TIdentyfikatorOsobyFizycznej osobaFizycznaField;

        private TOsobaFizyczna5AdresZamieszkania adresZamieszkaniaField;

        [XmlElement("OsobaFizyczna")]
        [Required(AllowEmptyStrings = true)]
        public TIdentyfikatorOsobyFizycznej OsobaFizyczna
        {
            get
            {
                return this.osobaFizycznaField;
            }
            set
            {
                this.osobaFizycznaField = value;
            }
        }

        [XmlElement("AdresZamieszkania")]
        [Required(AllowEmptyStrings = true)]
        public TOsobaFizyczna5AdresZamieszkania AdresZamieszkania
        {
            get
            {
                return this.adresZamieszkaniaField;
            }
            set
            {
                this.adresZamieszkaniaField = value;
            }
        }
    }
}
