using System.Drawing;
using System.Windows.Forms;

namespace SOLVONIX
{
    /// <summary>
    /// Tells that the licence is missing or expired. "Sprawdź ponownie" closes it with
    /// DialogResult.Retry, so the caller can ask the licence server again.
    /// </summary>
    public class LicenseRenewalForm : Form
    {
        public LicenseRenewalForm(License license)
        {
            Text = "Licencja";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(460, 170);

            string text = license.expires.HasValue && !license.expired
                ? string.Format("Licencja wygasa {0:dd.MM.yyyy} ({1}). Przedłuż licencję, aby dalej korzystać z programu.", license.expires.Value, license.GetExpirationDate())
                : "Brak ważnej licencji: licencja nie została znaleziona lub wygasła.";
            if (!string.IsNullOrEmpty(license.key))
                text += "\r\n\r\n" + license.ToString(true);

            var label = new Label { Text = text, Location = new Point(12, 12), Size = new Size(436, 110) };
            var retry = new Button { Text = "Sprawdź ponownie", DialogResult = DialogResult.Retry, Location = new Point(212, 132), Size = new Size(140, 26) };
            var close = new Button { Text = "Zamknij", DialogResult = DialogResult.Cancel, Location = new Point(358, 132), Size = new Size(90, 26) };
            Controls.AddRange(new Control[] { label, retry, close });
            AcceptButton = retry;
            CancelButton = close;
        }
    }
}
