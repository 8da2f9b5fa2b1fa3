/*
 * Produces output for sales documents through the host application's COM objects: it spreads a
 * document's amount due onto one payment form, prints fiscal receipts or cancellation lists
 * depending on settings, and renders documents to temporary PDF files. The Try* methods decide
 * from settings and document type whether to print, and return true only when printing ran. PDF
 * generation works through the shared pdf field: the protected GenerujPdf clears it, writes the
 * file and stores its path last, and the public overloads load the document by id, call it and
 * return that field. Template names are resolved to ids with a database query.
 */
using InsERT;
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Threading;
using System.Runtime.CompilerServices;


namespace SOLVONIX
{
    public partial class SferaGT : Sfera
    {
        #region SOLUTION 1

        /// <summary>
        /// Puts the whole amount due on the one payment form chosen, so other payment amounts on
        /// the document are left as they were. An unlisted form changes nothing.
        /// </summary>
        private void SetPaymentAmounts(SuDokument dokument, SferaGT.TypFormyPlatnosciDokumentuGT formaPlatnosci, int idForma, int? idKontaKsiegoweGotowka)
        {
            decimal kwotaDoZaplaty = this.GetAmountDue(dokument);

            switch (formaPlatnosci)
            {
                case SferaGT.TypFormyPlatnosciDokumentuGT.ZapłaconPrzelewem:
                    dokument.PlatnoscPrzelewKwota = kwotaDoZaplaty;
                    if (idKontaKsiegoweGotowka != null)
                    {
                        // Some document kinds may not support setting a bank account. Swallowing
                        // NotImplementedException keeps the transfer amount that was already set.
                        try
                        {
                            dokument.BankRachunekPodmiotuId = idKontaKsiegoweGotowka.Value;
						} catch (NotImplementedException) { }
                    }
                    break;
                case SferaGT.TypFormyPlatnosciDokumentuGT.Gotówka:
                    dokument.PlatnoscGotowkaKwota = kwotaDoZaplaty;
                    break;
                case SferaGT.TypFormyPlatnosciDokumentuGT.KredytKupiecki:
                    dokument.PlatnoscKredytKwota = kwotaDoZaplaty;
                    dokument.PlatnoscKredytId = idForma;

                    // sprawdź czy jest metoda w modelu danych
                    if (RtExtensions.MethodExists(ModelDanychMethodName.KredytKupieckiTermin))
                    {
                        dynamic modelDanych = new System.Dynamic.ExpandoObject();
                        // ustaw kolekcję
                        modelDanych.kolekcja = this.sqlSrv;
                        modelDanych.dokumentId = dokument.KontrahentId;
                        // -1 is both the fallback value and the "no term" marker, so the due date
                        // is set only when the model method returns a real number of days. For
                        // example, a return of 14 gives a due date of the issue date plus 14 days.
                        dynamic terminKredytu = RtExtensions.Invoke<int>(ModelDanychMethodName.KredytKupieckiTermin, modelDanych, -1);
                        if (terminKredytu != -1)
                        {
                            dokument.PlatnoscKredytTermin = ((DateTime)dokument.DataWystawienia).AddDays(terminKredytu);
                        }
                    }

                    break;
                case SferaGT.TypFormyPlatnosciDokumentuGT.Karta:
                    dokument.PlatnoscKartaKwota = kwotaDoZaplaty;
                    dokument.PlatnoscKartaId = idForma;
                    break;
                case SferaGT.TypFormyPlatnosciDokumentuGT.Kredyt:
                    dokument.PlatnoscRatyKwota = kwotaDoZaplaty;
                    dokument.PlatnoscRatyId = idForma;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns false without printing when automatic fiscal printing is off. The fiscal mode
        /// falls back to PA when the setting is missing.
        /// </summary>
        private bool TryPrintFiscalReceipt(SuDokument dokument)
        {
            if (Settings.GetBool("fiskalneAutomatyczne"))
            {
                Sfera.TrybFiskalizacji trybFiskalizacji = Settings.GetEnum<SOLVONIX.Sfera.TrybFiskalizacji>("trybFiskalizacji", SOLVONIX.Sfera.TrybFiskalizacji.PA, false);
                bool wyborRecznyFS = Settings.GetBool("wyborFSJakoTypRaportu");
                bool paragon = (dokument.Typ == 21);
                bool rachunek = (dokument.Typ == 2);
                bool rachunekDetaliczny = (dokument.Typ == 2 && dokument.Podtyp == 1);

                // With manual report selection off, a rachunek is printed only for the retail
                // subtype. For example, Typ 2 with Podtyp 0 falls through every branch and returns
                // false.
                if (rachunek && !wyborRecznyFS && (trybFiskalizacji == SOLVONIX.Sfera.TrybFiskalizacji.FS || trybFiskalizacji == SOLVONIX.Sfera.TrybFiskalizacji.PA_FS) && rachunekDetaliczny)
                {
                    PrintFiscalDocument(dokument);
                    return true;
                }
                else if (rachunek && wyborRecznyFS && (trybFiskalizacji == SOLVONIX.Sfera.TrybFiskalizacji.FS || trybFiskalizacji == SOLVONIX.Sfera.TrybFiskalizacji.PA_FS))
                {
                    PrintFiscalDocument(dokument);
                    return true;
                }
                else if ((trybFiskalizacji == SOLVONIX.Sfera.TrybFiskalizacji.PA || trybFiskalizacji == SOLVONIX.Sfera.TrybFiskalizacji.PA_FS) && paragon)
                {
                    PrintFiscalDocument(dokument);
                    return true;
                }
            }
            return false;
        }

        private bool TryPrintNonFiscalDocument(SuDokument dokument)
        {
            int[] TypyWykazowAnulowan = new int[] { 2, 21 };

            // Cancellation lists are printed only for the two types in the array, and only when
            // the raportAnulowania setting is on.
            if (Settings.GetBool("raportAnulowania") && TypyWykazowAnulowan.Contains(dokument.Typ))
            {
                PrintNonFiscalDocument(dokument);
                return true;
            }
            return false;
        }

        private void PrintFiscalDocument(SuDokument dokument)
        {
            int PrinterId = Settings.GetPrefixValueInt("FIS");
            // Throws before the document is touched, so a missing printer leaves the document
            // unchanged and unprinted.
            if (PrinterId < 1)
            {
                throw new Exception("Nie skonfigurowano drukarki fiskalnej");
            }

            EventLog.Write(String.Format("Drukowanie paragonu {0} : {1}", dokument.Identyfikator, dokument.NumerPelny), EventLog.EventType.Information);
            dokument.RejestrujNaUF = true;
            dokument.DrukarkaFiskalnaId = PrinterId;
            // The printer assignment and fiscal registration flag are saved to the document before
            // Drukuj is called.
            dokument.Zapisz();
            dokument.Drukuj(false);
            if (Settings.GetInt("opoznienie") > 0)
            {
                // The delay setting is in seconds, so a value of 3 blocks the calling thread for
                // 3000 ms after each print.
                Thread.Sleep(Settings.GetInt("opoznienie") * 1000);
            }
        }

        private void PrintNonFiscalDocument(SuDokument dokument)
        {
            EventLog.Write(String.Format("Drukowanie wykazu anulowania paragonu {0} : {1}", dokument.Identyfikator, dokument.NumerPelny), EventLog.EventType.Information);
            dokument.Drukuj(false);
        }

        /// <summary>
        /// Runs the action on the calling thread while a helper thread runs state.WaitAndFocus,
        /// using the window list found before it starts.
        /// </summary>
        private void InvokeWithBackgroundThread(Action a)
        {
            ForegroundWindowActivator state = new ForegroundWindowActivator();
            state.ExistingWindows = FindSubiektWindows(WindowHelper.WindowTitle_Wait_1sec, "Subiekt GT");
            state.Waiting = true;
            System.Threading.Thread thread = new System.Threading.Thread( new ThreadStart(state.WaitAndFocus) );

            try
            {
                thread.Start();
                a();
            }
            finally
            {                
                // Clearing Waiting and then joining in finally means the method returns only after
                // the helper thread has finished, even when the action throws.
                state.Waiting = false;
                thread.Join();
            }
        }

        private bool HasRequiredLicense()
        {
            bool prolicencjobiorca_2 = false;

            try
            {
                // Licenses are indexed from 1 up to LiczbaLicencji, and the loop stops at the
                // first product name containing "pro".
                for(int i = 1; i <= Subiekt.Value.DanePodmiotu.LiczbaLicencji; ++i)
                {
                    string nazwa_produktu = Subiekt.Value.DanePodmiotu[i].Produkt.ToLower();
                    prolicencjobiorca_2 = nazwa_produktu.Contains("prolicencjobiorca") || nazwa_produktu.Contains("pro");
                    if(prolicencjobiorca_2)
                    {
                        break;
                    }
                }
            }
            catch
            {
            }

            return prolicencjobiorca_2;
        }

        protected void GenerujPdf(SuDokument dokument)
        {
            // Clearing pdf first means a failed run never leaves the path of a previous document
            // in the field.
            pdf = null;
            EventLog.Write(String.Format("Generownie pliku PDF dla dokumentu {0} : {1}", dokument.Identyfikator, dokument.NumerPelny), EventLog.EventType.Information);
            string numer = dokument.NumerPelny;
            // Each invalid file-name character becomes an underscore. For example, "FS 12/A"
            // becomes "FS 12_A".
            numer = String.Join("_", numer.Split(Path.GetInvalidFileNameChars()));
            // The four random characters keep repeated runs for the same number from reusing one
            // file name.
            string temp_filename = Path.GetTempPath() + "\\gt_" + numer + "_" + Helper.CreateRandomString(4) + ".pdf";

            if (File.Exists(temp_filename))
            {
                File.Delete(temp_filename);
            }

            // Types that match no branch keep the RachunekA4 setting and a template type of 0.
            Sfera.TypyWzorcowWydruku wzorzec = 0;
            string setting_name = Wydruki.RachunekA4;
            if (dokument.Typ == 2)
            {
                setting_name = Wydruki.RachunekFS;
                wzorzec = Sfera.TypyWzorcowWydruku.FS;
            }
            else if (dokument.Typ == 21 && dokument.Podtyp == 2)
            {
                setting_name = Wydruki.ParagonPAi;
                wzorzec = Sfera.TypyWzorcowWydruku.PAi;
            }
            else if (dokument.Typ == 21 && dokument.Podtyp == 0)
            {
                setting_name = Wydruki.ParagonPA;
                wzorzec = Sfera.TypyWzorcowWydruku.PA;
            }
            else if (dokument.Typ == 11)
            {
                setting_name = Wydruki.WydrukWZ;
                wzorzec = Sfera.TypyWzorcowWydruku.WZ;
            }

            string nazwa_wydruku = Settings.GetString(Wydruki.PrefiksNazwaWydruku + setting_name);
            // An optional model method may replace the configured template name. It receives the
            // document id, the template type and the current name, and returns the current name as
            // its fallback.
            if (RtExtensions.MethodExists(ModelDanychMethodName.NazwaWydruku))
            {
                dynamic model = new System.Dynamic.ExpandoObject();
                model.dokumentId = (long)dokument.Identyfikator;
                model.isPdf = false;
                model.nazwaWydruku = nazwa_wydruku;
                model.typWydruku = wzorzec;
                nazwa_wydruku = RtExtensions.Invoke<string>(ModelDanychMethodName.NazwaWydruku, model, nazwa_wydruku);
            }

            // An empty name means printing with the standard template. Any other name must resolve
            // to a stored template id, or the lookup throws.
            if (String.IsNullOrEmpty(nazwa_wydruku))
            {
                EventLog.Write("Drukowanie do pliku używając wzorca standardowego", EventLog.EventType.Information);
                dokument.DrukujDoPliku(temp_filename, TypPlikuEnum.gtaTypPlikuPDF);
            }
            else
            {
                EventLog.Write("Nazwa wzorca wydruku ustawiona w trybie zaawansowanym " + nazwa_wydruku + ".", EventLog.EventType.Information);
                int wzorzec_wydruku = GetDocumentTypeIdByNumber(nazwa_wydruku, dokument);
                EventLog.Write("ID wzorca wydruku: " + wzorzec_wydruku + ".", EventLog.EventType.Information);
                dokument.DrukujDoPlikuWgWzorca(wzorzec_wydruku, temp_filename, TypPlikuEnum.gtaTypPlikuPDF);
            }

            // The file's existence is the only success check after printing, and pdf is assigned
            // only once it passes.
            if (!File.Exists(temp_filename))
            {
                throw new Exception(String.Format("Błąd generowania dokumentu PDF dla faktury {0}", dokument.NumerPelny));
            }

            pdf = temp_filename;
        }

        private int GetDocumentTypeIdByNumber(string nazwa_wydruku, SuDokument dokument)
        {
            if (String.IsNullOrEmpty(nazwa_wydruku))
            {
                throw new ArgumentException("Nazwa wzorca wydruku nie może być pusta.");
            }

            // Maps the document type to the object type code used in the template table, with 101
            // as the default. Only one of these checks can match.
            int typ_dokumentu = 101;
            if (dokument.Typ == 16) typ_dokumentu = 106;
            if (dokument.Typ == 11) typ_dokumentu = 121;
            if (dokument.Typ == 21) typ_dokumentu = 104;

            // Takes the first template with rodzaj 2 whose name matches the escaped template name,
            // for the mapped object type.
            int wzorzec_wydruku = sqlSrv.GetValue<int>(@"select top(1) id 
from cdn.wzorceObiektow with(nolock) 
where typobiektu = " + typ_dokumentu + @" and rodzaj = 2 and nazwaobiektu = '" + SqlSrv.Escape(nazwa_wydruku) + @"'");

            // A result below 1 is taken to mean that no template was found.
            if (wzorzec_wydruku < 1)
            {
                throw new Exception("Nie odnaleziono wzorca wydruku typu " + typ_dokumentu + " dla dokumentu '" + nazwa_wydruku + "'.");
            }

            return wzorzec_wydruku;
        }
        public override long? IdFakturyDetalicznejDoParagonu(long dok_id)
        {
            // Follows cdn.dokstruktura rows of the given document to related documents in
            // cdn.dokumenty and picks one with prefix 'FD'. TOP(1) takes a single match when
            // several exist.
            long ret = sqlSrv.GetValue<long>($@"-- FD RVN
SELECT TOP(1) 
	fd.id
from cdn.dokumenty remanent
left join cdn.grupydok gd on (gd.gidtyp = remanent.RODZAJ and gd.gidnumer = remanent.GIDNUMER and gd.gidfirma = remanent.GIDFIRMA and gd.gidlp = 1 and gd.gidtransakcja = 0 and remanent.gidtyp = 1603)

-- tow PA
left join (select dst.dstdokid, dst.dstdsrid from cdn.dokstruktura dst where dst.dstdokid = {dok_id}) dst1 on (dst1.dstdokid = {dok_id})

-- all RVN FD gid
left join (select dst.dstdokrelacji, dst.dsrnumergidnumer from cdn.dokstruktura dst where dst.dstdokid = dst1.dstdsrid and dst.dsrnumergidtyp = 1603) dst2 on (dst2.dsrnumergidnumer = remanent.gidnumer)

-- all FD
left join cdn.dokumenty fd on (dst2.dstdokrelacji = fd.id) 

where gd.gidtypzrodla = 2033 and grupadokid is not null and fd.id is not null and fd.gidprefix = 'FD'");

            // A result of 0 is treated as no match and returned as null.
            return ret != 0 ? ret : default(long?);
        }

        public override string GenerujPdf(long dokId, out string numer_dokumentu)
        {
            SuDokumentyManager docManager = Subiekt.Value.SuDokumentyManager;
            EventLog.Write(String.Format("Wczytywanie faktury o numerze wewnetrznym {0}", dokId), EventLog.EventType.Information);
            SuDokument faktura = docManager.WczytajDokument(dokId);
            numer_dokumentu = faktura.NumerPelny;
            EventLog.Write($"Faktura {dokId} : {numer_dokumentu}.", EventLog.EventType.Information);
            // The path comes back through the pdf field that the protected overload sets. The
            // document is closed and its COM object released only after the file has been written.
            GenerujPdf(faktura);
            faktura.Zamknij();
            ReleaseComObject(faktura);
            return pdf;
        }

        public override string GenerujPdf(OrderRelation relation)
        {
            // Only an order that already has a sales document id can be rendered. The document
            // number from the inner call is discarded.
            if (relation.DS_Id.HasValue)
            {
                string nr;
                return this.GenerujPdf(relation.DS_Id.Value, out nr);
            }
            else
            {
                throw new Exception("Brak wygenerowanej sprzedaży dla tego zamówienia");
            }
        }


        #endregion

    }

}
