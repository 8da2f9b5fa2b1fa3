/*
 * Validates and saves the settings dialog, and loads lookup lists from the connected SQL database.
 * CheckRequiredFields either rejects two blocking combinations outright or collects a readable
 * screen path for every incomplete item, then lets the user decide whether to save anyway.
 * OnSaveClick runs that check and the SQL-validation prompt, may update flags in the rtec_settings
 * table, and then builds one dictionary. That dictionary holds values read from every child
 * control, keyed by control name, plus values assembled from mappings, tagged link-label
 * selections and SMTP data, and goes to Settings.Set in one call. The loader helpers open a SqlSrv
 * from the connection combo boxes on the UI thread and pick column names by the version parsed
 * from ComboBox220.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using Broker;
using Broker.BrokerTypes;
using LorbeTor.Entities;
using LorbeTor;
using LorbeTor.Forms;
using SOLVONIX;
using App.Erp.Sync;

namespace SubSync2.Forms
{
    public partial class ConfigForm : FormBase
    {
        /// <summary>
        /// Returns false without asking in two blocking cases. Otherwise it returns true when
        /// nothing is missing, or the user's Yes/No answer to the list of problems, so a true
        /// result does not mean the configuration is complete.
        /// </summary>
        public bool CheckRequiredFields()
        {
            // The platform value is the prefix parsed from ComboBox79. Only this parsed value is
            // compared with the two listed strings, not the raw text.
            string store_platform = Settings.ParsePrefixValue(ComboBox79.Text);
            // First blocking case: this pairing of ComboBox96 and platform can never be saved, not
            // even after the user confirms.
            if ((ComboBox96.Text == "WiFi" && (store_platform == "SAMPLE" || store_platform == "SAMPLEDIST")))
            {
                Helper.MessageBox(this, "Wybrano wariant z betonową bazą, ale użytkownik SA nie ma do niej dostępu. Proszę wybrać inną instancję MSSQL.", null, MessageBoxIcon.Information);
                return false;
            }
            else if (!Settings.GetBool("mapping_use_openapi") && CheckBox415.Checked && CheckBox415.Tag == null && !CheckBox419.Checked && (CheckBox54.Checked || CheckBox50.Checked || CheckBox42.Checked))
            {
                // Tagging the checkbox makes this warning appear once. Because the condition
                // requires a null Tag, the next save in the same state skips this branch and goes
                // on to the general validation.
                CheckBox415.Tag = new ValidationMarker();
                Helper.MessageBox(this, "Aktywowano Mapowanie Magazynów, ale nie ustawiono Identyfikacji Towarów", null, MessageBoxIcon.Information);
                // Switches to the tab holding CheckBox419 and blinks it, so the user sees which
                // option the warning refers to.
                TablessControl397.SelectedTab = TabPage22;
                FormTools.BlinkControlGreen(CheckBox419);
                return false;
            }
            else
            {

                //
                // Walidacja
                //
                List<string> empty_fields = new List<string>();

                // Each entry is the on-screen path of a control, built from the control, its label
                // and the tab name. The entries are later joined with newlines in the confirmation
                // prompt.
                if (String.IsNullOrEmpty(ComboBox220.Text)) empty_fields.Add(FormTools.GetScreenPath(ComboBox220, Label221, "Ogólne"));
                if (String.IsNullOrEmpty(ComboBox207.Text)) empty_fields.Add(FormTools.GetScreenPath(ComboBox207, Label206, "Ogólne"));
                // TextBox213 is required only while RadioButton209 is selected.
                if (RadioButton209.Checked)
                {
                    if (String.IsNullOrEmpty(TextBox213.Text)) empty_fields.Add(FormTools.GetScreenPath(TextBox213, Label214, "Ogólne"));
                }
                if (String.IsNullOrEmpty(TextBox217.Text)) empty_fields.Add(FormTools.GetScreenPath(TextBox217, Label218, "Ogólne"));
                // ComboBox203 is required only while CheckBox196 is unchecked.
                if (!CheckBox196.Checked)
                {
                    if (string.IsNullOrEmpty(ComboBox203.Text)) empty_fields.Add(FormTools.GetScreenPath(ComboBox203, Label201, "Ogólne"));
                }

                // The embedded page adds its own missing entries at this point, so they appear in
                // the list between the general fields.
                empty_fields.AddRange(configPage.CheckRequiredFields());
                
                if (String.IsNullOrEmpty(ComboBox169.Text)) empty_fields.Add(FormTools.GetScreenPath(ComboBox169, Label167, "Ogólne"));
                if (String.IsNullOrEmpty(ComboBox166.Text)) empty_fields.Add(FormTools.GetScreenPath(ComboBox166, Label168, "Ogólne"));
                if (String.IsNullOrEmpty(ComboBox162.Text)) empty_fields.Add(FormTools.GetScreenPath(ComboBox162, Label163, "Ogólne"));
                // At least one tagged status is required, but only while GroupBox137 is enabled.
                if (GroupBox137.Enabled)
                {
                    if (!GetTaggedStatuses(LinkLabel322).Any()) empty_fields.Add(FormTools.GetScreenPath(LinkLabel322, Label138, "Ogólne"));
                }
                if (String.IsNullOrEmpty(ComboBox327.Text)) empty_fields.Add(FormTools.GetScreenPath(ComboBox327, Label326, "Ogólne"));

                if (CheckBox230.Checked)
                {
                    if (String.IsNullOrEmpty(ComboBox234.Text)) empty_fields.Add(FormTools.GetScreenPath(ComboBox234, Label235, "Ogólne"));
                    if (String.IsNullOrEmpty(ComboBox232.Text)) empty_fields.Add(FormTools.GetScreenPath(ComboBox232, Label233, "Ogólne"));
                }


                // With no label passed, the checkbox itself names the entry. The text box is
                // required only while the checkbox is ticked.
                if (CheckBox144.Checked && String.IsNullOrEmpty(TextBox346.Text)) empty_fields.Add(FormTools.GetScreenPath(CheckBox144, null, "Ogólne"));
                // TextBox347 can stay empty when CheckBox262 is ticked.
                if (CheckBox143.Checked && !CheckBox262.Checked && String.IsNullOrEmpty(TextBox347.Text)) empty_fields.Add(FormTools.GetScreenPath(CheckBox143, null, "Ogólne"));
                
                if (String.IsNullOrEmpty(ComboBox124.Text)) empty_fields.Add(FormTools.GetScreenPath(ComboBox124, Label125, "Ogólne"));
                // The null-conditional call with ?? false treats a null Text as no match. Only the
                // pairing of both prefixes with CheckBox123 ticked is reported, as a path followed
                // by the suffix.
                if (CheckBox123.Checked && (ComboBox124.Text?.StartsWith("PREFIX_A") ?? false) && (ComboBox119.Text?.StartsWith("PREFIX_B") ?? false))
                {
                    empty_fields.Add(FormTools.GetScreenPath(CheckBox123, null, "Ogólne") + " SUFFIX");
                }

                if (CheckBox58.Checked && !GetTaggedStatuses(LinkLabel405).Any()) empty_fields.Add(FormTools.GetScreenPath(CheckBox58, null, "Ogólne"));
                if (CheckBox53.Checked && !GetTaggedStatuses(LinkLabel404).Any()) empty_fields.Add(FormTools.GetScreenPath(CheckBox53, null, "Ogólne"));

                if (String.IsNullOrEmpty(ComboBox109.Text)) empty_fields.Add(FormTools.GetScreenPath(ComboBox109, Label107, "Ogólne"));
                if (String.IsNullOrEmpty(ComboBox111.Text)) empty_fields.Add(FormTools.GetScreenPath(ComboBox111, Label110, "Ogólne"));
                if (String.IsNullOrEmpty(ComboBox104.Text)) empty_fields.Add(FormTools.GetScreenPath(ComboBox104, Label105, "Ogólne"));

                // IsNullOrWhiteSpace is used here, so a text made only of spaces counts as empty.
                // Most other checks use IsNullOrEmpty and accept spaces.
                if (CheckBox84.Checked && String.IsNullOrWhiteSpace(TextBox81.Text))
                    empty_fields.Add(FormTools.GetScreenPath(TextBox81, Label82, "Ogólne"));

                // ComboBox228 is required only while CheckBox229 is ticked, and the entry is named
                // after the checkbox.
                if (CheckBox229.Checked && String.IsNullOrEmpty(ComboBox228.Text)) empty_fields.Add(FormTools.GetScreenPath(CheckBox229, null, "Ogólne"));

                // Each enabled channel list must contain at least one selected channel.
                if (CheckBox131.Checked && !GetTaggedStatuses(LinkLabel323).Any()) empty_fields.Add(FormTools.GetScreenPath(CheckBox131, Label133, "Ogólne"));
                if (CheckBox243.Checked && !GetTaggedStatuses(LinkLabel324).Any()) empty_fields.Add(FormTools.GetScreenPath(CheckBox243, Label245, "Ogólne"));

                // With both lists enabled, channels present in both are reported. Matching follows
                // the element type's equality. For example, a channel named A in both lists adds
                // one entry listing 'A'.
                if (CheckBox131.Checked && CheckBox243.Checked){
                    var black = GetTaggedStatuses(LinkLabel323);
                    var white = GetTaggedStatuses(LinkLabel324);
                    var common = black.Intersect(white);
                    
                    if (common.Any())
                    {
                        empty_fields.Add("Sprzeczny wybór w czarnej i białej liście kanałów sprzedaży. Kanały " + StringExtension.UIFriendlyJoin(common.Select(c => $"'{c.name}'")));
                    }
                }

                // Comparing ?.Any() with != true treats a null result the same as an empty
                // selection. Each of the three lists is checked separately, so up to three entries
                // can be added.
                if (GroupBox295.Visible && CheckBox296.Checked && GetTaggedStatuses(LinkLabel341)?.Any() != true)
                    empty_fields.Add(FormTools.GetScreenPath(CheckBox296, Label306, "Ogólne"));
                if (GroupBox295.Visible && CheckBox296.Checked && GetTaggedStatuses(LinkLabel342)?.Any() != true)
                    empty_fields.Add(FormTools.GetScreenPath(CheckBox296, Label308, "Ogólne"));
                if (GroupBox295.Visible && CheckBox296.Checked && GetTaggedStatuses(LinkLabel354)?.Any() != true)
                    empty_fields.Add(FormTools.GetScreenPath(CheckBox296, Label355, "Ogólne"));

                // An empty SMTP configuration gives a single entry. Otherwise every message
                // returned by Validate adds its own entry.
                if (CheckBox47.Checked)
                {
                    if (SmtpSettings.IsEmpty())
                    {
                        empty_fields.Add(FormTools.GetScreenPath(Button420, null, "Ogólne"));
                    }
                    else
                    {
                        foreach (string f in SmtpSettings.Validate())
                        {
                            empty_fields.Add(FormTools.GetScreenPath(Button420, null, "Ogólne") + "Ogólne" + f);
                        }
                    }
                }

                // Transfer settings are checked only with the extended scope and CheckBox395
                // ticked. LinkLabel396 is checked only while it is visible.
                if (HasExtendedScope && CheckBox395.Checked)
                {
                    if (!GetTaggedStatuses(LinkLabel387).Any())
                    {
                        empty_fields.Add(FormTools.GetScreenPath(LinkLabel387, Label388, "Ogólne"));
                    }

                    if (LinkLabel396.Visible && !GetTaggedStatuses(LinkLabel396).Any())
                    {
                        empty_fields.Add(FormTools.GetScreenPath(LinkLabel396, Label392, "Ogólne"));
                    }
                }

                // The warehouse grid needs at least one row. For PrestaShop this holds whatever
                // the scope is; otherwise only in OpenAPI scope with CheckBox178 ticked.
                if ((scope.HasFlag(Scope.OpenAPI) && CheckBox178.Checked) || Program.StorePlatform == StorePlatform.PrestaShop)
                {
                    if (DataGridView174.Rows.Count < 1)
                    {
                        empty_fields.Add(FormTools.GetScreenPath(GroupBox171, null, "Ogólne") + " Konieczna jest definicja magazynów w Ecommerce!");
                    }
                }
                // Outside OpenAPI scope, TextBox185 must not be empty while CheckBox189 is ticked.
                // Its text becomes the stock id list when saving.
                if (!scope.HasFlag(Scope.OpenAPI) && CheckBox189.Checked)
                {
                    if (String.IsNullOrEmpty(TextBox185.Text))
                    {
                        empty_fields.Add($"Zakładka {Program.StorePlatform} nie ma określonego znacznika w uwagach dokumentu");
                    }
                }

                // The licence feature makes ComboBox311 required.
                if (Program.Licensing.HasFeature(SOLVONIX.License.Features.EnovaToMultistore) && String.IsNullOrEmpty(ComboBox311.Text))
                {
                    empty_fields.Add(FormTools.GetScreenPath(ComboBox311, Label310, "Ogólne"));
                }

                if (empty_fields.Count > 0)
                {
                    // Answering Yes lets the save go ahead with the listed gaps; No returns false
                    // and the caller stops.
                    DialogResult resultMessage = Helper.MessageBox(this, $"Wymagane informacje nie zostały uzupełnione poprawnie następujące elementy konfiguracji: \n\n{ string.Join("\n", empty_fields) }\n\n Czy zapisać mimo niekompletnej konfiguracji?", null, MessageBoxIcon.Question, MessageBoxButtons.YesNo);
                    return resultMessage == DialogResult.Yes;
                }
                return true;
            }
        }
        /// <summary>
        /// Writes the settings in a fixed order: validation, the SQL prompt, the optional database
        /// update, the control walk, then explicit keys. The explicit keys come later and overwrite
        /// any same-named key taken from a control.
        /// </summary>
        private void OnSaveClick(object sender, EventArgs e)
        {

            // Stops without writing anything when validation failed or the user declined to save
            // an incomplete configuration.
            if (!CheckRequiredFields()) return;

            // OnSettingsChanged sets sqlModified and clears FlagYly. This prompt therefore appears
            // only after a connection setting changed and has not been validated since. Answering
            // Yes returns to the first tab without saving; No carries on.
            if (sqlModified && !FlagYly) // Tylko po zmianie wartości
            {
                if (MessageBox.Show(this, "Walidacja sql niepoprawna - wrócić do łączności, naprawić i sprawdzić?", "Błąd walidacji sql", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    TablessControl397.SelectedIndex = 0;
                    return;
                }
            }

            // The database update runs only when the parsed ComboBox96 value differs from the
            // stored rtec_hostname prefix value.
            if (Settings.ParsePrefixValue(ComboBox96.Text) != Settings.GetPrefixValue("rtec_hostname"))
            {
                try
                {
                    // Any exception from opening the connection or running the update is caught
                    // and ignored, so the save continues either way.
                    using (SqlSrv sql = OpenConnection(true))
                    {
                        // The statement starts as setting the flag to 0 and is replaced with 1 for
                        // the NEXO version. The category statement is then appended, so both run
                        // in one Execute call.
                        string query = String.Format(@"UPDATE [dbo].[rtec_settings] SET [is_subiektnexo]=0; ");
                        if (Sfera.ParsujWersje(ComboBox220.Text) == WersjaSubiekta.NEXO)
                        {
                            query = String.Format(@"UPDATE [dbo].[rtec_settings] SET [is_subiektnexo]=1; ");
                        }

                        // A missing value is written as NULL instead of a quoted string.
                        if (!Sfera.wyroznikMapowaniaKategorii.HasValue)
                        {
                            query += " UPDATE rtec_settings SET wyroznik_gr_mapowania_kategorii = NULL; ";
                        }
                        else
                        {
                            query += $" UPDATE rtec_settings SET wyroznik_gr_mapowania_kategorii = '{Sfera.wyroznikMapowaniaKategorii}'; ";
                        }
                        
                        sql.Execute(query);
                    }
                }
                catch { }
            }

            // Keys are setting names. A later assignment to the same key replaces an earlier one.
            Dictionary<string, object> settings = new Dictionary<string, object>();

            // This local variable named Controls hides the form's Controls property for the rest
            // of the method.
            var Controls = CollectChildControls(this);
            foreach (Control ctl in Controls)
            {
                string parameter_value = "";

                // A Tag whose string form is do_not_save keeps a control out of the saved
                // settings.
                if (ctl.Tag != null && ctl.Tag.ToString() == "do_not_save") continue;

                //Pobieramy ustawienia CheckBoxów 
                if (ctl is CheckBox)
                {
                    // The key is the control name with check_ removed wherever it occurs. For
                    // example, check_foo becomes foo, and a name without that text is used whole.
                    // The key is empty only when the name is empty or consists only of the removed
                    // text.
                    parameter_value = ctl.Name.Replace("check_", "");
                    if (parameter_value != "")
                    {
                        settings[parameter_value] = ((CheckBox)ctl).Checked;
                    }


                    //Pobieramy wartości z ComboBoxów i edytowalnych ComboBoxów
                }
                else if (ctl is ComboBox)
                {
                    parameter_value = ctl.Name.Replace("combo", "");
                    if (parameter_value != "")
                    {
                        // DropDownList combos store the parsed prefix value, and a parsing
                        // exception leaves the key unset. Editable combos store their raw text.
                        if ((ctl as ComboBox).DropDownStyle == ComboBoxStyle.DropDownList) // Watch out for numbers when combo is DROPABLE
                        {
                            try
                            {
                                settings[parameter_value] = Settings.ParsePrefixValue(((ComboBox)ctl).Text);
                            }
                            catch { }
                        }
                        else
                        {
                            settings[parameter_value] = ((ComboBox)ctl).Text;
                        }
                    }


                    //Pobieramy wartości z TextBoxow
                }
                else if (ctl is TextBox || ctl is MaskedTextBox)
                {
                    parameter_value = ctl.Name.Replace("txt", "");
                    if (parameter_value != "")
                    {
                        // Text from password-style boxes is masked with Settings.XorKey before it
                        // is stored.
                        if ((ctl as TextBox).UseSystemPasswordChar)
                        {
                            settings[parameter_value] = ctl.Text.MaskString(Settings.XorKey);
                        }
                        else
                        {
                            settings[parameter_value] = ctl.Text;
                        }
                    }



                    //Pobieramy ustawienia RadioButtonów 
                }
                else if (ctl is RadioButton)
                {
                    parameter_value = ctl.Name.Replace("radio", "");
                    if (parameter_value != "")
                    {
                        // The name holds both key and value, separated by a double underscore. For
                        // example, radiomode__fast becomes mode__fast after radio is removed,
                        // giving key mode and value fast. Names that do not split into exactly two
                        // parts are skipped.
                        string[] parsed_parameter_value = parameter_value.Split(new string[] { "__" }, StringSplitOptions.RemoveEmptyEntries);
                        if (parsed_parameter_value.Length == 2)
                        {
                            parameter_value = parsed_parameter_value[0];
                            string parameter_result = parsed_parameter_value[1];
                            // The stored key is removed for every radio button of the group, and
                            // only the checked one writes its value. If none is checked, the key
                            // is left unset once Set runs.
                            Settings.Unset(parameter_value);

                            if ((ctl as RadioButton).Checked)
                            {
                                settings[parameter_value] = parameter_result;
                            }
                        }
                    }

                    //Pobieramy ustawienia Numeric Upd
                }
                else if (ctl is NumericUpDown)
                {
                    parameter_value = ctl.Name.Replace("num", "");
                    if (parameter_value != "")
                    {
                        // The value is stored as a decimal, not converted to int.
                        decimal pom_val = (ctl as NumericUpDown).Value;
                        settings[parameter_value] = pom_val;
                    }
                }

            }
            // Set explicitly after the loop, so it replaces any value of the same key taken from a
            // control.
            settings["register_order_wz"] = RadioButton208.Checked;
            
            if (scope.HasFlag(Scope.OpenAPI))
            {
                // The StockMap field is rebuilt on each save from the bsMapping cell of every grid
                // row. Each cell is cast directly to StockMappingItem.
                StockMap = new StockMapping();
                foreach (DataGridViewRow row in DataGridView174.Rows)
                {
                    StockMap.Items.Add((StockMappingItem)row.Cells["bsMapping"].Value);
                }
                settings["openapi_stock_mapping"] = StockMap;
            }
            else
            {
                // Outside OpenAPI scope, any OpenAPI mapping keys taken from controls are dropped.
                // The stock mapping is then rebuilt as a single item for a fixed store id.
                settings.Remove("openapi_stock_mapping");
                settings.Remove("openapi_store_mapping");

                settings["mapping_use_openapi"] = CheckBox189.Checked;

                StockMap = new StockMapping();
                StockMappingItem item = new StockMappingItem();
                item.store = new IdNamePair("SAMPLE", "");
                // The text is a comma-separated list of ids. For example, "3,,5" gives ids 3 and
                // 5, because empty entries are dropped. Surrounding spaces are tolerated, and any
                // non-numeric entry is skipped. It runs lazily when ToList is called below.
                var stockIds = TextBox185.Text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Where(x => int.TryParse(x, out _)).Select(x => int.Parse(x));
                // Each parsed id becomes a pair named stock. Text with no numeric entries gives an
                // item with an empty stock list.
                item.stocks = stockIds.Select(x => new IdNamePair(x, "stock")).ToList();
                StockMap.Items.Add(item);

                settings["openapi_stock_mapping"] = StockMap;
            }

            // A null mapping, or one with null Items, is replaced with a new empty mapping, so the
            // values stored below are never null.
            if (PrimaryMapping?.Items == null)
            {
                PrimaryMapping = new IdNamePairMapping();
            }
            if (SecondaryMapping?.Items == null)
            {
                SecondaryMapping = new IdNamePairMapping();
            }
            // The whole tagged selection is stored as a collection, not just its first item.
            settings["documents_external_source_identifier"] = GetTaggedStatuses(LinkLabel322);

            // The three warehouse-transfer keys are written only with the extended scope, so
            // otherwise any stored values are left as they were.
            if (HasExtendedScope)
            {
                settings["warehouse_transfer_external_source_identifier"] = GetTaggedStatuses(LinkLabel387);
                settings["warehouse_transfer_warehouses"] = GetTaggedStatuses(LinkLabel396);
                settings["warehouse_transfer_warehouses_target"] = GetTaggedStatuses(LinkLabel424);
            }

            settings["ecommerce_channels_black_list"] = GetTaggedStatuses(LinkLabel323);
            settings["ecommerce_channels_white_list"] = GetTaggedStatuses(LinkLabel324);
            settings["database_mapping"] = PrimaryMapping;
            settings["payment_type_mapping"] = SecondaryMapping;
            settings["warehouse_mapping"] = ProductFilterValue;

            // These single-choice settings keep only the first tagged item as a string. An empty
            // selection stores an empty string.
            settings["subiekt_cashier"] = (GetTaggedStatuses(LinkLabel341).FirstOrDefault())?.ToString() ?? "";
            settings["subiekt_store"] = (GetTaggedStatuses(LinkLabel342).FirstOrDefault())?.ToString() ?? "";
            settings["offer_warehouse"] = (GetTaggedStatuses(LinkLabel354).FirstOrDefault())?.ToString() ?? "";
            settings["status_list_1"] = (GetTaggedStatuses(LinkLabel405).FirstOrDefault())?.ToString() ?? "";
            settings["status_list_2"] = (GetTaggedStatuses(LinkLabel404).FirstOrDefault())?.ToString() ?? "";

            // When CheckBox358 is unticked, an empty string is stored whatever LinkLabel357 holds.
            settings["payment_states_deposit"] = (CheckBox358.Checked ? ((GetTaggedStatuses(LinkLabel357).FirstOrDefault())?.ToString() ?? "") : "");
            
            // Prawa uzytkownika
            if (Program.Licensing.HasFeature(SOLVONIX.License.Features.UserRights) || scope.HasFlag(Broker.Scope.UserRights))
            {
                PriceGroupsMapping pgs = GetPriceGroupsMapping();
                settings["price_group_mapping"] = pgs;
            }

            // Cast is deferred, so the stored value is a sequence over the list box items, not a
            // separate list.
            settings["Reguly_Podatkowe"] = ListBox317.Items.Cast<RegulaPodatkowa>();

            // The dates form is read only if it was already created, so this check never creates
            // it. An unopened form adds no keys.
            if (DocumentDatesFormLazy.IsValueCreated) // Domyslna data przesylania dokumentu
            {
                // Each entry of the set is written under its own key, and may overwrite a key
                // taken from a control.
                if (DocumentDatesFormLazy.Value.DocumentDatesSet?.Any() == true)
                {
                    foreach (var item in DocumentDatesFormLazy.Value.DocumentDatesSet)
                    {
                        settings[item.Key] = item.Value;
                    }
                }
            }

            if (CheckBox408.Checked)
            {
                // The decimal value is cast to int, dropping any fraction. -1 is stored when the
                // delay option is off.
                settings["document_delay_value"] = (int)NumericUpDown407.Value;
            }
            else
            {
                settings["document_delay_value"] = -1;
            }

            // The key is written only when the Tag is a string; otherwise no value for it is
            // included in this save.
            string notesTag = LinkLabel43.Tag as string;
            if (notesTag != null)
            {
                settings["documents_set_ecommerce_date"] = notesTag;
            }

            //
            // Ustawienia dla email
            //

            if (FlagEmm)
            {
                // SMTP values are written only while FlagEmm is set. The password is masked with
                // the same key as password text boxes.
                settings["email_smtp"] = SmtpSettings.Server;
                settings["email_login"] = SmtpSettings.Login;
                settings["email_password"] = SmtpSettings.Password.MaskString(Settings.XorKey);
                settings["email_port"] = SmtpSettings.Port;
                settings["email_ssl"] = SmtpSettings.SSL;
                settings["email_ignore_ssl_errors"] = SmtpSettings.IgnoreSSLErrors;
                settings["email_adres"] = SmtpSettings.Sender;
                settings["email_adres_bcc"] = SmtpSettings.BCCAddress;
                settings["email_testmode"] = SmtpSettings.IsTestMode;
                settings["email_addr_testmode"] = SmtpSettings.TestAddress;
            }
            
            // The whole dictionary goes to Set in one call. check_credentials is then removed and
            // the cache cleared before the dialog closes.
            Settings.Set(settings);
            Settings.Unset("check_credentials");
            Settings.ClearCache();

            // OK tells whoever opened the dialog that the settings were written.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Closes with Cancel without calling Settings.Set.
        /// </summary>
        private void OnCancelClick(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Sets the state that OnSaveClick checks. sqlModified marks a change and FlagYly is
        /// cleared, so the SQL prompt appears until something sets FlagYly again.
        /// </summary>
        private void OnSettingsChanged(object sender, EventArgs e)
        {
            this.sqlModified = true;
            this.FlagYly = false;
            RefreshRequirementChecks(); // Zaznacz kolorem ze wymagana walidacja sql
        }

        /// <summary>
        /// Empty handler: the event it is attached to has no effect.
        /// </summary>
        private void OnNoOpEvent(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// <para>Pobiera listę magazynów z Sfera</para>
        /// </summary>
        private IEnumerable<IdNamePair> LoadFormattedItems()
        {
            // The connection opens with error dialogs enabled and is closed explicitly after the
            // rows are read.
            var sql = OpenConnection();

            var list = new List<IdNamePair>();

            List<OrderedDictionary> stocks = new List<OrderedDictionary>();
            if (Sfera.ParsujWersje(ComboBox220.Text) == WersjaSubiekta.NEXO)
            {
                stocks = sql.Query("SELECT MagId, MagNazwa, MagAdres_Miasto FROM [dbo].[kh__Magazyn]");
            }
            else
            {
                // For the non-NEXO version, the columns are aliased to the NEXO names, so the loop
                // below reads both result shapes the same way.
                stocks = sql.Query("SELECT mag_MaglId as MagId, mag_Symbol as MagNazwa, adr_Miejscowosc as MagAdres_Miasto FROM [dbo].[kh__Magazyn]");
            }
            foreach (OrderedDictionary stock in stocks)
            {
                // The display name is the city followed by the warehouse name in brackets. For
                // example, city X and name M1 give "X [M1]".
                list.Add(new IdNamePair()
                {
                    id = stock["MagId"].ToString(),
                    name = $"{stock["MagAdres_Miasto"]} [{stock["MagNazwa"]}]"
                });
            }

            sql.Close();

            return list;
        }

        /// <summary>
        /// Same pattern as LoadFormattedItems, reading cash-register operators. The id and name
        /// columns are aliased to MagId and MagNazwa so one loop serves both versions.
        /// </summary>
        private List<IdNamePair> LoadNamedItems()
        {
            var sql = OpenConnection();

            var list = new List<IdNamePair>();

            List<OrderedDictionary> cashiers = new List<OrderedDictionary>();
            if (Sfera.ParsujWersje(ComboBox220.Text) == WersjaSubiekta.NEXO)
            {
                cashiers = sql.Query("SELECT KasOpeId AS MagId, KasOpeNazwa AS MagNazwa FROM [dbo].[kh__KasaOpe]");
            }
            else
            {
                cashiers = sql.Query("SELECT kso_KsOpId AS MagId, kso_nrKasy AS MagNazwa FROM [dbo].[kh__KasaOpe]");
            }
            foreach (OrderedDictionary cashier in cashiers)
            {
                list.Add(new IdNamePair()
                {
                    id = cashier["MagId"].ToString(),
                    name = cashier["MagNazwa"].ToString()
                });
            }

            sql.Close();

            return list;
        }


        /// <summary>
        /// <para>Pobiera listę użytkowników z Sfera</para>
        /// </summary>
        private List<IdNamePair> LoadCatalogItems()
        {
            var sql = OpenConnection();

            var list = new List<IdNamePair>();

            List<OrderedDictionary> cashiers = new List<OrderedDictionary>();
            if (Sfera.ParsujWersje(ComboBox220.Text) == WersjaSubiekta.NEXO)
            {
                cashiers = sql.Query("SELECT OpeId AS MagId, OpeNazwa AS MagNazwa FROM [dbo].[kh__Operator] WHERE OpeJestKasjerem = 1;");
            }
            else
            {
                cashiers = sql.Query("SELECT ope_Id AS MagId, ope_Nazwa AS MagNazwa FROM [dbo].[kh__Operator]");
            }
            foreach (OrderedDictionary cashier in cashiers)
            {
                list.Add(new IdNamePair()
                {
                    id = cashier["MagId"].ToString(),
                    name = cashier["MagNazwa"].ToString()
                });
            }

            sql.Close();

            return list;
        }
        /// <summary>
        /// The SqlSrv is built inside InvokeEx because it reads combo box text, so background
        /// threads can call this method too.
        /// </summary>
        private SqlSrv OpenConnection(bool showErrors = true)
        {
            SqlSrv sql = null;
            this.InvokeEx(() =>
            {
                sql = new SqlSrv(Settings.ParsePrefixValue(ComboBox79.Text),
                                 ComboBox327.Text,
                                 true,
                                 ComboBox166.Text,
                                 ComboBox162.Text);
                // When the check fails, an error dialog is shown. The return only leaves the
                // lambda, and the created object is still returned to the caller.
                if (showErrors && !sql.CheckSql(out var exception))
                {
                    MessageBox.Show(this, $"Niepoprawny login do SQL lub błędne dane do połączenia.{Environment.NewLine}{Environment.NewLine}(f) {exception.Message}", "Niepoprawne dane połączenia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            });

            return sql;
        }

        /// <summary>
        /// Keeps CheckBox145 and CheckBox146 from both being ticked: ticking one clears the other.
        /// Clearing raises the event again, but both are no longer ticked, so nothing more happens.
        /// </summary>
        private void OnExclusiveCheckChanged(object sender, EventArgs e)
        {
            if (sender == CheckBox145)
            {
                if (CheckBox145.Checked && CheckBox146.Checked)
                {
                    CheckBox146.Checked = false;
                }
            }
            if (sender == CheckBox146)
            {
                if (CheckBox145.Checked && CheckBox146.Checked)
                {
                    CheckBox145.Checked = false;
                }
            }
        }

        /// <summary>
        /// Reads both combo texts on the UI thread first, then queries through the version-specific
        /// helper with the parsed instance name.
        /// </summary>
        private IEnumerable<IdNamePair> GetServices()
        {
            string text = String.Empty;
            string wersjaSubiekta = String.Empty;
            this.InvokeEx(() =>
            {
                text = ComboBox79.Text;
                wersjaSubiekta = ComboBox220.Text;
            });

            using (SqlSrv sql = OpenConnection())
            {

                string instance = Settings.ParsePrefixValue(text);

                if (Sfera.ParsujWersje(wersjaSubiekta) == WersjaSubiekta.NEXO)
                {
                    return SferaNexo.PobierzUslugi(sql, instance);
                }
                else
                {
                    return SferaGT.PobierzUslugi(sql, instance);
                }
            }
        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            // For NEXO an information dialog is shown first, and the reload starts only after the
            // user closes it.
            if (Sfera.ParsujWersje(ComboBox220.Text) == WersjaSubiekta.NEXO) MessageBox.Show(this, "Parsowanie operacji eksportu magazynów. Kliknij ok aby kontynować.");

            LoadStockVersionData(null, null);
        }

        /// <summary>
        /// ConvertPlatformToWarehouseSource runs on the UI thread, and its result is copied out
        /// through the captured variable.
        /// </summary>
        private bool ReadFlagOnUiThread()
        {
            bool checkOptima = true;
            this.InvokeEx(() =>
            {
                checkOptima = ConvertPlatformToWarehouseSource();
            });

            return checkOptima;
        }

        private IEnumerable<IdNamePair> GetPaymentForms()
        {
            using (SqlSrv sql = OpenConnection())
            {
                // The flag is negated before it is passed to PobierzFormyPlatnosci.
                return Sfera.PobierzFormyPlatnosci(sql, !ReadFlagOnUiThread());
            }
        }

        private void OnGridDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Setting ThrowException to false stops the DataGridView from throwing for cell data
            // errors.
            e.ThrowException = false;
        }
    }
}
