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
    [XmlType(TypeName = "TIdentyfikatorOsobyNiefizycznej", Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/01/05/eD/DefinicjeTypy/")]
    [Description("Podstawowy zestaw danych identyfikacyjnych o osobie niefizycznej")]
    public class TIdentyfikatorOsobyNiefizycznej
    {

        private string nipField;

        private string pelnaNazwaField;

        private string regonField;

        [XmlElement("NIP")]
        [RegularExpression("[1-9]((\\d[1-9])|([1-9]\\d))\\d{7}")]
        [Required(AllowEmptyStrings = true)]
        [Description("Identyfikator podatkowy NIP")]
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

        [XmlElement("PelnaNazwa")]
        [MinLength(1)]
        [MaxLength(240)]
        [Required(AllowEmptyStrings = false)]
        [Description("Pełna nazwa")]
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

        [XmlElement("REGON")]
        [RegularExpression("(\\d{9})|(\\d{14})")]
        [Description("Numer REGON")]
        public string Regon
        {
            get
            {
                return this.regonField;
            }
            set
            {
                this.regonField = value;
            }
        }
    }
}
