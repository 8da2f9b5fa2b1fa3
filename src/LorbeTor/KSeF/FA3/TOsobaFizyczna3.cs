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
    [XmlType(TypeName = "TOsobaFizyczna3", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/01/05/eD/DefinicjeTypy/")]
    [Description("Podstawowy zestaw danych o osobie fizycznej z identyfikatorem NIP albo PESEL - bez elementu Poczta w adresie polskim")]
    public class TOsobaFizyczna3
    {

        private TIdentyfikatorOsobyFizycznej1 osobaFizycznaField;

        private TOsobaFizyczna3AdresZamieszkania adresZamieszkaniaField;

        [XmlElement("OsobaFizyczna")]
        [Required(AllowEmptyStrings = true)]
        public TIdentyfikatorOsobyFizycznej1 OsobaFizyczna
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
        public TOsobaFizyczna3AdresZamieszkania AdresZamieszkania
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
