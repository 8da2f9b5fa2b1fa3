namespace LorbeTor.KSeF.FA3
{
    using System.Xml.Serialization;





    /// <summary>
    /// rozliczenie faktury  
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaRozliczenie", AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public class FakturaFaRozliczenie
    {

        private System.Collections.ObjectModel.Collection<FakturaFaRozliczenieObciazenia> obciazeniaField;

        private decimal sumaObciazenField;

        private bool sumaObciazenSpecified;

        private System.Collections.ObjectModel.Collection<FakturaFaRozliczenieOdliczenia> odliczeniaField;

        private decimal sumaOdliczenField;

        private bool sumaOdliczenSpecified;

        private decimal doZaplatyField;

        private bool doZaplatySpecified;

        private decimal doRozliczeniaField;

        private bool doRozliczeniaSpecified;

        /// <summary>
        /// Konstruktor domyślny
        /// </summary>
        public FakturaFaRozliczenie()
        {
            this.obciazeniaField = new System.Collections.ObjectModel.Collection<FakturaFaRozliczenieObciazenia>();
            this.odliczeniaField = new System.Collections.ObjectModel.Collection<FakturaFaRozliczenieOdliczenia>();
        }

        /// <summary>
        /// Obciążenia
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Obciazenia")]
        [System.ComponentModel.Description("Obciążenia")]
        public System.Collections.ObjectModel.Collection<FakturaFaRozliczenieObciazenia> Obciazenia
        {
            get
            {
                return this.obciazeniaField;
            }
            private set
            {
                this.obciazeniaField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ObciazeniaSpecified
        {
            get
            {
                return this.Obciazenia.Count != 0;
            }
        }

        /// <summary>
        /// Suma obciążeń
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SumaObciazen")]
        [System.ComponentModel.Description("Suma obciążeń")]
        [System.ComponentModel.DataAnnotations.RegularExpression("-?([1-9]\\d{0,15}|0)(\\.\\d{1,2})?")]
        public decimal SumaObciazen
        {
            get
            {
                return this.sumaObciazenField;
            }
            set
            {
                this.sumaObciazenField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SumaObciazenSpecified
        {
            get
            {
                return this.sumaObciazenSpecified;
            }
            set
            {
                this.sumaObciazenSpecified = value;
            }
        }

        /// <summary>
        /// Odliczenia
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Odliczenia")]
        [System.ComponentModel.Description("Odliczenia")]
        public System.Collections.ObjectModel.Collection<FakturaFaRozliczenieOdliczenia> Odliczenia
        {
            get
            {
                return this.odliczeniaField;
            }
            private set
            {
                this.odliczeniaField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OdliczeniaSpecified
        {
            get
            {
                return this.Odliczenia.Count != 0;
            }
        }

        /// <summary>
        /// Suma odliczeń
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SumaOdliczen")]
        [System.ComponentModel.Description("Suma odliczeń")]
        [System.ComponentModel.DataAnnotations.RegularExpression("-?([1-9]\\d{0,15}|0)(\\.\\d{1,2})?")]
        public decimal SumaOdliczen
        {
            get
            {
                return this.sumaOdliczenField;
            }
            set
            {
                this.sumaOdliczenField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SumaOdliczenSpecified
        {
            get
            {
                return this.sumaOdliczenSpecified;
            }
            set
            {
                this.sumaOdliczenSpecified = value;
            }
        }

        /// <summary>
        /// Kwota należności do zapłaty równa polu P_15 powiększonemu o Obciazenia i pomniejszonemu o Odliczenia
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DoZaplaty")]
        [System.ComponentModel.Description("Kwota należności do zapłaty równa polu P_15 powiększonemu o Obciazenia i pomniejszonem" +
            "u o Odliczenia")]
        [System.ComponentModel.DataAnnotations.RegularExpression("-?([1-9]\\d{0,15}|0)(\\.\\d{1,2})?")]
        public decimal DoZaplaty
        {
            get
            {
                return this.doZaplatyField;
            }
            set
            {
                this.doZaplatyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DoZaplatySpecified
        {
            get
            {
                return this.doZaplatySpecified;
            }
            set
            {
                this.doZaplatySpecified = value;
            }
        }

        /// <summary>
        /// Kwota nadpłacona do rozliczenia/zwrotu
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DoRozliczenia")]
        [System.ComponentModel.Description("Kwota nadpłacona do rozliczenia/zwrotu")]
        [System.ComponentModel.DataAnnotations.RegularExpression("-?([1-9]\\d{0,15}|0)(\\.\\d{1,2})?")]
        public decimal DoRozliczenia
        {
            get
            {
                return this.doRozliczeniaField;
            }
            set
            {
                this.doRozliczeniaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DoRozliczeniaSpecified
        {
            get
            {
                return this.doRozliczeniaSpecified;
            }
            set
            {
                this.doRozliczeniaSpecified = value;
            }
        }
    }
}
