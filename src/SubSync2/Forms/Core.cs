using System;
using System.Reflection;
using System.Windows.Forms;
using SOLVONIX;

namespace SubSync2.Forms
{
    /// <summary>
    /// Checks the configuration form runs before it connects to the ERP.
    /// </summary>
    internal static class Core
    {
        /// <summary>
        /// True when the ERP's libraries load. Otherwise the reason is shown in the middle of the
        /// given screen and false is returned.
        /// </summary>
        public static bool Check_DLL_Symmary(Screen screen)
        {
            try
            {
                Assembly.Load("InsERT");
                return true;
            }
            catch (Exception ex)
            {
                EventLog.Write(ex);
                using (Form owner = new Form { StartPosition = FormStartPosition.Manual, ShowInTaskbar = false, Opacity = 0 })
                {
                    owner.Location = new System.Drawing.Point(screen.WorkingArea.X + screen.WorkingArea.Width / 2, screen.WorkingArea.Y + screen.WorkingArea.Height / 2);
                    owner.Show();
                    MessageBox.Show(owner, "Nie można załadować bibliotek Sfery: " + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
        }
    }
}
