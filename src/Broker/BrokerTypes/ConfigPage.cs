using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Broker.BrokerTypes
{
    /// <summary>
    /// The connection settings page of a back end, shown inside the settings window. The window
    /// fills the page's controls with the stored settings and then calls OnSettingsLoaded, so a
    /// page can react to the loaded values in SettingsLoaded.
    /// </summary>
    public class ConfigPage : UserControl
    {
        public event EventHandler SettingsLoaded;

        /// <summary>
        /// The labels of the required fields left empty; empty when the page is complete.
        /// </summary>
        public virtual IEnumerable<string> CheckRequiredFields()
        {
            return new List<string>();
        }

        /// <summary>
        /// Called by the settings window once its settings are loaded; raises SettingsLoaded with
        /// the window as sender.
        /// </summary>
        public void OnSettingsLoaded(Form form)
        {
            SettingsLoaded?.Invoke(form, EventArgs.Empty);
        }
    }
}
