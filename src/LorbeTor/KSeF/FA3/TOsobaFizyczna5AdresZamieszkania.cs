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
    [XmlType(TypeName = "TOsobaFizyczna5AdresZamieszkania", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/01/05/eD/DefinicjeTypy/")]
    public class TOsobaFizyczna5AdresZamieszkania : TAdres1
    {
        [Required(AllowEmptyStrings = true)]
        [XmlAttribute("rodzajAdresu")]
        public string RodzajAdresu
        {
            get
            {
                return this.rodzajAdresuField;
            }
            set
            {
                this.rodzajAdresuField = value;
            }
        }

        [XmlIgnore] private string rodzajAdresuField = "RAD";
    }
}
