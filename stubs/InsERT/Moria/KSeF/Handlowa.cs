// Stand-in for the ERP SDK's national e-invoice (KSeF) handling (InsERT.Moria.KSeF.Delegaty.Dzialalnosc.Handlowa); the stand-in has no connection to KSeF.
namespace InsERT.Moria.KSeF.Delegaty.Dzialalnosc.Handlowa
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using InsERT.Moria.ModelDanych;

    /// <summary>The e-invoice operations of one sales document.</summary>
    public interface IObslugaKSeF
    {
        IWynikOperacjiKSeF WygenerujEFakture(ParametryGenerowaniaEFaktury parametry);

        IWynikOperacjiKSeF PrzekazDoWysylki();

        IWynikSprawdzaniaStatusuWysylki CzyPrzetwarzanieZakonczone();
    }

    public class ParametryGenerowaniaEFaktury
    {
        /// <summary>Hand the e-invoice over for sending straight after generating it.</summary>
        public bool Wyslij { get; set; }
    }

    public interface IWynikOperacjiKSeF
    {
        bool Sukces { get; }

        IEnumerable<string> Bledy { get; }
    }

    public interface IWynikSprawdzaniaStatusuWysylki : IWynikOperacjiKSeF
    {
        bool PrzetwarzanieZakonczone { get; }

        string NumerKsef { get; }
    }

    /// <summary>Coordinates the sending of e-invoices.</summary>
    public class KoordynatorWysylaniaEFaktur
    {
    }

    /// <summary>Where the e-invoice schemas are read from.</summary>
    public static class SchemaExtractor
    {
        /// <summary>Methods tried in turn when a schema is not found; each gives the stream of the named schema, or null.</summary>
        public static List<Func<string, Stream>> AdditionalSchemaExtractionFallbackMethods { get; } = new List<Func<string, Stream>>();
    }

    internal sealed class ObslugaKSeFDokumentu : IObslugaKSeF
    {
        private const string BrakPolaczenia = "Brak połączenia z KSeF.";

        private readonly DokumentDS dokument;
        private bool wygenerowana;
        private bool przekazana;

        internal ObslugaKSeFDokumentu(DokumentDS dokument)
        {
            this.dokument = dokument;
        }

        /// <summary>An e-invoice is made for a saved invoice only; sending it fails, as KSeF cannot be reached.</summary>
        public IWynikOperacjiKSeF WygenerujEFakture(ParametryGenerowaniaEFaktury parametry)
        {
            if (!dokument.CzyDokumentDoWyslaniaDoKSeF())
                return new Wynik("Dokument " + dokument.NumerWewnetrzny.PelnaSygnatura + " nie podlega wysłaniu do KSeF.");
            wygenerowana = true;
            return parametry?.Wyslij == true ? PrzekazDoWysylki() : new Wynik();
        }

        public IWynikOperacjiKSeF PrzekazDoWysylki()
        {
            if (!wygenerowana)
                return new Wynik("Nie wygenerowano e-faktury.");
            przekazana = true;
            return new Wynik(BrakPolaczenia);
        }

        public IWynikSprawdzaniaStatusuWysylki CzyPrzetwarzanieZakonczone() =>
            new Wynik(przekazana ? BrakPolaczenia : "Nie przekazano e-faktury do wysyłki.");

        private sealed class Wynik : IWynikSprawdzaniaStatusuWysylki
        {
            internal Wynik(params string[] bledy)
            {
                Bledy = bledy;
            }

            public bool Sukces => !Bledy.Any();

            public IEnumerable<string> Bledy { get; }

            public bool PrzetwarzanieZakonczone => true;

            public string NumerKsef => null;
        }
    }
}
