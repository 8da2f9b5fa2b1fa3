using System;
using System.Windows.Forms;

namespace LorbeTor
{
    public static class MsgBox
    {
        /// <summary>
        /// Shows a message box over the owner. Safe to call from a worker thread: the box is then
        /// shown on the owner's thread and the call waits for the answer.
        /// </summary>
        public static DialogResult Show(Control owner, string text, string caption, MessageBoxIcon icon, MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            if (owner != null && owner.InvokeRequired)
            {
                return (DialogResult)owner.Invoke(new Func<DialogResult>(() => Show(owner, text, caption, icon, buttons)));
            }

            return MessageBox.Show(owner, text, caption ?? Application.ProductName, buttons, icon);
        }
    }

    public static class ControlThreadingExtensions
    {
        /// <summary>
        /// Runs the action on the control's thread, waiting for it; on that thread it runs at once.
        /// </summary>
        public static void RunOnUiThread(this Control control, Action action)
        {
            if (control.InvokeRequired)
                control.Invoke(action);
            else
                action();
        }
    }

    public static class DataGridViewExtensions
    {
        /// <summary>
        /// Stops the grid's binding from following the current row, so that row can be hidden;
        /// owner is the control whose BindingContext holds the grid's data source.
        /// </summary>
        public static void SuspendCurrencyManager(this DataGridView grid, Control owner)
        {
            ((CurrencyManager)owner.BindingContext[grid.DataSource]).SuspendBinding();
        }

        public static void ResumeCurrencyManager(this DataGridView grid, Control owner)
        {
            ((CurrencyManager)owner.BindingContext[grid.DataSource]).ResumeBinding();
        }
    }
}
