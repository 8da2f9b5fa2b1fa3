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
    [XmlType(TypeName = "TIdentyfikatorOsobyNiefizycznejZagranicznej", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/01/05/eD/DefinicjeTypy/")]
    [Description("Zestaw danych identyfikacyjnych dla osoby niefizycznej zagranicznej")]
    public class TIdentyfikatorOsobyNiefizycznejZagranicznej
    {

        private string pelnaNazwaField;

        private string skroconaNazwaField;

        private string nipField;

        [XmlElement("PelnaNazwa")]
        [MinLength(1)]
        [MaxLength(240)]
        [Required(AllowEmptyStrings = false)]
        [Description("Pełna nazwa [Name]")]
        public string PelnaNazwa
        {
            get
            {
                return this.pelnaNazwaField;
            }
            set
            {
                this.pelnaNazwaField = value;
            }
        }

        [XmlElement("SkroconaNazwa")]
        [MinLength(1)]
        [MaxLength(70)]
        [Description("Nazwa skrócona [Short Name]")]
        public string SkroconaNazwa
        {
            get
            {
                return this.skroconaNazwaField;
            }
            set
            {
                this.skroconaNazwaField = value;
            }
        }

        [XmlElement("NIP")]
        [RegularExpression("[1-9]((\\d[1-9])|([1-9]\\d))\\d{7}")]
        [Description("Identyfikator podatkowy NIP [Tax Identification Number (NIP)]")]
        public string Nip
        {
            get
            {
                return this.nipField;
            }
            set
            {
                this.nipField = value;
            }
        }
    }
}
