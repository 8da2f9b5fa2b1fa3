namespace LorbeTor.KSeF.FA3
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute("FakturaPodmiotUpowaznionyDaneKontaktowe", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    public class FakturaPodmiotUpowaznionyDaneKontaktowe {
        
        private string emailPUField;
        
        private string telefonPUField;
        
        [DescriptionAttribute("Adres e-mail podmiotu upoważnionego")]
        [XmlElementAttribute("EmailPU")]
        [MinLength(3)]
        [MaxLength(255)]
        [RegularExpression("(.)+@(.)+")]
        public string EmailPu {
            get {
                return this.emailPUField;
            }
            set {
                this.emailPUField = value;
            }
        }
        
        [DescriptionAttribute("Numer telefonu podmiotu upoważnionego")]
        [XmlElementAttribute("TelefonPU")]
        [MinLength(1)]
        [MaxLength(16)]
        public string TelefonPu {
            get {
                return this.telefonPUField;
            }
            set {
                this.telefonPUField = value;
            }
        }
    }
}
