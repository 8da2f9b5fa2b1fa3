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
    [XmlTypeAttribute("FakturaPodmiot3DaneKontaktowe", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    public class FakturaPodmiot3DaneKontaktowe {
        
        private string emailField;
        
        private string telefonField;
        
        [DescriptionAttribute("Adres e-mail podmiotu trzeciego")]
        [XmlElementAttribute("Email")]
        [MinLength(3)]
        [MaxLength(255)]
        [RegularExpression("(.)+@(.)+")]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        [DescriptionAttribute("Numer telefonu podmiotu trzeciego")]
        [XmlElementAttribute("Telefon")]
        [MinLength(1)]
        [MaxLength(16)]
        public string Telefon {
            get {
                return this.telefonField;
            }
            set {
                this.telefonField = value;
            }
        }
    }
}
