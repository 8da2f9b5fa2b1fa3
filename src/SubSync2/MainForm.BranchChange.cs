/*
 * When a branch menu item is clicked and its text differs from the stored setting, the form is
 * locked, the setting is updated to that text, and all tables are reloaded.
 */
#pragma warning disable CA1416

using System;
using System.Windows.Forms;
using App.Resources2;

namespace SubSync2

{
    public partial class MainForm : Form
    {
        async void RunAsyncFlow() => await LoadAllTablesAsync();

        private async void tsl_BranchChange_Click(object sender, EventArgs e)
        {
            ToolStripItem _item = (ToolStripItem)sender;

            // Clicking the item that is already selected does nothing: no lock and no reload.
            if (SOLVONIX.Settings.GetString(StringTable.SI()) != _item.Text)
            {
                formLocker.LockForm();

                SOLVONIX.Settings.Set(StringTable.SI(), _item.Text);

                await LoadAllTablesAsync();
            }
        }
    }
}

#pragma warning restore CA1416 // Validate platform compatibility
