/*
 * Contract for fetching a License, optionally refreshed or for a given NIP, and for validating it
 * sync or async with an owner form.
 */
using SOLVONIX;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LorbeTor.Commands
{
    public interface IConnexo
    {
        License GetLicense(bool refresh = false, string nip = null);
        Task<License> GetLicenseAsync(bool refresh = false, string nip = null);
        Task<bool> ValidateLicenseAsync(Form owner);
        bool ValidateLicense(Form owner = null);
    }
}
