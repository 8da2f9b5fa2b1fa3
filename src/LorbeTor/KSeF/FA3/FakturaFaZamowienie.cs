using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace LorbeTor.KSeF.FA3 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaZamowienie", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FakturaFaZamowienie {

        private decimal _wartoscZamowienia;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<FakturaFaZamowienieZamowienieWiersz> _zamowienieWiersz;

        [Description("Wartość zamówienia lub umowy z uwzględnieniem kwoty podatku")]
        [RegularExpression("-?([1-9]\\d{0,15}|0)(\\.\\d{1,2})?")]
        [Required(AllowEmptyStrings=true)]
        [XmlElementAttribute("WartoscZamowienia")]
        public decimal WartoscZamowienia {
            get {
                return this._wartoscZamowienia;
            }
            set {
                _wartoscZamowienia = value;
            }
        }

        [Description("Szczegółowe pozycje zamówienia lub umowy w walucie, w której wystawiono fakturę zaliczkową")]
        [Required(AllowEmptyStrings=true)]
        [XmlElementAttribute("ZamowienieWiersz")]
        public System.Collections.ObjectModel.Collection<FakturaFaZamowienieZamowienieWiersz> ZamowienieWiersz {
            get {
                return this._zamowienieWiersz;
            }
            private set {
                _zamowienieWiersz = value;
            }
        }

        public FakturaFaZamowienie() {
            _zamowienieWiersz = new System.Collections.ObjectModel.Collection<FakturaFaZamowienieZamowienieWiersz>();
        }
    }
}
