/*
 * A dialog that lets the user choose which document date feeds each tagged setting. The
 * constructor fills every combo box with an empty entry plus the DataDokumentu options and
 * preselects the value stored under the combo's Tag. On Load, tagged controls are disabled and
 * re-enabled only where the Tag equals a flag name in the set picked by is_nexo, so is_nexo must
 * be set before the form is shown. Save gathers the enabled combos into DocumentDatesSet and
 * closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SOLVONIX;
using static SOLVONIX.ConfigEnums;
using static SOLVONIX.Sfera;
using LorbeTor;
using Broker;

namespace SubSync2.Forms
{
    public partial class ConfigDocumentDatesForm : Form
    {
        /// <summary>
        /// Filled only by SaveChanges: key is a combo's Tag, value is the id part of its selection.
        /// </summary>
        public Dictionary<string, string> DocumentDatesSet;
        public bool is_nexo { get; set; }
        /// <summary>
        /// Flag set used by Load when is_nexo is false; each flag's name is matched against control
        /// Tags.
        /// </summary>
        static Sfera.DatyNaDokumencie SalesEnh = Sfera.DatyNaDokumencie.DataSprzedazy | Sfera.DatyNaDokumencie.DataObowiazkuPodatkowego | Sfera.DatyNaDokumencie.DataWystawienia;
        /// <summary>
        /// Nexo variant: the three flags of SalesEnh plus three more, so more rows can become
        /// enabled.
        /// </summary>
        static Sfera.DatyNaDokumencie SalesNexoEnh = Sfera.DatyNaDokumencie.DataSprzedazy | Sfera.DatyNaDokumencie.DataObowiazkuPodatkowego | Sfera.DatyNaDokumencie.DataWystawienia | Sfera.DatyNaDokumencie.DataModyfikacji | Sfera.DatyNaDokumencie.DataUtworzenia | Sfera.DatyNaDokumencie.DataSprzedazyWRamachMonitorowania;

        public ConfigDocumentDatesForm(Scope scope)
        {
            this.InitializeComponent();
            DocumentDatesSet = new Dictionary<string, string>();

            // Uses only direct children of the form, which is where the designer places every
            // combo.
            var comboboxes = base.Controls.Cast<Control>().Where(c => (c is ComboBox)).Select(c => c as ComboBox);
            foreach (var configControl in comboboxes)
            {
                var settingName = configControl.Tag as string;
                configControl.Items.Clear();
                // The empty entry sits at index 0 so a setting can be left unset.
                configControl.Items.Add(IdNamePair.Empty.ToString());
                configControl.Items.AddRange(typeof(DataDokumentu).GetOptionsWithLabels());


                // HasFlag with a combined value needs both flags, e.g. a scope with only Nexo
                // still loses the two payment-date options.
                if (!scope.HasFlag(Scope.Nexo | Scope.Raporty)) // Only nexo reports support payment date as configurable source data
                {
                    configControl.Items.Remove(EnumExtensions.GetEnumValueAsIdNamePair(typeof(DataDokumentu), DataDokumentu.DataPlatnosci));
                    configControl.Items.Remove(EnumExtensions.GetEnumValueAsIdNamePair(typeof(DataDokumentu), DataDokumentu.DataPlatnosciLubDzisiejsza));   
                }

                var configValue = Settings.GetString(settingName);
                if (!string.IsNullOrEmpty(configValue))
                {
                    // If no item matches the stored value, nothing is selected.
                    for (int i = 0; i < configControl.Items.Count; i++)
                    {
                        var idName = IdNamePair.Parse(configControl.Items[i].ToString());
                        if (idName == IdNamePair.Parse(configValue))
                        {
                            configControl.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
        }

        private void ConfigDocumentDatesForm_Load(object sender, EventArgs e)
        {
            var enabledConfigurableFields = this.is_nexo ? SalesNexoEnh : SalesEnh;

            // Untagged controls (info label, buttons) stay enabled.
            var disabledControls = base.Controls.Cast<Control>().Where(c => (c is Label || c is ComboBox) && c.Tag != null);
            foreach (var disabledControl in disabledControls)
            {
                disabledControl.Enabled = false;
            }

            foreach (var documentShowValue in (Sfera.DatyNaDokumencie[])Enum.GetValues(typeof(Sfera.DatyNaDokumencie)))
            {
                if (enabledConfigurableFields.HasFlag(documentShowValue))
                {
                    var settingsControls = base.Controls.Cast<Control>().Where(c => (c is Label || c is ComboBox) && c.Tag as string == documentShowValue.ToString("G"));

                    foreach (var settingControl in settingsControls)
                    {
                        settingControl.Enabled = true;
                    }
                }
            }
        }

        private void SaveChanges(object sender, EventArgs e)
        {
            // Recreated so keys from an earlier save or from now-disabled combos do not carry
            // over.
            DocumentDatesSet = new Dictionary<string, string>();

            // Disabled combos are left out of the result entirely rather than saved as empty.
            var settingControls = base.Controls.Cast<Control>().Where(c => (c is ComboBox) && c.Tag != null && (c as ComboBox).Enabled == true);
            foreach (var settingControl in settingControls)
            {
                var settingName = settingControl.Tag as string;
                // With nothing selected the Text is empty and the empty pair's id is stored.
                var settingValue = string.IsNullOrEmpty(settingControl.Text) ? IdNamePair.Empty.id : IdNamePair.Parse(settingControl.Text).id;
                if (!string.IsNullOrEmpty(settingName))
                {
                    DocumentDatesSet[settingName] = settingValue;
                }
            }
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void CancelChanges(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            base.Close();
        }
    }
}
