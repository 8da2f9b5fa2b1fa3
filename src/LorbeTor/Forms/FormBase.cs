/*
 * Turns Return and Escape into clicks on the form's AcceptButton and CancelButton; all other keys
 * go to the default handling.
 */
using System.Linq;
using System.Windows.Forms;
using LorbeTor.Controls.Extensions;

namespace LorbeTor.Forms
{
    public class FormBase : Form
    {
        protected const string DoNotExportFlag = "DoNotExport";

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData != Keys.Return && keyData != Keys.Escape)
                return base.ProcessDialogKey(keyData);

            var anyTextBoxFocused = ActiveControl.GetAllControlsOfType<TextBox>()
                .Where(b => b.Focused)
                .Any();

            // If a text box under the active control has focus, the key only clears focus and is
            // not treated as handled.
            if (anyTextBoxFocused)
            {
                ActiveControl = null;
                return false;
            }

            if (keyData == Keys.Return)
            {
                AcceptButton.PerformClick();
            }

            if (keyData == Keys.Escape)
            {
                CancelButton.PerformClick();
            }

            return true;
        }
    }
}
