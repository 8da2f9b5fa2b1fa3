using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace LorbeTor.KSeF.FA3 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaWarunkiTransakcji", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FakturaFaWarunkiTransakcji {

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<FakturaFaWarunkiTransakcjiUmowy> _umowy;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<FakturaFaWarunkiTransakcjiZamowienia> _zamowienia;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<string> _nrPartiiTowaru;

        private string _warunkiDostawy;

        private decimal _kursUmowny;

        private bool _kursUmownySpecified;

        private TKodWaluty _walutaUmowna;

        private bool _walutaUmownaSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<FakturaFaWarunkiTransakcjiTransport> _transport;

        private TWybor1 _podmiotPosredniczacy;

        private bool _podmiotPosredniczacySpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("Umowy")]
        public System.Collections.ObjectModel.Collection<FakturaFaWarunkiTransakcjiUmowy> Umowy {
            get {
                return this._umowy;
            }
            private set {
                _umowy = value;
            }
        }

        [XmlIgnore]
        public bool UmowySpecified {
            get {
                return (this.Umowy.Count != 0);
            }
        }

        public FakturaFaWarunkiTransakcji() {
            _umowy = new System.Collections.ObjectModel.Collection<FakturaFaWarunkiTransakcjiUmowy>();
            _zamowienia = new System.Collections.ObjectModel.Collection<FakturaFaWarunkiTransakcjiZamowienia>();
            _nrPartiiTowaru = new Collection<string>();
            _transport = new Collection<FakturaFaWarunkiTransakcjiTransport>();
        }

        [System.Xml.Serialization.XmlElementAttribute("Zamowienia")]
        public System.Collections.ObjectModel.Collection<FakturaFaWarunkiTransakcjiZamowienia> Zamowienia {
            get {
                return this._zamowienia;
            }
            private set {
                _zamowienia = value;
            }
        }

        [XmlIgnore]
        public bool ZamowieniaSpecified {
            get {
                return (this.Zamowienia.Count != 0);
            }
        }

        [Description("Numery partii towaru")]
        [XmlElementAttribute("NrPartiiTowaru")]
        public Collection<string> NrPartiiTowaru {
            get {
                return this._nrPartiiTowaru;
            }
            private set {
                _nrPartiiTowaru = value;
            }
        }

        [XmlIgnore]
        public bool NrPartiiTowaruSpecified {
            get {
                return (this.NrPartiiTowaru.Count != 0);
            }
        }

        [Description("Warunki dostawy towarów - w przypadku istnienia pomiędzy stronami transakcji, umowy określającej warunki dostawy tzw. Incoterms")]
        [MinLength(1)]
        [MaxLength(256)]
        [XmlElementAttribute("WarunkiDostawy")]
        public string WarunkiDostawy {
            get {
                return this._warunkiDostawy;
            }
            set {
                _warunkiDostawy = value;
            }
        }

        [Description("Kurs umowny - w przypadkach, gdy na fakturze znajduje się informacja o kursie, po którym zostały przeliczone kwoty wykazane na fakturze w złotych. Nie dotyczy przypadków, o których mowa w dziale VI ustawy")]
        [RegularExpression("-?([1-9]\\d{0,15}|0)(\\.\\d{1,6})?")]
        [XmlElementAttribute("KursUmowny")]
        public decimal KursUmowny {
            get {
                return this._kursUmowny;
            }
            set {
                _kursUmowny = value;
            }
        }

        [XmlIgnore]
        public bool KursUmownySpecified {
            get {
                return this._kursUmownySpecified;
            }
            set {
                _kursUmownySpecified = value;
            }
        }

        [Description("Waluta umowna - kod waluty (ISO-4217) w przypadkach gdy na fakturze znajduje się informacja o kursie, po którym zostały przeliczone kwoty wykazane na fakturze w złotych. Nie dotyczy przypadków, o których mowa w dziale VI ustawy")]
        [XmlElementAttribute("WalutaUmowna")]
        public TKodWaluty WalutaUmowna {
            get {
                return this._walutaUmowna;
            }
            set {
                _walutaUmowna = value;
            }
        }

        [XmlIgnore]
        public bool WalutaUmownaSpecified {
            get {
                return this._walutaUmownaSpecified;
            }
            set {
                _walutaUmownaSpecified = value;
            }
        }

        [XmlElementAttribute("Transport")]
        public System.Collections.ObjectModel.Collection<FakturaFaWarunkiTransakcjiTransport> Transport {
            get {
                return this._transport;
            }
            private set {
                _transport = value;
            }
        }

        [XmlIgnore]
        public bool TransportSpecified {
            get {
                return (this.Transport.Count != 0);
            }
        }

        [Description("Wartość \"1\" oznacza dostawę dokonaną przez podmiot, o którym mowa w art. 22 ust. 2d ustawy. Pole dotyczy przypadku, w którym podmiot uczestniczy w transakcji łańcuchowej innej niż procedura trójstronna uproszczona, o której mowa w art. 135 ust. 1 pkt 4 ustawy")]
        [XmlElementAttribute("PodmiotPosredniczacy")]
        public TWybor1 PodmiotPosredniczacy {
            get {
                return this._podmiotPosredniczacy;
            }
            set {
                _podmiotPosredniczacy = value;
            }
        }

        [XmlIgnore]
        public bool PodmiotPosredniczacySpecified {
            get {
                return this._podmiotPosredniczacySpecified;
            }
            set {
                _podmiotPosredniczacySpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaWarunkiTransakcjiUmowy", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FakturaFaWarunkiTransakcjiUmowy {

        private System.DateTime _dataUmowy;

        private bool _dataUmowySpecified;

        private string _nrUmowy;

        [Description("Data umowy")]
        [RegularExpression("((\\d{4})-(\\d{2})-(\\d{2}))")]
        [Range(typeof(System.DateTime), "1990-01-01", "2050-01-01")]
        [XmlElementAttribute("DataUmowy", DataType="date")]
        public System.DateTime DataUmowy {
            get {
                return this._dataUmowy;
            }
            set {
                _dataUmowy = value;
            }
        }

        [XmlIgnore]
        public bool DataUmowySpecified {
            get {
                return _dataUmowySpecified;
            }
            set {
                _dataUmowySpecified = value;
            }
        }

        [Description("Numer umowy")]
        [MinLength(1)]
        [MaxLength(256)]
        [XmlElementAttribute("NrUmowy")]
        public string NrUmowy {
            get {
                return this._nrUmowy;
            }
            set {
                _nrUmowy = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaWarunkiTransakcjiZamowienia", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FakturaFaWarunkiTransakcjiZamowienia {

        private System.DateTime _dataZamowienia;

        private bool _dataZamowieniaSpecified;

        private string _nrZamowienia;

        [Description("Data zamówienia")]
        [RegularExpression("((\\d{4})-(\\d{2})-(\\d{2}))")]
        [Range(typeof(System.DateTime), "1990-01-01", "2050-01-01")]
        [XmlElementAttribute("DataZamowienia", DataType="date")]
        public System.DateTime DataZamowienia {
            get {
                return this._dataZamowienia;
            }
            set {
                _dataZamowienia = value;
            }
        }

        [XmlIgnore]
        public bool DataZamowieniaSpecified {
            get {
                return this._dataZamowieniaSpecified;
            }
            set {
                _dataZamowieniaSpecified = value;
            }
        }

        [Description("Numer zamówienia")]
        [MinLength(1)]
        [MaxLength(256)]
        [XmlElementAttribute("NrZamowienia")]
        public string NrZamowienia {
            get {
                return this._nrZamowienia;
            }
            set {
                _nrZamowienia = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaWarunkiTransakcjiTransport", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FakturaFaWarunkiTransakcjiTransport {

        private TRodzajTransportu _rodzajTransportu;

        private bool _rodzajTransportuSpecified;

        private TWybor1 _transportInny;

        private bool _transportInnySpecified;

        private string _opisInnegoTransportu;

        private FakturaFaWarunkiTransakcjiTransportPrzewoznik _przewoznik;

        private string _nrZleceniaTransportu;

        private TLadunek _opisLadunku;

        private bool _opisLadunkuSpecified;

        private TWybor1 _ladunekInny;

        private bool _ladunekInnySpecified;

        private string _opisInnegoLadunku;

        private string _jednostkaOpakowania;

        private System.DateTime _dataGodzRozpTransportu;

        private bool _dataGodzRozpTransportuSpecified;

        private System.DateTime _dataGodzZakTransportu;

        private bool _dataGodzZakTransportuSpecified;

        private TAdres _wysylkaZ;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Collections.ObjectModel.Collection<TAdres> _wysylkaPrzez;

        private TAdres _wysylkaDo;

        [Description("Rodzaj zastosowanego transportu w przypadku dokonanej dostawy towarów")]
        [XmlElementAttribute("RodzajTransportu")]
        public TRodzajTransportu RodzajTransportu {
            get {
                return this._rodzajTransportu;
            }
            set {
                _rodzajTransportu = value;
            }
        }

        [XmlIgnore]
        public bool RodzajTransportuSpecified {
            get {
                return this._rodzajTransportuSpecified;
            }
            set {
                _rodzajTransportuSpecified = value;
            }
        }

        [Description("Znacznik innego rodzaju transportu: 1 - inny rodzaj transportu")]
        [XmlElementAttribute("TransportInny")]
        public TWybor1 TransportInny {
            get {
                return this._transportInny;
            }
            set {
                _transportInny = value;
            }
        }

        [XmlIgnore]
        public bool TransportInnySpecified {
            get {
                return this._transportInnySpecified;
            }
            set {
                _transportInnySpecified = value;
            }
        }

        [Description("Opis innego rodzaju transportu")]
        [MinLength(1)]
        [MaxLength(50)]
        [XmlElementAttribute("OpisInnegoTransportu")]
        public string OpisInnegoTransportu {
            get {
                return this._opisInnegoTransportu;
            }
            set {
                _opisInnegoTransportu = value;
            }
        }

        [XmlElementAttribute("Przewoznik")]
        public FakturaFaWarunkiTransakcjiTransportPrzewoznik Przewoznik {
            get {
                return this._przewoznik;
            }
            set {
                _przewoznik = value;
            }
        }

        [Description("Numer zlecenia transportu")]
        [MinLength(1)]
        [MaxLength(256)]
        [XmlElementAttribute("NrZleceniaTransportu")]
        public string NrZleceniaTransportu {
            get {
                return this._nrZleceniaTransportu;
            }
            set {
                _nrZleceniaTransportu = value;
            }
        }

        [Description("Rodzaj ładunku")]
        [XmlElementAttribute("OpisLadunku")]
        public TLadunek OpisLadunku {
            get {
                return this._opisLadunku;
            }
            set {
                _opisLadunku = value;
            }
        }

        [XmlIgnore]
        public bool OpisLadunkuSpecified {
            get {
                return this._opisLadunkuSpecified;
            }
            set {
                _opisLadunkuSpecified = value;
            }
        }

        [Description("Znacznik innego ładunku: 1 - inny ładunek")]
        [XmlElementAttribute("LadunekInny")]
        public TWybor1 LadunekInny {
            get {
                return this._ladunekInny;
            }
            set {
                _ladunekInny = value;
            }
        }

        [XmlIgnore]
        public bool LadunekInnySpecified {
            get {
                return this._ladunekInnySpecified;
            }
            set {
                _ladunekInnySpecified = value;
            }
        }

        [Description("Opis innego ładunku, w tym ładunek mieszany")]
        [MinLength(1)]
        [MaxLength(50)]
        [XmlElementAttribute("OpisInnegoLadunku")]
        public string OpisInnegoLadunku {
            get {
                return this._opisInnegoLadunku;
            }
            set {
                _opisInnegoLadunku = value;
            }
        }

        [Description("Jednostka opakowania")]
        [MinLength(1)]
        [MaxLength(256)]
        [XmlElementAttribute("JednostkaOpakowania")]
        public string JednostkaOpakowania {
            get {
                return this._jednostkaOpakowania;
            }
            set {
                _jednostkaOpakowania = value;
            }
        }

        [Description("Data i godzina rozpoczęcia transportu")]
        [Range(typeof(System.DateTime), "2021-10-01T00:00:00Z", "2050-01-01T23:59:59Z")]
        [XmlElementAttribute("DataGodzRozpTransportu", DataType="dateTime")]
        public System.DateTime DataGodzRozpTransportu {
            get {
                return this._dataGodzRozpTransportu;
            }
            set {
                _dataGodzRozpTransportu = value;
            }
        }

        [XmlIgnore]
        public bool DataGodzRozpTransportuSpecified {
            get {
                return this._dataGodzRozpTransportuSpecified;
            }
            set {
                _dataGodzRozpTransportuSpecified = value;
            }
        }

        [Description("Data i godzina zakończenia transportu")]
        [Range(typeof(System.DateTime), "2021-10-01T00:00:00Z", "2050-01-01T23:59:59Z")]
        [XmlElementAttribute("DataGodzZakTransportu", DataType="dateTime")]
        public System.DateTime DataGodzZakTransportu {
            get {
                return this._dataGodzZakTransportu;
            }
            set {
                _dataGodzZakTransportu = value;
            }
        }

        [XmlIgnore]
        public bool DataGodzZakTransportuSpecified {
            get {
                return this._dataGodzZakTransportuSpecified;
            }
            set {
                _dataGodzZakTransportuSpecified = value;
            }
        }

        [Description("Adres miejsca wysyłki")]
        [XmlElementAttribute("WysylkaZ")]
        public TAdres WysylkaZ {
            get {
                return this._wysylkaZ;
            }
            set {
                _wysylkaZ = value;
            }
        }

        [Description("Adres pośredni wysyłki")]
        [XmlElementAttribute("WysylkaPrzez")]
        public System.Collections.ObjectModel.Collection<TAdres> WysylkaPrzez {
            get {
                return this._wysylkaPrzez;
            }
            private set {
                _wysylkaPrzez = value;
            }
        }

        [XmlIgnore]
        public bool WysylkaPrzezSpecified {
            get {
                return (this.WysylkaPrzez.Count != 0);
            }
        }

        public FakturaFaWarunkiTransakcjiTransport() {
            _wysylkaPrzez = new System.Collections.ObjectModel.Collection<TAdres>();
        }

        [Description("Adres miejsca docelowego, do którego został zlecony transport")]
        [XmlElementAttribute("WysylkaDo")]
        public TAdres WysylkaDo {
            get {
                return this._wysylkaDo;
            }
            set {
                _wysylkaDo = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("FakturaFaWarunkiTransakcjiTransportPrzewoznik", Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/", AnonymousType=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FakturaFaWarunkiTransakcjiTransportPrzewoznik {

        private TPodmiot2 _daneIdentyfikacyjne;

        private TAdres _adresPrzewoznika;

        [Description("Dane identyfikacyjne przewoźnika")]
        [Required(AllowEmptyStrings=true)]
        [XmlElementAttribute("DaneIdentyfikacyjne")]
        public TPodmiot2 DaneIdentyfikacyjne {
            get {
                return this._daneIdentyfikacyjne;
            }
            set {
                _daneIdentyfikacyjne = value;
            }
        }

        [Description("Adres przewoźnika")]
        [Required(AllowEmptyStrings=true)]
        [XmlElementAttribute("AdresPrzewoznika")]
        public TAdres AdresPrzewoznika {
            get {
                return this._adresPrzewoznika;
            }
            set {
                _adresPrzewoznika = value;
            }
        }
    }
}
