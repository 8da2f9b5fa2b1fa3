/*
 * Manages the stock and Windows service parts of the configuration form. LoadStockVersionData
 * rebuilds the prefix and format combo boxes and shows, hides, checks or enables version-specific
 * controls, based on the version parsed from ComboBox220. LoadStockList reads stock id and name
 * pairs over a SQL connection, and the mapping dialog and CheckedListBox186 both use that list.
 * Each service button runs the application's own executable elevated with a startup argument,
 * waits for it to exit, treats a non-zero exit code as failure, and then calls
 * UpdateServiceButtons to set the buttons from the service's current status. Checked stock ids are
 * stored as text in TextBox185: LoadCheckedItems reads them into the list and SaveCheckedItems
 * writes them back.
 */
namespace SubSync2.Forms
{
    using App.Resources2;
    using Broker;
    using Broker.BrokerTypes;
    using Microsoft.Win32;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using SOLVONIX;
    using LorbeTor;
    using LorbeTor.Forms;
    using LorbeTor.Helpers;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Diagnostics;
    using System.Linq;
    using System.ServiceProcess;
    using System.Windows.Forms;
    using EventLog = SOLVONIX.EventLog;

    public partial class ConfigForm : FormBase
    {
        /// <summary>
        /// A null prefixText or formatText means the current selection in ComboBox111 or ComboBox79
        /// is kept. The current text is read before the combo box is cleared, so the same option
        /// can be selected again from the rebuilt list.
        /// </summary>
        private void LoadStockVersionData(string prefixText, string formatText)
        {
            if (prefixText == null)
            {
                prefixText = ComboBox111.Text;
            }
            ComboBox111.Items.Clear();

            // Every branch below depends on this parsed version, including which prefixes and
            // formats are offered.
            WersjaSubiekta version = Sfera.ParsujWersje(ComboBox220.Text);
            IEnumerable<string> prefixes = Sfera.GetPrefixOptions(version);
            // The zero enum value and NAVIREO force CheckBox413 and CheckBox353 on. NEXO clears
            // four checkboxes. Any other version leaves these checkboxes as they were.
            if (version == 0 || version == WersjaSubiekta.NAVIREO)
            {
                CheckBox413.Checked = true;
                CheckBox353.Checked = true;
            }
            if (version == WersjaSubiekta.NEXO)
            {
                CheckBox413.Checked = false;
                CheckBox353.Checked = false;
                CheckBox412.Checked = false;
                CheckBox428.Checked = false;
            }
            CheckBox100.Enabled = (version == WersjaSubiekta.NEXO);
            LinkLabel135.Enabled = CheckBox136.Checked;

            // The match compares parsed prefix values, not raw strings, so two texts that parse to
            // the same value still match. If several options match, the last one wins because each
            // match sets the text again.
            foreach (string prefix in prefixes)
            {
                ComboBox111.Items.Add(prefix);
                if (prefixText != null)
                {
                    if (Settings.ParsePrefixValue(prefixText) == Settings.ParsePrefixValue(prefix))
                    {
                        ComboBox111.Text = prefix;
                    }
                }
            }
            // This runs only if the loop selected nothing. It falls back to the first option, and
            // leaves the index at -1 when the version offers no prefixes.
            if (ComboBox111.SelectedIndex == -1)
            {
                if (ComboBox111.Items.Count > 0)
                {
                    ComboBox111.SelectedIndex = 0;
                }
            }

            // The saved format is parsed before the items are cleared. Only its id is used below,
            // to find the matching option in the new list.
            IdNamePair selectedFormat = IdNamePair.Parse(formatText ?? ComboBox79.Text ?? StringTable.EmptyIdFormat());
            ComboBox79.Items.Clear();
            IEnumerable<IdNamePair> formats = Sfera.GetFormatOptions(version);
            ComboBox79.Items.AddRange(formats.ToArray());
            int index = 0;
            // The index counts item positions, so the selected option is the last item whose id
            // equals the saved id. If no id matches, the selection stays as clearing left it.
            foreach (IdNamePair format in ComboBox79.Items)
            {
                if (format.id == selectedFormat.id)
                {
                    ComboBox79.SelectedIndex = index;
                }
                index++;
            }

            bool isNotNexo = version != WersjaSubiekta.NEXO;
            Panel194.Visible = (version == WersjaSubiekta.NAVIREO);
            Button192.Enabled = isNotNexo;
            // GroupBox193 switches between its two size limits, and takes the larger one only for
            // NAVIREO.
            GroupBox193.Size = version == WersjaSubiekta.NAVIREO ? GroupBox193.MaximumSize : GroupBox193.MinimumSize;

            // The visibility lines below fall into two groups: controls shown only for NEXO, and
            // controls shown only for other versions.
            Panel238.Visible = (version == WersjaSubiekta.NEXO);
            CheckBox277.Visible = (version == WersjaSubiekta.NEXO);
            CheckBox337.Visible = (version == WersjaSubiekta.NEXO);
            CheckBox123.Visible = isNotNexo;
            ComboBox340.Visible = isNotNexo;
            CheckBox408.Visible = (version == WersjaSubiekta.NEXO);
            NumericUpDown407.Visible = (version == WersjaSubiekta.NEXO);

            // CheckBox123 is hidden under NEXO, and it is also unchecked here so it does not stay
            // on while it cannot be seen.
            if (version == WersjaSubiekta.NEXO)
            {
                CheckBox123.Checked = false;
            }
            Panel283.Visible = (version == WersjaSubiekta.NEXO);
            CheckBox413.Visible = isNotNexo;
            CheckBox353.Visible = isNotNexo;
            CheckBox412.Visible = isNotNexo;
            CheckBox428.Visible = isNotNexo;
            CheckBox427.Visible = (version == WersjaSubiekta.NEXO);
            CheckBox429.Visible = isNotNexo;
        }

        /// <summary>
        /// The text is split on commas with no trimming, and empty entries are kept. For example,
        /// "a,,b" yields "a", "", "b".
        /// </summary>
        public static IEnumerable<string> ParsujStatusyZamowien(string text)
        {
            return from ax in text.Split(',')
                   select ax;
        }

        /// <summary>
        /// Two sources are used. NEXO reads stock rows through a query. Other versions read up to
        /// ten stock name columns from a single row.
        /// </summary>
        private IEnumerable<IdNamePair> LoadStockList(bool includeAll = false)
        {
            using (SqlSrv connection = OpenConnection(true))
            {
                if (Sfera.ParsujWersje(ComboBox220.Text) == WersjaSubiekta.NEXO)
                {
                    // When includeAll is true, TextItem21 is appended to the NEXO query; otherwise
                    // the stocks filter is appended. Column 0 of each row becomes the id and
                    // column 1 the name.
                    return connection.Query(StringTable.NexoStocksQuery() + (includeAll ? StringTable.TextItem21() : StringTable.NexoStocksFilter())).Select(row => new IdNamePair(row[0].ToString(), row[1].ToString()));
                }

                // For non-NEXO versions only the first returned row is read.
                List<OrderedDictionary> rows = connection.Query(StringTable.StockNamesQuery());

                OrderedDictionary firstRow = rows[0];
                List<IdNamePair> stocks = new List<IdNamePair>();

                // Each column name is the prefix plus a number from 1 to 10, and that number
                // becomes the id. Empty names are skipped, so if column 3 is empty the ids go 1,
                // 2, 4 and so on.
                for (int number = 1; number <= 10; number++)
                {
                    string column = StringTable.StockNameColumnPrefix() + number;
                    if (!string.IsNullOrEmpty(firstRow[column].ToString()))
                    {
                        stocks.Add(new IdNamePair(number.ToString(), firstRow[column].ToString()));
                    }
                }

                return stocks;
            }
        }

        /// <summary>
        /// Unchecking CheckBox58 disables LinkLabel405 and clears its Tag. The link text is then
        /// refreshed so it matches the cleared Tag.
        /// </summary>
        private void OnStockNotesChecked(object sender, EventArgs e)
        {
            LinkLabel405.Enabled = CheckBox58.Checked;

            if (!CheckBox58.Checked)
            {
                LinkLabel405.Tag = null;
                RefreshStatusLinkText(LinkLabel405);
            }
        }

        /// <summary>
        /// This follows the same pattern as OnStockNotesChecked, for CheckBox53 and LinkLabel404.
        /// </summary>
        private void OnOrdersNotesChecked(object sender, EventArgs e)
        {
            LinkLabel404.Enabled = CheckBox53.Checked;

            if (!CheckBox53.Checked)
            {
                LinkLabel404.Tag = null;
                RefreshStatusLinkText(LinkLabel404);
            }
        }

        private void InitializeAndCheckAdmin(object sender, EventArgs e)
        {
            PrepareControls();
            LoadSettings();
            bool isAdministrator = Helper.IsAdministrator();
        }

        /// <summary>
        /// Returns true only when the registry value reads as 0. A missing value defaults to 1 and
        /// gives false. If the key is absent, OpenSubKey returns null and the call on it throws;
        /// that exception, or one from a value that is not an int, is logged and the method returns
        /// false.
        /// </summary>
        private bool IsRegistryFlagSet()
        {
            bool isSet = false;

            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(StringTable.ControlRegistryKey(), false))
                {
                    int value = (int)key.GetValue(StringTable.RegistryValueName(), 1);
                    isSet = value == 0;
                }
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, StringTable.RegistryReadError());
            }

            return isSet;
        }

        /// <summary>
        /// Digits, control keys and a single '.' are accepted. For example, in "12." a second '.'
        /// is rejected because the text already contains one. The sender must be a TextBox.
        /// </summary>
        private void RestrictNumericInput(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }
            if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// With CheckBox123 unchecked, Label120, ComboBox122, Label121, ComboBox119 and CheckBox409
        /// are enabled and ComboBox340 is disabled. With it checked, that is reversed, except that
        /// Label121 and ComboBox119 stay enabled when ComboBox124's text starts with the stock
        /// method prefix.
        /// </summary>
        private void UpdateStockControlsState(object sender, EventArgs e)
        {
            Label120.Enabled = !CheckBox123.Checked;
            ComboBox122.Enabled = Label120.Enabled;
            Label121.Enabled = !CheckBox123.Checked || (CheckBox123.Checked && ComboBox124.Text.StartsWith(StringTable.StockMethodPrefix()));
            ComboBox119.Enabled = Label121.Enabled;
            ComboBox340.Enabled = CheckBox123.Checked;
            CheckBox409.Enabled = !CheckBox123.Checked;
        }

        /// <summary>
        /// All five buttons are disabled first. If reading the service status throws, which
        /// ServiceController does when the service cannot be found, only Button63 ends up enabled.
        /// </summary>
        private void UpdateServiceButtons()
        {
            Button63.Enabled = false;
            Button62.Enabled = false;
            Button64.Enabled = false;
            Button65.Enabled = false;
            Button263.Enabled = false;

            try
            {
                // Only Stopped enables Button64 and only Running enables Button65. Pending states
                // leave both of them disabled, while Button62 and Button263 are enabled whenever
                // the status can be read.
                ServiceController servicectrl = new ServiceController(StringTable.ServiceName());
                if (servicectrl.Status == ServiceControllerStatus.Stopped)
                {
                    Button64.Enabled = true;
                }
                if (servicectrl.Status == ServiceControllerStatus.Running)
                {
                    Button65.Enabled = true;
                }

                Button62.Enabled = true;
                Button263.Enabled = true;
            }
            catch
            {
                Button63.Enabled = true;
            }
        }

        /// <summary>
        /// If the requirement check fails, the user gets a prompt. OK continues anyway, and Cancel
        /// returns before UpdateServiceButtons runs. Any failure is logged, and answering OK to the
        /// error box calls ApplicationHelper.ElevateApp.
        /// </summary>
        private void InstallServiceClick(object sender, EventArgs e)
        {
            try
            {
                if (!RefreshRequirementChecks())
                {
                    var result = Helper.MessageBox(this, StringTable.AdminRequiredPrompt(), StringTable.AdminRequiredTitle(), MessageBoxIcon.Warning, MessageBoxButtons.OKCancel);
                    if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                string location = EventLog.GetAssemblyLocation();
                // The argument is the prefix followed by the enum member's name formatted with
                // EnumFormat. The executable handles that argument when it starts.
                Process process = ProcessStartHelper.RunAsElevated(location, StringTable.ArgumentPrefix() + Program.SpecialStartupArgs.InstallService.ToString(StringTable.EnumFormat()), true, false);
                process.WaitForExit();

                // A non-zero exit code from the elevated process is turned into an exception, so
                // it goes through the same error box as a launch failure.
                if (process.ExitCode != 0)
                {
                    throw new Exception(StringTable.ElevatedProcessFailed());
                }

                MessageBox.Show(this, StringTable.ServiceInstalledMessage(), StringTable.ServiceTitle());
            }
            catch (Exception ex)
            {
                EventLog.Write(ex);

                DialogResult answer = Helper.MessageBox(this, StringTable.ServiceInstallFailedMessage(), StringTable.ErrorTitle(), MessageBoxIcon.Hand, MessageBoxButtons.OKCancel);
                if (answer == DialogResult.OK)
                {
                    ApplicationHelper.ElevateApp();
                }
            }

            UpdateServiceButtons();
        }

        /// <summary>
        /// This follows the same flow as InstallServiceClick, including the requirement prompt, but
        /// passes the StartService argument.
        /// </summary>
        private void StartServiceClick(object sender, EventArgs e)
        {
            try
            {
                if (!RefreshRequirementChecks())
                {
                    var result = Helper.MessageBox(this, StringTable.AdminRequiredPrompt(), StringTable.AdminRequiredTitle(), MessageBoxIcon.Warning, MessageBoxButtons.OKCancel);
                    if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                string location = EventLog.GetAssemblyLocation();
                Process process = ProcessStartHelper.RunAsElevated(location, StringTable.ArgumentPrefix() + Program.SpecialStartupArgs.StartService.ToString(StringTable.EnumFormat()), true, false);
                process.WaitForExit();

                if (process.ExitCode != 0)
                {
                    throw new Exception(StringTable.ElevatedProcessFailed());
                }

                MessageBox.Show(this, StringTable.ServiceStartedMessage(), StringTable.ServiceTitle());
            }
            catch (Exception ex)
            {
                EventLog.Write(ex);

                DialogResult answer = Helper.MessageBox(this, StringTable.ServiceStartFailedMessage(), StringTable.ErrorTitle(), MessageBoxIcon.Hand, MessageBoxButtons.OKCancel);
                if (answer == DialogResult.OK)
                {
                    ApplicationHelper.ElevateApp();
                }
            }

            UpdateServiceButtons();
        }

        /// <summary>
        /// Unlike install and start, stopping runs no requirement check and goes straight to the
        /// elevated process.
        /// </summary>
        private void StopServiceClick(object sender, EventArgs e)
        {
            try
            {
                string location = EventLog.GetAssemblyLocation();
                Process process = ProcessStartHelper.RunAsElevated(location, StringTable.ArgumentPrefix() + Program.SpecialStartupArgs.StopService.ToString(StringTable.EnumFormat()), true, false);
                process.WaitForExit();

                if (process.ExitCode != 0)
                {
                    throw new Exception(StringTable.ElevatedProcessFailed());
                }

                MessageBox.Show(this, StringTable.ServiceStoppedMessage(), StringTable.ServiceTitle());
            }
            catch (Exception ex)
            {
                EventLog.Write(ex);

                DialogResult answer = Helper.MessageBox(this, StringTable.ServiceStopFailedMessage(), StringTable.ErrorTitle(), MessageBoxIcon.Hand, MessageBoxButtons.OKCancel);
                if (answer == DialogResult.OK)
                {
                    ApplicationHelper.ElevateApp();
                }
            }

            UpdateServiceButtons();
        }

        /// <summary>
        /// Runs two elevated steps in order: stop, then uninstall. If the stop step exits non-zero,
        /// the exception skips the uninstall step.
        /// </summary>
        private void ReinstallServiceClick(object sender, EventArgs e)
        {
            try
            {
                string stopLocation = EventLog.GetAssemblyLocation();
                Process process = ProcessStartHelper.RunAsElevated(stopLocation, StringTable.ArgumentPrefix() + Program.SpecialStartupArgs.StopService.ToString(StringTable.EnumFormat()), true, false);
                process.WaitForExit();

                if (process.ExitCode != 0)
                {
                    throw new Exception(StringTable.ElevatedProcessFailed());
                }

                string uninstallLocation = EventLog.GetAssemblyLocation();
                process = ProcessStartHelper.RunAsElevated(uninstallLocation, StringTable.ArgumentPrefix() + Program.SpecialStartupArgs.UninstallService.ToString(StringTable.EnumFormat()), true, false);
                process.WaitForExit();

                if (process.ExitCode != 0)
                {
                    throw new Exception(StringTable.ElevatedProcessFailed());
                }

                MessageBox.Show(this, StringTable.ServiceUninstalledMessage(), StringTable.ServiceTitle());
            }
            catch (Exception ex)
            {
                EventLog.Write(ex);

                DialogResult answer = Helper.MessageBox(this, StringTable.ServiceUninstallFailedMessage(), StringTable.ErrorTitle(), MessageBoxIcon.Hand, MessageBoxButtons.OKCancel);
                if (answer == DialogResult.OK)
                {
                    ApplicationHelper.ElevateApp();
                }
            }

            UpdateServiceButtons();
        }

        private void OpenSchedulerClick(object sender, EventArgs e)
        {
            // Button65's enabled state is passed along, and UpdateServiceButtons sets it only when
            // the service is Running.
            SubSync2.Scheduler.SchedulerForm schedulerForm = new SubSync2.Scheduler.SchedulerForm(Button65.Enabled, Helper.IsAdministrator());
            schedulerForm.ShowDialog(this);
            // If the scheduler asks for a restart, the stop and start click handlers run in
            // sequence. Each one shows its own message boxes and refreshes the buttons, and the
            // start handler may show the requirement prompt.
            if (schedulerForm.service_restart)
            {
                StopServiceClick(sender, e);
                StartServiceClick(sender, e);
            }
        }

        /// <summary>
        /// On the Shoper platform Panel173 is always shown and enabled, whatever CheckBox178 says.
        /// </summary>
        private void UpdateStockPanelVisibility(object sender, EventArgs e)
        {
            bool visible = CheckBox178.Checked;
            if (Program.StorePlatform == StorePlatform.Shoper)
            {
                visible = true;
            }
            Panel173.Enabled = visible;
            Panel173.Visible = visible;
        }

        /// <summary>
        /// One handler covers both adding and editing. It edits only when the sender is
        /// MainMenuItemB and a row is selected; otherwise selectedItem stays null and a new row is
        /// added.
        /// </summary>
        private void AddStockMapping(object sender, EventArgs e)
        {
            try
            {
                StockMappingItem selectedItem;
                List<IdNamePair> stores = new List<IdNamePair>();
                // The stock list is loaded before the broker is opened, so a SQL failure reaches
                // the error box without contacting the broker.
                List<IdNamePair> stocks = LoadStockList().ToList();

                selectedItem = null;

                if (sender == MainMenuItemB && DataGridView174.SelectedRows.Count > 0)
                {
                    selectedItem = DataGridView174.SelectedRows[0].Cells[StringTable.StockMappingColumn()].Value as StockMappingItem;
                }

                using (BrokerProxy broker = GetBroker())
                {
                    GetStoresCommandResult storesResult = null;

                    // The UseWarehouses setting decides whether warehouses or stores are offered
                    // as mapping targets.
                    if (Settings.GetBool(StringTable.UseWarehousesKey()))
                    {
                        storesResult = broker.GetWarehousesCommand();
                    }
                    else
                    {
                        storesResult = broker.GetStoresCommand();
                    }

                    stores = storesResult.Stores;

                    // Stores that already appear in a grid row are removed, except the store of
                    // the row being edited. The dialog therefore offers only unmapped stores, plus
                    // the current one when editing.
                    foreach (DataGridViewRow row in DataGridView174.Rows)
                    {
                        StockMappingItem rowItem = row.Cells[StringTable.StockMappingColumn()].Value as StockMappingItem;
                        IdNamePair mappedStore = stores.Where(store => store.id == rowItem.store.id && (selectedItem == null || selectedItem.store.id != store.id)).FirstOrDefault();
                        if (mappedStore != null)
                        {
                            stores.Remove(mappedStore);
                        }
                    }

                    StockMappingForm mappingForm = new StockMappingForm(selectedItem, stores, stocks);

                    if (mappingForm.ShowDialog(this) == DialogResult.OK)
                    {
                        // Cell 0 holds the store, cell 1 the joined stock names and cell 2 the
                        // StockMappingItem itself. The edit branch writes the same three cells by
                        // index, so the column order must match.
                        if (selectedItem == null)
                        {
                            DataGridView174.Rows.Add(new object[]
                            {
                                mappingForm.stockMappingItem.store,
                                string.Join(StringTable.ListSeparator(), from ax in mappingForm.stockMappingItem.stocks select ax.name),
                                mappingForm.stockMappingItem
                            });
                        }
                        else
                        {
                            DataGridViewRow selectedRow = DataGridView174.SelectedRows[0];
                            selectedRow.Cells[0].Value = mappingForm.stockMappingItem.store;
                            selectedRow.Cells[1].Value = string.Join(StringTable.ListSeparator(), from ax in mappingForm.stockMappingItem.stocks select ax.name);
                            selectedRow.Cells[2].Value = mappingForm.stockMappingItem;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Helper.ErrorBox(this, ex);
            }
        }

        /// <summary>
        /// Rows are removed only when exactly one is selected; a multi-row selection does nothing.
        /// </summary>
        private void RemoveStockMapping(object sender, EventArgs e)
        {
            if (DataGridView174.SelectedRows.Count == 1)
            {
                DataGridView174.Rows.Remove(DataGridView174.SelectedRows[0]);
            }
        }

        /// <summary>
        /// The clicked link decides which control is edited. LinkLabel154 also turns on customer
        /// mode, and LinkLabel426 uses the email field list. Any other sender leaves target null,
        /// so nothing happens.
        /// </summary>
        private void OpenNotesEditor(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Control target = null;
            bool customerMode = false;
            IdNamePair[] availableFields = Sfera.DostepnePolaUwag;

            if (sender == LinkLabel150)
            {
                target = TextBox151;
            }
            if (sender == LinkLabel157)
            {
                target = TextBox158;
            }
            if (sender == LinkLabel423)
            {
                target = ComboBox164;
            }

            if (sender == LinkLabel154)
            {
                target = TextBox155;
                customerMode = true;
            }
            if (sender == LinkLabel426)
            {
                target = TextBox45;
                availableFields = Sfera.DostepnePolaEmail;
            }

            if (target != null)
            {
                try
                {
                    // Platform tags start as an empty array. A NotImplementedException from the
                    // broker is swallowed so the editor still opens, while any other exception
                    // goes to the error box.
                    IEnumerable<IdNamePair> platformTags = new IdNamePair[0];
                    using (BrokerProxy broker = GetBroker())
                    {
                        try
                        {
                            platformTags = broker.GetAvailableTags();

                            foreach (IdNamePair tag in platformTags)
                            {
                                // Each tag's name is changed in place, prefixed with TextItem12,
                                // the platform name and TextItem13.
                                tag.name = StringTable.TextItem12() + Program.StorePlatform.ToString(StringTable.EnumFormat()) + StringTable.TextItem13() + tag.name;
                            }
                        }
                        catch (NotImplementedException)
                        { }
                    }

                    var editor = new OrderNotesEditorForm(target.Text, customerMode, availableFields, platformTags);
                    // The editor raises ReplaceTags with an order and two templates. Both
                    // templates are filled in through Sfera.ReplaceTags for that order.
                    editor.ReplaceTags += (bo, bp) =>
                    {
                        bp.NotesTemplate = Sfera.ReplaceTags(bp.Order, bp.NotesTemplate);
                        bp.CustomerTemplate = Sfera.ReplaceTags(bp.Order, bp.CustomerTemplate);
                    };
                    editor.ShowDialog(this);
                    // The notes are written back after the dialog closes, whatever it returned.
                    target.Text = editor.notes;
                }
                catch (Exception ex)
                {
                    Helper.ErrorBox(this, ex);
                }
            }
        }

        private void OnNoOpClick(object sender, EventArgs e)
        { }

        private void ShowStoreHelp(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Helper.MessageBox(this, StringTable.StoreHelpText(), null, MessageBoxIcon.Information, MessageBoxButtons.OK);
        }

        private void ShowNotesHelp(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Helper.MessageBox(this, StringTable.NotesHelpText(), null, MessageBoxIcon.Information, MessageBoxButtons.OK);
        }

        private void ShowSyncHelp(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Helper.MessageBox(this, StringTable.SyncHelpText(), null, MessageBoxIcon.Information, MessageBoxButtons.OK);
        }

        /// <summary>
        /// A null sender returns without showing the warning, so code that calls this directly with
        /// null gets no message.
        /// </summary>
        private void ShowEmptyTagsWarning(object sender, EventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            Helper.MessageBox(this, StringTable.EmptyTagsWarning(), null, MessageBoxIcon.Information, MessageBoxButtons.OK);
        }

        /// <summary>
        /// Does nothing while IsLoading is set. Setting IsLoading around the uncheck of CheckBox88
        /// stops handlers that check IsLoading, such as OnExclusiveOptionChanged, from reacting to
        /// this change.
        /// </summary>
        private void OnAlternateOptionChanged(object sender, EventArgs e)
        {
            if (!IsLoading)
            {
                IsLoading = true;
                if (CheckBox88.Checked)
                {
                    CheckBox88.Checked = false;
                }
                IsLoading = false;
            }
        }

        /// <summary>
        /// Blank or whitespace text is replaced by the placeholder before it is inserted into the
        /// help format string.
        /// </summary>
        private void ShowDefaultValueHelp(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string value = TextBox81.Text;
            if (string.IsNullOrWhiteSpace(value))
            {
                value = StringTable.DefaultValuePlaceholder();
            }
            Helper.MessageBox(this, string.Format(StringTable.DefaultValueHelpFormat(), value), null, MessageBoxIcon.Information, MessageBoxButtons.OK);
        }

        private void OnExclusiveOptionChanged(object sender, EventArgs e)
        {
            if (!IsLoading)
            {
                IsLoading = true;
                if (CheckBox86.Checked)
                {
                    CheckBox86.Checked = false;
                }
                IsLoading = false;
            }
        }

        private void UpdateNotesPanelVisibility(object sender, EventArgs e)
        {
            Panel72.Visible = CheckBox83.Checked;
        }

        private void ShowLinkHelp(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Helper.MessageBox(this, StringTable.LinkHelpText(), null, MessageBoxIcon.Information, MessageBoxButtons.OK);
        }

        private void ShowTagHelp(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Helper.MessageBox(this, StringTable.TagHelpText(), null, MessageBoxIcon.Information, MessageBoxButtons.OK);
        }

        private void WarnIfNotConfigured(object sender, EventArgs e)
        {
            if (!Settings.GetBool(StringTable.ConfiguredKey()) && CheckBox219.Checked)
            {
                Helper.MessageBox(this, StringTable.NotConfiguredWarning(), null, MessageBoxIcon.Information, MessageBoxButtons.OK);
            }
        }

        private void OpenSyncModeForm(object sender, EventArgs e)
        {
            // Button93, Button92 and Button91 each pick their own mode, and any other sender keeps
            // EksportujDoSklepu.
            SyncModeForm.TrybEksportu mode = SyncModeForm.TrybEksportu.EksportujDoSklepu;

            if (sender == Button93) mode = SyncModeForm.TrybEksportu.AktualizujWSklepie;
            if (sender == Button92) mode = SyncModeForm.TrybEksportu.ImportDoSubiekta;
            if (sender == Button91) mode = SyncModeForm.TrybEksportu.AktualizujWSubiekcie;

            SyncModeForm syncModeForm = new SyncModeForm(mode, null, true);
            syncModeForm.forceShow = true;
            syncModeForm.ShowDialog(this);
        }

        private void OnNoOpLoad(object sender, EventArgs e)
        { }

        private void UpdateDefaultValueEnabled(object sender, EventArgs e)
        {
            // The check uses list positions, not format ids, so it depends on the order in which
            // GetFormatOptions fills ComboBox79.
            TextBox81.Enabled = ComboBox79.SelectedIndex != 1 && ComboBox79.SelectedIndex != 4;
        }

        private void UpdateTestPanelVisibility(object sender, EventArgs e)
        {
            Panel184.Visible = CheckBox189.Checked;
        }

        private void LoadCheckedItems(object sender, EventArgs e)
        {
            try
            {
                // The save handlers are detached while the list is rebuilt and attached again at
                // the end. Removing before adding keeps each handler attached only once, however
                // many times this runs.
                CheckedListBox186.MouseUp -= new MouseEventHandler(SaveCheckedItems);
                CheckedListBox186.KeyPress -= new KeyPressEventHandler(HandleCheckedKeyPress);

                CheckedListBox186.Items.Clear();

                IEnumerable<IdNamePair> stocks = LoadStockList();
                CheckedListBox186.Items.AddRange(stocks.ToArray());

                // Empty entries are dropped, so "1,,3" yields 1 and 3. A non-numeric entry makes
                // Convert.ToInt32 throw, and that shows in the error box.
                IEnumerable<int> checkedIds = from ax in TextBox185.Text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                                              select Convert.ToInt32(ax);

                for (int index = 0; index < CheckedListBox186.Items.Count; index++)
                {
                    IdNamePair item = (IdNamePair)CheckedListBox186.Items[index];
                    if (checkedIds.Contains(Convert.ToInt32(item.id)))
                    {
                        CheckedListBox186.SetItemChecked(index, true);
                    }
                }
                CheckedListBox186.MouseUp += new MouseEventHandler(SaveCheckedItems);
                CheckedListBox186.KeyPress += new KeyPressEventHandler(HandleCheckedKeyPress);
            }
            catch (Exception ex)
            {
                Helper.ErrorBox(this, ex);
            }
        }

        private void HandleCheckedKeyPress(object sender, KeyPressEventArgs e)
        {
            SaveCheckedItems(sender, null);
        }

        /// <summary>
        /// Rebuilds the id text from every checked item. With nothing checked the text is
        /// TextItem21. Otherwise, for ids 2 and 5 it is TextItem20, then 2, ItemSeparator, 5, then
        /// TextItem20.
        /// </summary>
        private void SaveCheckedItems(object sender, EventArgs e)
        {
            List<int> checkedIds = new List<int>();

            for (int index = 0; index < CheckedListBox186.Items.Count; index++)
            {
                if (CheckedListBox186.GetItemChecked(index))
                {
                    IdNamePair item = (IdNamePair)CheckedListBox186.Items[index];
                    checkedIds.Add(Convert.ToInt32(item.id));
                }
            }

            TextBox185.Text = StringTable.TextItem21();

            if (checkedIds.Any())
            {
                TextBox185.Text = StringTable.TextItem20() + string.Join(StringTable.ItemSeparator(), checkedIds) + StringTable.TextItem20();
            }
        }

        private void UpdateStoreTabEnabled(object sender, EventArgs e)
        {
            // Panel200 is disabled whenever CheckBox196 is checked.
            Panel200.Enabled = !CheckBox196.Checked;
        }

        private void OnNoOpRefresh(object sender, EventArgs e)
        { }
    }
}
