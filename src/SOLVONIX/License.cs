/*
 * Models a license (owner, key, expiry, feature names and a property bag) and renders it as Polish
 * status text and as a status-bar button. CheckNIP and CheckKod match a tax number or
 * configuration code against ';'-separated lists in the property bag, and they report a mismatch
 * only by throwing. SchedulerStatus stands apart: it scans up to three log files next to the
 * assembly and counts recent lines reporting that a previous process had not yet finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace SOLVONIX
{
    /// <summary>
    /// Fields are plain get/set wrappers with no validation; the NIP, platform and code values are
    /// read from properties by key.
    /// </summary>
    public class License
    {
        private string _key;
        /// <summary>
        /// Pełen klucz licencyjny
        /// </summary>
        public string key { get { return _key; } set { _key = value; } }

        private string _resellerCode;
        public string ResellerCode { get { return _resellerCode; } set { _resellerCode = value; } } 

        private string _owner;
        /// <summary>
        /// Właściciel licenfkyj biznesowej
        /// </summary>
        public string owner { get { return _owner; } set { _owner = value; } }
        
        private Nullable<DateTime> _expires;
        /// <summary>
        /// Data, na którą wystawiony jest klucz licencyjny
        /// </summary>
        public Nullable<DateTime> expires { get { return _expires; } set { _expires = value; } }

        private bool _expired;
        public bool expired { get { return _expired; } set { _expired = value; } }

        private bool _isDemo;
        /// <summary>
        /// Czy jest to licencja demonstracja, czy produkcyjna
        /// </summary>
        public bool is_demo { get { return _isDemo; } set { _isDemo = value; } }

        /// <summary>
        /// Read by GetProperty and GetPropertyInt, which call Contains on it without a null check,
        /// so it must stay non-null.
        /// </summary>
        private System.Collections.Specialized.OrderedDictionary _properties;
        public System.Collections.Specialized.OrderedDictionary properties { get { return _properties; } set { _properties = value; } }

        /// <summary>
        /// Compared by HasFeature against Features member names; null means no features.
        /// </summary>
        public string[] features;

        private LicenseType _licenseType;
        public LicenseType license_type { get { return _licenseType; } set { _licenseType = value; } }

        /// <summary>
        /// Starts with an empty property bag, no expiry and expired set to true, so a default
        /// object reads as expired.
        /// </summary>
        public License()
        {
            properties = new System.Collections.Specialized.OrderedDictionary();
            expires = null;
            expired = true;
            this.owner = null;
        }

        public bool HasFeature(Features feature)
        {
            if (this.features != null)
            {
                // "F" yields the member name, e.g. Features.PTS gives "PTS", which is matched
                // case-sensitively against the array.
                string str = feature.ToString("F");

                return this.features.Contains(str);
            }
            return false;
        }

        public override string ToString()
        {
            // The platform is appended only when a NIP exists, e.g. owner X, NIP 123 and platform
            // P give "Licencja dla: X (NIP 123 / P)".
            string result = string.Format("Licencja dla: {0}", this.owner);
            string nip = this.GetProperty("nip");
            string platform = this.GetProperty("StorePlatform");

            if (!string.IsNullOrEmpty(nip))
            {
                result += string.Format(" (NIP {0}{1})", nip, !string.IsNullOrEmpty(platform) ? " / " + platform : "");
            }

            if (this.expires != null)
                result += string.Format(", wygasa {0}", this.expires.Value.ToShortDateString());
            return result;
        }

        public string ToString(bool full_description)
        {
            // False returns the short form; true builds CRLF-separated lines with owner and NIP,
            // key, any features, expiry or the no-limit note, then the reseller code if set.
            if (!full_description)
                return ToString();

            string result = "Licencja dla: " + this.owner;

            string nip = this.GetProperty("nip");
            if (!String.IsNullOrEmpty(nip))
                result = result + ", NIP: " + nip;

            result += "\r\n";

            result = result + "Klucz: " + this.key;

            if (this.features != null && this.features.Any())
            {
                result += "\r\n";
                result = result + "Rozszerzenia: " + string.Join(", ", this.features);
            }

            result += "\r\n";
            if (this.expires == null)
                result += "Licencja bez ograniczenia czasowego";
            else
            {
                result += string.Format("Licencja wygasa {0:dd.MM.yyyy} ({1})", this.expires.Value, this.GetExpirationDate());

                if (this.license_type == LicenseType.Annual)
                {
                    result += " (licencja abonamentowa)";
                }
            }

            if (!string.IsNullOrEmpty(ResellerCode))
            {
                result += "\r\n";
                result = result + "Kod resellera: " + this.ResellerCode;
            }
            return result;
        }

        public string GetExpirationDate()
        {
            if (this.expires.HasValue)
            {
                // Only the date parts are subtracted, so time of day is ignored and days is whole;
                // a past expiry gives a negative value.
                double days = (this.expires.Value.Date - DateTime.Now.Date).TotalDays;

                // Past and same-day expiry both map to "dziś"; an expiry 10 days ahead falls
                // through to "za 10 dni".
                if (days <= 0) return "dziś";
                else if (days <= 1) return "jutro";
                else if (days <= 2) return "pojutrze";
                else return string.Format("za {0} dni", days);
            }
            // Callers in this class only call it when expires has a value.
            return null;
        }

        public string GetProperty(string name)
        {
            string ret = null;
            // Returns the stored value's text, or null when the key is absent; default key
            // equality makes names case-sensitive.
            if (this.properties.Contains(name))
                return this.properties[name].ToString();
            return ret;
        }

        internal int? GetPropertyInt(string name)
        {
            int? ret = null;
            // Numeric values and numeric strings convert; any other text throws FormatException
            // instead of returning null.
            if (this.properties.Contains(name))
                return Convert.ToInt32(this.properties[name]);
            return ret;
        }

        /// <summary>
        /// Sprawdza czy licencja zawiera podany NIP na liście numerów NIP
        /// </summary>
        /// <param name="nip">Numer NIP</param>
        /// <returns>Czy licencja zawiera numer NIP</returns>
        public bool CheckNIP(string nip)
        {
            if (nip == null)
                throw new Exception("Brak informacji o numerze NIP podmiotu");
            // Hyphens and spaces are dropped, then the text is trimmed and upper-cased; stored
            // entries get the same treatment, so "123-456-78-90" matches a stored "1234567890".
            nip = nip.Replace("-", "").Replace(" ", "").Trim().ToUpper();
 
            string nips = this.GetProperty("nip");
            // A license without a NIP property throws; the method either returns true or throws,
            // never false.
            if (string.IsNullOrWhiteSpace(nips))
                throw new Exception("Licencja nie posiada przypisanego numeru NIP");
            // Several NIPs may be stored, separated by ';', and a match with any one entry passes.
            string[] nip_list = nips.Split(';');

            // Checked after normalizing, so input made only of hyphens or spaces is rejected here
            // too.
            if (string.IsNullOrWhiteSpace(nip))
                throw new Exception("Brak informacji o numerze NIP podmiotu");

            if (nip_list.Where(n => n.Replace("-", "").Replace(" ", "").Trim().ToUpper() == nip) == null || !nip_list.Where(n => n.Replace("-", "").Replace(" ", "").Trim().ToUpper() == nip).Any())
            {
                throw new Exception(string.Format("Numer NIP {0} nie jest zgodny z numerem NIP licencji", nip));
            }

            return true;
        }

        /// <summary>
        /// Sprawdza czy licencja obejmuje podany kod (konfigurację programu), zapisany na liście
        /// kodów licencji (właściwość "kod", rozdzielana ';'). Jak CheckNIP: brak zgodności rzuca
        /// wyjątek.
        /// </summary>
        public bool CheckKod(string kod)
        {
            string kody = this.GetProperty("kod");
            // Unlike CheckNIP, entries and input are only trimmed and then compared
            // case-insensitively, with inner hyphens and spaces kept. An empty code, a missing
            // list or no match all throw, so false is never returned.
            if (string.IsNullOrWhiteSpace(kod) || string.IsNullOrWhiteSpace(kody)
                || !kody.Split(';').Any(k => string.Equals(k.Trim(), kod.Trim(), StringComparison.OrdinalIgnoreCase)))
            {
                throw new Exception(string.Format("Licencja nie obejmuje konfiguracji {0}", kod));
            }

            return true;
        }

        /// <summary>
        /// Katalog roboczy sesji programu ERP i jej dzienników.
        /// </summary>
        public string TmpPath { get { return Path.GetTempPath(); } }

        public ToolStripDropDownButton GetToolStripStatusLabel()
        {
            // The button starts disabled and text-only; it becomes clickable only near expiry.
            ToolStripDropDownButton btn = new ToolStripDropDownButton();
            btn.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btn.Enabled = false;
            btn.ShowDropDownArrow = false;
            btn.Text = "Licencja " + (this.license_type == LicenseType.Annual ? "abonamentowa " : "") + "dla: " + this.owner;

            if (this.expires != null)
            {
                btn.Text += string.Format(", wygasa {0:dd.MM.yyyy} ({1})", this.expires.Value, this.GetExpirationDate());

                // The limit is 5 days for a demo and 21 otherwise, and a past expiry also
                // qualifies. For example, a production license 20 days out passes 20 <= 21 and is
                // enabled, while a demo 6 days out stays disabled.
                if ((this.expires.Value.Date - DateTime.Now.Date).TotalDays <= (this.is_demo ? 5 : 21))
                {
                    btn.Enabled = true;
                    btn.ForeColor = Color.DarkOrange;
                    btn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
                    btn.Text += ". Kliknij tutaj, aby przedłużyć";
                    // The handler captures this license and opens the renewal dialog modally over
                    // the form containing the clicked item.
                    btn.Click += (s, e) =>
                    {
                        if (s != null)
                        {
                            Form f = (s as ToolStripItem).GetCurrentParent().FindForm();

                            LicenseRenewalForm form = new LicenseRenewalForm(this);
                            form.ShowDialog(f);
                        }
                    };
                }
            }

            return btn;
        }

        /// <summary>
        /// Member names double as the stored feature strings, so renaming or re-casing a member
        /// stops HasFeature matching features already stored under the old name.
        /// </summary>
        public enum Features
        {
            MapowanieCennikowNaGrupy,
            PrzesylanieNumerowNadania,
            PrzesylanieNumerowDokumentow,
            EksportKontrahentow,
            ImportKontrahentow,
            SymfoniaERP_Export,
            PrzesylanieCenPromocyjnych,
            MapowanieMetodDostawy,
            Dropshipping,
            NadawaniePrzesylek,
            MapowanieStatusowZamowien,
            Dropshipping_DS,
            ImportTowarowDoERPWHarmonogramie,
            SymbolNazwiskoImie,
            OneClickLoop,
            UploadOrders,
            PTS,
            MultiSite,
            TransportInformation,
            NoOfInvoiceInformation,
            SubiektGT,
            SubiektXL,
            ShowSynchronizationStock,
            DocumentGeneration,
            OrganizationCustomization,
            EnovaToMultistore,
            UserRights,
            SubiektNumeryDokumentowSprzedazy,
            nexoNumeryPrzesylek,
            ERPIntergrations,
            ExportOrders,
            ebiznes,
            allegro,
            Replenishment,
            StanyU_Dostawcow_Osobno,
            GetOrders_Sfera_BazaSerwerSQL
        }

        public enum LicenseType
        {
            Permanent,
            /// <summary>
            /// Annual adds the subscription wording to ToString(true) and to the status button
            /// text.
            /// </summary>
            Annual,
        }
    }

    public class SchedulerStatus
    {
        /// <summary>
        /// Look-back window in days; it is public, mutable and read on each scan, so a change
        /// applies to the next call.
        /// </summary>
        public static int date_limit_days = 7;

        public static int GetSchedulerTasksStatus()
        {
            int problemCounter = 0;
            // Logs are looked for next to the running assembly; missing files are skipped and the
            // counts from existing ones are summed.
            string path = System.IO.Path.GetDirectoryName(LorbeTor.Helpers.ApplicationHelper.GetAssemblyLocation());
            foreach (var filename in new string[] { "SubSyncService.exe.log.txt", "WfSyncService.exe.log.txt", "SymSyncProService.exe.log.txt" })
            {
                var filepath = Path.Combine(path, filename);
                if (File.Exists(filepath))
                {
                    problemCounter += GetLogErrors(filepath);
                }
            }
            return problemCounter;
        }

        private static int GetLogErrors(string path)
        {
            int count = 0;

            List<string> list = new List<string>();
            // Only entries strictly newer than now minus the window count; with 7 days, a line
            // stamped 8 days ago is ignored.
            var startDate = DateTime.Now.AddDays(date_limit_days * -1);

            using (StreamReader streamReader = new StreamReader(path))
            {
                // For logs over 10,240,000 bytes only the last 10,240,000 are read, so older
                // entries are never seen and the first line read may start mid-line.
                if (streamReader.BaseStream.Length > 10240000L)
                {
                    streamReader.BaseStream.Seek(-10240000L, SeekOrigin.End);
                }
                string item;
                while ((item = streamReader.ReadLine()) != null)
                {
                    // A line is kept only when it contains both phrases.
                    if (item.Contains("Poprzedni proces") && item.Contains("jeszcze nie zakończył się."))
                    {
                        list.Add(item);
                    }
                }
            }

            foreach (var item in list)
            {
                // The line must begin with a digit and contain '['. The date text is everything
                // before the character preceding the first '[', so the separating space is
                // dropped.
                if (item.Length > 0 && Char.IsDigit(item[0]) && item.Contains("["))
                {
                    string dateFromLine = item.Substring(0, item.IndexOf('[') - 1).Trim();
                    // Unparseable timestamps throw FormatException, which is swallowed so such
                    // lines don't count; other exceptions still propagate.
                    try
                    {
                        var dtOut = StringToDate(dateFromLine);
                        if (dtOut.HasValue && dtOut.Value > startDate)
                        {
                            count++;
                        }
                    }
                    catch (FormatException) { }
                }
            }

            return count;
        }

        private static DateTime? StringToDate(string dateFromLine)
        {
            // With a null provider the current culture is used; text must match one of the formats
            // exactly, seconds included.
            var sq_dt = new string[] { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd H:mm:ss", "dd.MM.yyyy HH:mm:ss" };
            // Text lacking a '.' or '-' and a ':' returns null without parsing.
            if (dateFromLine.Contains(".") || dateFromLine.Contains("-"))
            {
                if (dateFromLine.Contains(":"))
                    return DateTime.ParseExact(dateFromLine, sq_dt, null, System.Globalization.DateTimeStyles.AssumeLocal);
            } 
            return null;
        }
    }
}
