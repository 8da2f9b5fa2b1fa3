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
    [XmlType(TypeName = "TPodmiotDowolnyBezAdresu3", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/01/05/eD/DefinicjeTypy/")]
    [XmlInclude(typeof(TPodmiotDowolny2))]
    [Description("Skrócony zestaw danych o osobie fizycznej lub niefizycznej z identyfikatorem NIP - bez elementu numer REGON dla osoby niefizycznej")]
    public class TPodmiotDowolnyBezAdresu3
    {

        private TIdentyfikatorOsobyFizycznej2 osobaFizycznaField;

        private TIdentyfikatorOsobyNiefizycznej1 osobaNiefizycznaField;

        [XmlElement("OsobaFizyczna")]
        public TIdentyfikatorOsobyFizycznej2 OsobaFizyczna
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

        [XmlElement("OsobaNiefizyczna")]
        public TIdentyfikatorOsobyNiefizycznej1 OsobaNiefizyczna
        {
            get
            {
                return this.osobaNiefizycznaField;
            }
            set
            {
                this.osobaNiefizycznaField = value;
            }
        }
    }
}
