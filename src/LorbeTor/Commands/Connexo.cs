using Newtonsoft.Json;
using SOLVONIX;
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LorbeTor.Commands
{
    /// <summary>
    /// Reads the licence from the licence server (GeneralSettings.LicenseServerAddress), by the
    /// company's tax ID. When the server has no licence for it, the licence is what License's own
    /// constructor makes: expired, with no features.
    /// </summary>
    public class Connexo : IConnexo
    {
        private License license;
        private string licenseNip;

        public License GetLicense(bool refresh = false, string nip = null)
        {
            return GetLicenseAsync(refresh, nip).GetAwaiter().GetResult();
        }

        public async Task<License> GetLicenseAsync(bool refresh = false, string nip = null)
        {
            if (!refresh && license != null && (nip == null || nip == licenseNip))
                return license;

            string address = GeneralSettings.Default.LicenseServerAddress;
            if (!string.IsNullOrWhiteSpace(nip))
                address += "?nip=" + WebUtility.UrlEncode(nip.Trim());

            License result;
            using (var client = new HttpClient())
            using (var response = await client.GetAsync(address).ConfigureAwait(false))
            {
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    result = new License();
                }
                else
                {
                    response.EnsureSuccessStatusCode();
                    result = JsonConvert.DeserializeObject<License>(await response.Content.ReadAsStringAsync().ConfigureAwait(false)) ?? new License();
                }
            }

            license = result;
            licenseNip = nip ?? licenseNip;
            return result;
        }

        public bool ValidateLicense(Form owner = null)
        {
            License current = GetLicense(false, licenseNip);
            while (!IsValid(current) && owner != null && AskRenewal(current, owner) == DialogResult.Retry)
                current = GetLicense(true, licenseNip);
            return IsValid(current);
        }

        public async Task<bool> ValidateLicenseAsync(Form owner)
        {
            License current = await GetLicenseAsync(false, licenseNip);
            while (!IsValid(current) && owner != null && AskRenewal(current, owner) == DialogResult.Retry)
                current = await GetLicenseAsync(true, licenseNip);
            return IsValid(current);
        }

        /// <summary>
        /// A licence with no expiry date is not limited in time.
        /// </summary>
        private static bool IsValid(License license)
        {
            return !license.expired && (!license.expires.HasValue || license.expires.Value > DateTime.Now);
        }

        private static DialogResult AskRenewal(License license, Form owner)
        {
            using (var form = new LicenseRenewalForm(license))
                return form.ShowDialog(owner);
        }
    }
}
