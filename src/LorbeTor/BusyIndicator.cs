using System.Windows.Forms;

namespace LorbeTor
{
    /// <summary>
    /// Shows that a form is working: between Before and After the form's controls are disabled,
    /// the progress bar runs and the cursor waits. Calls may nest; the last After restores.
    /// </summary>
    public class BusyIndicator
    {
        private readonly Form form;
        private readonly ProgressBar progressBar;
        private int depth;

        public BusyIndicator(Form form, ProgressBar progressBar)
        {
            this.form = form;
            this.progressBar = progressBar;
        }

        public void Before()
        {
            if (depth++ > 0)
                return;

            SetBusy(true);
        }

        public void After()
        {
            if (depth == 0 || --depth > 0)
                return;

            SetBusy(false);
        }

        private void SetBusy(bool busy)
        {
            foreach (Control control in form.Controls)
            {
                if (control != progressBar)
                    control.Enabled = !busy;
            }
            progressBar.Style = busy ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks;
            form.UseWaitCursor = busy;
        }
    }
}
