/*
 * Event handlers for the configuration form. They open modal dialogs for ID mappings, tax rules,
 * order statuses, product filters, SMTP and elevated helper processes, and they switch controls on
 * or off from checkbox and combo state. Most dialogs work the same way: a broker client from
 * GetBroker or a database connection from OpenConnection is opened just for the call and disposed
 * right after. On OK, the result is written back into a form property, a ListBox317 item, a
 * LinkLabel's Tag or SOLVONIX.Settings. Status link labels keep their selection in Tag:
 * GetTaggedStatuses reads it and RefreshStatusLinkText shows it. ReadFlagOnUiThread chooses
 * between GT and Nexo handling, and its negation is what the Nexo-aware dialogs receive.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using Broker;
using SubSync2.Properties;
using Broker.BrokerTypes;
using Microsoft.Win32;
using SubSync2.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using LorbeTor;
using LorbeTor.Forms;
using LorbeTor.Helpers;
using SOLVONIX;
using LorbeTor.Helpers.TextSanitize.Model;
using svcCtrl = System.ServiceProcess.ServiceController;
using static SOLVONIX.ConfigEnums;
using App.Resources2;

namespace SubSync2.Forms
{
    public partial class ConfigForm : FormBase
    {
        #region MenuBar
        /// <summary>
        /// Opens the NexoTools dialog modally with KatalogBinariow as its default action. Any
        /// exception is shown in an error box but not written to the event log.
        /// </summary>
        private void OpenBinariesCatalog(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                NexoTools nexoTools = new NexoTools(NexoTools.DefaultAction.KatalogBinariow);
                nexoTools.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Helper.ErrorBox(this, ex);
            }
        }

        /// <summary>
        /// One handler serves two link labels. A click on LinkLabel343 fetches "GRUPY" and edits
        /// SecondaryMapping; any other sender fetches "STATUSY" and edits PrimaryMapping. The form
        /// stays locked while the AwaitForm loads both lists, and the mapping dialog opens only if
        /// both lists were filled.
        /// </summary>
        private void ConfigureIdMapping(object sender, LinkLabelLinkClickedEventArgs e)
        {
            bool entity_grp = sender == LinkLabel343;
            IdNamePairMapping paymentMapping = entity_grp ? SecondaryMapping : PrimaryMapping;
            List<IdNamePair>? payments = null;
            List<IdNamePair>? paymentMethods = null;
            ConfigFormLocker.LockForm();
            AwaitForm form = new AwaitForm(StringTable.ConnectingWithSfera());
            // The sanitize options are read into locals before the action is built, so the action
            // uses these values and does not touch the checkboxes.
            bool sanitizeText = CheckBox413.Checked;
            TextSanitizeType sanitizeType = BuildSanitizeType();
            form.Action += () =>
            {
                // The error text from the POST is thrown away. Whether the request worked is
                // judged only by the null check that follows the wait.
                paymentMethods = Helper.POSTWithResults<List<IdNamePair>>(url: string.Format(StringTable.UrlPobierzWszystkichDostawcowStatusowLubGrupArtykulow(), (entity_grp ? "GRUPY" : "STATUSY"), sanitizeText, (int)sanitizeType), error: out string _, b64response: false);
                payments = SOLVONIX.Settings.GetObject<List<IdNamePair>>(string.Format(StringTable.MapowanieEntities(), (entity_grp ? StringTable.ArtykulowSfera() : StringTable.ZrodlaSfera())));
            };
            form.Error += (_, arg) => this.eventError(arg);
            form.SupportsAborting = true;
            // The lists are read right after this call, so they hold values only if the action has
            // finished by the time it returns. The form is unlocked whether or not the fetch
            // worked.
            form.RunAsyncAction(this);
            ConfigFormLocker.UnlockForm();
            // If the wait was aborted or either load gave null, no dialog opens and both mappings
            // stay as they were.
            if (payments != null && paymentMethods != null)
            {
                IdNamePairMappingForm mappingForm = new IdNamePairMappingForm(paymentMethods, payments, paymentMapping, StringTable.WskazMapowaniaMiedzy() + (entity_grp ? StringTable.ArtykulamiIGrupamiSfery() : StringTable.TextItem21()), StringTable.WszystkieSferyGrupyImporty(), StringTable.StatusMappingColumns(), true);
                DialogResult res = mappingForm.ShowDialog(this);
                if (res == DialogResult.OK)
                {
                    // The dialog's result replaces the whole mapping object; it is not merged with
                    // the old one.
                    if (entity_grp) SecondaryMapping = mappingForm.mapowanie;
                    else PrimaryMapping = mappingForm.mapowanie;
                }
            }
        }

        /// <summary>
        /// Turns the two sanitize checkboxes into flags. With neither checked the result is
        /// RemoveEverything. Otherwise it starts from None and adds one flag per checked box.
        /// Example: only CheckBox428 checked gives None | RemoveControlChars; both checked gives
        /// ConvertDiacritics | RemoveControlChars.
        /// </summary>
        private TextSanitizeType BuildSanitizeType()
        {
            TextSanitizeType sanitizeArg = TextSanitizeType.RemoveEverything;
            if (CheckBox412.Checked || CheckBox428.Checked)
            {
                sanitizeArg = TextSanitizeType.None;
                if (CheckBox412.Checked) sanitizeArg |= TextSanitizeType.ConvertDiacritics;
                if (CheckBox428.Checked) sanitizeArg |= TextSanitizeType.RemoveControlChars;
            }
            return sanitizeArg;
        }

        /// <summary>
        /// The link label is usable only while its checkbox is ticked.
        /// </summary>
        private void SyncLinkedControlEnabled(object sender, EventArgs e)
        {
            LinkLabel280.Enabled = CheckBox279.Checked;
        }

        /// <summary>
        /// Maps broker price groups (left list) against the stock list from LoadStockList(true).
        /// The existing mapping is read from settings, and it is saved back under the same key only
        /// when the dialog returns OK. Errors are logged and shown.
        /// </summary>
        private void ConfigurePriceGroupMapping(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                List<IdNamePair> priceGroups = new List<IdNamePair>();
                IEnumerable<IdNamePair> ignore = LoadStockList(true);
                using (BrokerProxy client = GetBroker())
                    priceGroups = client.GetPriceGroups().Stores;
                // Reading and saving use the same literal key, so any change to the key has to be
                // made in both places.
                IdNamePairMapping map = SOLVONIX.Settings.GetObject<IdNamePairMapping>("mapowanieOmijanieGT");
                IdNamePairMappingForm mappingForm = new IdNamePairMappingForm(priceGroups, ignore, map, StringTable.TytulOMIJANIEGT(), StringTable.PustaListaXBrakPolaczenia(), StringTable.PrawaLewa());
                DialogResult res = mappingForm.ShowDialog(this);
                if (res == DialogResult.OK)
                {
                    SOLVONIX.Settings.Set("mapowanieOmijanieGT", mappingForm.mapowanie);
                }
            }
            catch (Exception err)
            {
                SOLVONIX.EventLog.Write(err);
                Helper.ErrorBox(this, err);
            }
        }
        #endregion

        /// <summary>
        /// Asks the broker for its scope on each call. Panel281 is shown only when the scope
        /// includes the WarehouseDocuments flag.
        /// </summary>
        private void UpdateScopeVisibility(object sender, EventArgs e)
        {
            try
            {
                using (BrokerProxy client = GetBroker())
                {
                    Broker.Scope scope = client.GetScope();
                    Panel281.Visible = scope.HasFlag(Broker.Scope.WarehouseDocuments);
                }
            }
            catch (Exception xerr)
            {
                SOLVONIX.EventLog.Write(xerr);
                Helper.ErrorBox(this, xerr);
            }
        }

        /// <summary>
        /// The database connection stays open while the filter dialog is shown, because the dialog
        /// receives it. On OK, the new filter is stored and its ToString text is put on
        /// LinkLabel287.
        /// </summary>
        private void EditProductFilter(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                using (SOLVONIX.SqlSrv db_srv = this.OpenConnection(true))
                {
                    // The last flag is passed as the negated ReadFlagOnUiThread value, the same
                    // convention the tax rule and document date dialogs use.
                    ProductFilterForm ufrom = new ProductFilterForm(db_srv, ProductFilterValue, !ReadFlagOnUiThread(), false);
                    DialogResult res = ufrom.ShowDialog(this);
                    if (res == DialogResult.OK)
                    {
                        ProductFilterValue = ufrom.ProductFilter;
                        LinkLabel287.Text = ProductFilterValue.ToString();
                    }
                }
            }
            catch (Exception err)
            {
                Helper.ErrorBox(this, err);
            }
        }

        private void SyncSecondaryEnabled(object sender, EventArgs e)
        {
            ComboBox293.Enabled = CheckBox291.Checked;
        }

        private void OpenBinariaNexoWebsite(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WebHelper.OpenUrlInBrowser(Resources.BinariaNexoUrl, true);
        }

        private void SyncTertiaryEnabled(object sender, EventArgs e)
        {
            Panel307.Enabled = CheckBox296.Checked;
        }

        /// <summary>
        /// Fills whichever ComboBox raised the event. The items are cleared before the broker call,
        /// so after an error the combo is left empty.
        /// </summary>
        private void PopulateOrderStatusCombo(object sender, EventArgs e)
        {
            if (sender == null || !(sender is ComboBox)) return;
            try
            {
                ComboBox target = (ComboBox)sender;
                target.Items.Clear();
                using (BrokerProxy client = GetBroker())
                {
                    Broker.BrokerTypes.GetOrderStatusesCommandResult result = client.GetOrderStatusesCommand();
                    // The version is parsed from the text of ComboBox220, not from the combo that
                    // raised the event.
                    if (Sfera.ParsujWersje(ComboBox220.Text) == WersjaSubiekta.GT)
                    {
                        // With Subiekt GT each status id is parsed as an int and read as
                        // SubiektOrderStatus flags, and only statuses carrying Niezrealizowane are
                        // kept. A non-numeric id makes int.Parse throw, and the combo stays empty.
                        result.Statuses = new List<IdNamePair>(result.Statuses.Where(sub => ((SubiektOrderStatus)int.Parse(sub.id)).HasFlag(SubiektOrderStatus.Niezrealizowane)));

                    }
                    // ToArray copies the possibly filtered list into the combo's items.
                    target.Items.AddRange(result.Statuses.ToArray());
                }
            }
            catch (Exception ex)
            {
                Helper.ErrorBox(this, ex);
            }
        }

        /// <summary>
        /// Calls the stock control update with null arguments, so that handler must not rely on its
        /// sender or event args.
        /// </summary>
        private void ReloadSettingsView(object sender, EventArgs e)
        {
            UpdateStockControlsState(null, null);
        }

        /// <summary>
        /// A null or unparsable selection falls back to Pozostaw. Panel303 is visible only for
        /// NadajWartosc.
        /// </summary>
        private void UpdateFreeHandlingVisibility(object sender, EventArgs e)
        {
            ObslugaGratisow val = LorbeTor.EnumExtensions.ParseEnum<ObslugaGratisow>(ComboBox302.SelectedItem?.ToString(), ObslugaGratisow.Pozostaw, true);
            Panel303.Visible = val == ObslugaGratisow.NadajWartosc;
        }

        /// <summary>
        /// Works both as an event handler and as a direct call with both arguments null. In the
        /// direct case the exception is rethrown so the caller can handle it; from an event it is
        /// shown in an error box. The items are cleared first, so the list stays empty after a
        /// failure.
        /// </summary>
        private void PopulateOrderStatusList(object? sender, EventArgs e)
        {
            ComboBox311.Items.Clear();
            try
            {
                using (BrokerProxy client = GetBroker())
                {
                    Broker.BrokerTypes.GetOrderStatusesCommandResult result = client.GetOrderStatusesCommand();
                    ComboBox311.Items.AddRange(result.Statuses.ToArray());
                }
            }
            catch (Exception ex)
            {
                if (sender == null && e == null)
                {
                    throw;
                }
                Helper.ErrorBox(this, ex);
            }
        }

        /// <summary>
        /// Adds the rule to the end of ListBox317. A null result means the dialog was cancelled or
        /// failed, and the list is left unchanged.
        /// </summary>
        private void AddTaxRule(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SOLVONIX.RegulaPodatkowa regula_podatkowa = this.ShowTaxRuleDialog(null);

            if (regula_podatkowa != null)
            {
                ListBox317.Items.Add(regula_podatkowa);
            }
        }

        /// <summary>
        /// Formularz dodawania/edycji reguły podatkowej
        /// </summary>
        /// <param name="regula">Reguła podatkowa do edycji</param>
        /// <returns>Reguła podatkowa dodana/edytowana</returns>
        private SOLVONIX.RegulaPodatkowa ShowTaxRuleDialog(SOLVONIX.RegulaPodatkowa? regula)
        {
            try
            {
                // The connection is handed to TaxRuleForm, so it has to stay open until ShowDialog
                // returns. The using block closes it on both the return path and the error path.
                using (SOLVONIX.SqlSrv db_srv = this.OpenConnection(true))
                {
                    TaxRuleForm ufrom = new TaxRuleForm(regula, db_srv, !ReadFlagOnUiThread());
                    DialogResult res = ufrom.ShowDialog(this);
                    if (res == DialogResult.OK)
                    {
                        return ufrom.regula_podatkowa;
                    }
                }
            }
            catch (Exception err)
            {
                Helper.ErrorBox(this, err);
            }
            // Reached when the dialog is cancelled or throws, so callers treat null as "no
            // change".
            return null;
        }

        /// <summary>
        /// Passes null as the link event args; AddTaxRule does not read them.
        /// </summary>
        private void AddTaxRuleFromButton(object sender, EventArgs e)
        {
            AddTaxRule(sender, null);
        }

        /// <summary>
        /// Runs only when exactly one rule is selected. On OK the new rule replaces the old one at
        /// the same index, so the rule order is kept.
        /// </summary>
        private void EditSelectedTaxRule(object sender, EventArgs e)
        {
            if (ListBox317.SelectedItems.Count == 1)
            {
                SOLVONIX.RegulaPodatkowa regula_podatkowa = (SOLVONIX.RegulaPodatkowa)ListBox317.SelectedItem;
                regula_podatkowa = this.ShowTaxRuleDialog(regula_podatkowa);

                if (regula_podatkowa != null)
                {
                    ListBox317.Items[ListBox317.SelectedIndex] = regula_podatkowa;
                }
            }
        }

        private void RemoveSelectedTaxRules(object sender, EventArgs e)
        {
            // Indices are removed from the highest down so earlier removals don't shift the ones
            // still to come. Example: with 1 and 3 selected, 3 goes first and then 1. In ascending
            // order, removing 1 would shift the old item 3 to index 2, and RemoveAt(3) would then
            // remove the wrong item.
            IOrderedEnumerable<int> selectedIndices = ListBox317.SelectedIndices.Cast<int>().OrderByDescending(x => x);
            foreach (int index in selectedIndices)
            {
                ListBox317.Items.RemoveAt(index);
            }
        }

        /// <summary>
        /// The dialog receives a clone, not the listed object. On OK the edited copy is added at
        /// the end and the original stays at its place.
        /// </summary>
        private void DuplicateSelectedTaxRule(object sender, EventArgs e)
        {
            if (ListBox317.SelectedItems.Count == 1)
            {
                SOLVONIX.RegulaPodatkowa regula_podatkowa = (SOLVONIX.RegulaPodatkowa)ListBox317.SelectedItem;
                regula_podatkowa = this.ShowTaxRuleDialog((SOLVONIX.RegulaPodatkowa)regula_podatkowa.Clone());

                if (regula_podatkowa != null)
                {
                    ListBox317.Items.Add(regula_podatkowa);
                }
            }
        }

        /// <summary>
        /// A double-click is handled the same way as the Edit action; MouseEventArgs is passed on
        /// as plain EventArgs.
        /// </summary>
        private void EditTaxRuleOnDoubleClick(object sender, MouseEventArgs e)
        {
            EditSelectedTaxRule(sender, e);
        }

        /// <summary>
        /// The chosen statuses are stored in the Tag of the clicked link label and shown by
        /// RefreshStatusLinkText. Senders that are not LinkLabels are ignored. This variant allows
        /// neither underlining nor the ship filter.
        /// </summary>
        private void ChooseOrderStatuses(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel? target = null;
            if (sender != null && sender is LinkLabel)
            {
                target = (LinkLabel)sender;
            }
            else
            {
                return;
            }
            try
            {
                IEnumerable<IdNamePair> wybrany = GetTaggedStatuses(target);
                using (BrokerProxy client = GetBroker())
                {
                    SelectOrderStatusForm ufrom = new SelectOrderStatusForm(client: client, current_statuses: wybrany, allow_underlining: false, ship_filter: false);
                    DialogResult res = ufrom.ShowDialog(this);
                    if (res == DialogResult.OK)
                    {
                        target.Tag = ufrom.current_statuses;
                        RefreshStatusLinkText(target);
                    }
                }
            }
            catch (Exception err)
            {
                Helper.ErrorBox(this, err);
            }
        }

        /// <summary>
        /// Normalises a control's Tag to a non-null sequence. A sequence is returned as it is, and
        /// a single pair is wrapped in a one-item array only if its id is non-empty. Null, a pair
        /// with an empty id, or any other type gives an empty array.
        /// </summary>
        private IEnumerable<IdNamePair> GetTaggedStatuses(Control target)
        {
            if (target.Tag != null)
            {
                if (target.Tag is IEnumerable<IdNamePair>)
                {
                    return (IEnumerable<IdNamePair>)target.Tag;
                }
                else if (target.Tag is IdNamePair)
                {
                    IdNamePair pair = (IdNamePair)target.Tag;
                    if (!string.IsNullOrEmpty(pair.id))
                    {
                        return new IdNamePair[] { pair };
                    }
                }
            }
            return new IdNamePair[] { };
        }

        /// <summary>
        /// With statuses present, their names are joined with the AndSeparator text and 150 is
        /// passed to UIFriendlyJoin as its limit. With none, the label shows the placeholder text.
        /// </summary>
        private void RefreshStatusLinkText(LinkLabel target)
        {
            IEnumerable<IdNamePair> pairs = GetTaggedStatuses(target);
            if (pairs.Any())
            {
                target.Text = ((IEnumerable<string?>)pairs.Select(x => x.name)).UIFriendlyJoin(StringTable.AndSeparator(), 150);
            }
            else
            {
                target.Text = StringTable.NI_K_OB_K_NE_ID();
            }
        }

        /// <summary>
        /// The TextItem21 entry is added before the load, so it is always at index 0 and stays even
        /// if loading the VAT rates fails. A true flag reads the rates from SferaGT, and false
        /// reads them from SferaNexo.
        /// </summary>
        private void PopulateVatRates(object sender, EventArgs e)
        {
            ComboBox327.Items.Clear();
            ComboBox327.Items.Add(StringTable.TextItem21());
            try
            {
                using (SOLVONIX.SqlSrv db_srv = this.OpenConnection(true))
                {
                    IEnumerable<IdNamePair> vats = (ReadFlagOnUiThread() ? SOLVONIX.SferaGT.PobierzStawkiVat(db_srv, true) : SOLVONIX.SferaNexo.PobierzStawkiVat(db_srv, true));
                    ComboBox327.Items.AddRange(vats.ToArray());
                }
            }
            catch (Exception err)
            {
                Helper.ErrorBox(this, err);
            }
        }

        /// <summary>
        /// LinkLabel328 moves the selected rule down one place (+1), and any other sender moves it
        /// up one place (-1). Example: index 2 moved with LinkLabel328 goes to 3. At the top or
        /// bottom edge the new index is out of range and nothing happens.
        /// </summary>
        private void MoveSelectedTaxRule(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int DIR = (sender == LinkLabel328 ? 1 : -1);
            if (!(ListBox317.SelectedItems.Count == 1))
                return;
            int oldIndex = ListBox317.SelectedIndex;
            int newIndex = oldIndex + DIR;
            if (newIndex >= 0 && newIndex < ListBox317.Items.Count)
            {
                var tempitem = ListBox317.Items[oldIndex];
                ListBox317.Items.RemoveAt(oldIndex);
                ListBox317.Items.Insert(newIndex, tempitem);
                // Removing the item drops its selection, so the moved item is selected again at
                // its new index.
                ListBox317.SetSelected(newIndex, true);
            }
        }

        private void UpdateTaxButtonsEnabled(object sender, EventArgs e)
        {
            // Both move links need exactly one selected rule and at least two rules in the list.
            // Edge positions are checked later, inside MoveSelectedTaxRule.
            LinkLabel328.Enabled = LinkLabel329.Enabled = ListBox317.SelectedItems.Count == 1 && ListBox317.Items.Count > 1;
        }

        private void UpdateTaxContextMenu(object sender, CancelEventArgs e)
        {
            // ToolStripMenuItem320 and ToolStripMenuItem334 need exactly one selected rule;
            // ToolStripMenuItem321 needs at least one.
            ToolStripMenuItem320.Enabled = ToolStripMenuItem334.Enabled = ListBox317.SelectedItems.Count == 1;
            ToolStripMenuItem321.Enabled = ListBox317.SelectedItems.Count > 0;
        }

        private void UpdateKitVisibility(object sender, EventArgs e)
        {
            // CheckBox254 is shown only when the combo text starts with the Zmontuj name,
            // formatted with the format string from StringTable.
            CheckBox254.Visible = ComboBox335.Text.StartsWith(SOLVONIX.Sfera.ObslugaKompletow.Zmontuj.ToString(StringTable.ForCurrencyExchangeRateSource()));
        }

        /// <summary>
        /// Works like ChooseOrderStatuses but with a different broker client and with underlining
        /// allowed.
        /// </summary>
        private void ChooseOrderStatusesForPlatform(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel? target = null;
            if (sender != null && sender is LinkLabel)
            {
                target = (LinkLabel)sender;
            }
            else
            {
                return;
            }
            try
            {
                IEnumerable<IdNamePair> wybrany = GetTaggedStatuses(target);
                // The client is built for Program.StorePlatform instead of through GetBroker,
                // and underlined statuses are allowed.
                using (BrokerProxy client = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
                {
                    SelectOrderStatusForm ufrom = new SelectOrderStatusForm(client: client, current_statuses: wybrany, allow_underlining: true, ship_filter: false);
                    DialogResult res = ufrom.ShowDialog(this);
                    if (res == DialogResult.OK)
                    {
                        target.Tag = ufrom.current_statuses;
                        RefreshStatusLinkText(target);
                    }
                }
            }
            catch (Exception err)
            {
                Helper.ErrorBox(this, err);
            }
        }

        /// <summary>
        /// The link label is both shown and enabled only while CheckBox344 is ticked.
        /// </summary>
        private void SyncOptionalPanelVisibility(object sender, EventArgs e)
        {
            LinkLabel343.Visible = CheckBox344.Checked;
            LinkLabel343.Enabled = CheckBox344.Checked;
        }

        /// <summary>
        /// This variant turns the ship filter on and does not allow underlining. The result goes
        /// into the clicked label's Tag.
        /// </summary>
        private void ChooseReturnStatuses(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel? target = null;
            if (sender != null && sender is LinkLabel)
            {
                target = (LinkLabel)sender;
            }
            else
            {
                return;
            }
            try
            {
                IEnumerable<IdNamePair> wybrany = GetTaggedStatuses(target);
                using (BrokerProxy client = GetBroker())
                {
                    SelectOrderStatusForm ufrom = new SelectOrderStatusForm(client: client, current_statuses: wybrany, allow_underlining: false, ship_filter: true);
                    DialogResult res = ufrom.ShowDialog(this);
                    if (res == DialogResult.OK)
                    {
                        target.Tag = ufrom.current_statuses;
                        RefreshStatusLinkText(target);
                    }
                }
            }
            catch (Exception err)
            {
                Helper.ErrorBox(this, err);
            }
        }

        /// <summary>
        /// One checkbox controls both group boxes at once.
        /// </summary>
        private void SyncFbeEnabled(object sender, EventArgs e)
        {
            bool enabled = CheckBox395.Checked;
            GroupBox394.Enabled = enabled;
            GroupBox411.Enabled = enabled;
        }

        private void SyncFbrEnabled(object sender, EventArgs e)
        {
            NumericUpDown407.Enabled = CheckBox408.Checked;
        }

        /// <summary>
        /// LinkLabel348 edits TextBox346, and any other sender edits TextBox347. Non-blank text is
        /// parsed into the preselected item; if parsing fails, the error is logged and shown and
        /// the dialog does not open.
        /// </summary>
        private void PickItem(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (sender == null) return;
            TextBox target = sender == LinkLabel348 ? TextBox346 : TextBox347;
            try
            {
                IEnumerable<IdNamePair> istniejace = GetServices();
                IdNamePair? selected = null;
                if (!string.IsNullOrWhiteSpace(target.Text))
                {
                    selected = IdNamePair.Parse(target.Text);
                }
                ItemSelectForm selectForm = new ItemSelectForm(istniejace, selected, false);
                DialogResult res = selectForm.ShowDialog(this);
                if (res == DialogResult.OK)
                {
                    // If the dialog returns OK without an item, the box gets the TextItem21 text
                    // instead of being cleared.
                    target.Text = selectForm.selected_item?.ToString() ?? StringTable.TextItem21();
                }
            }
            catch (Exception err)
            {
                SOLVONIX.EventLog.Write(err);
                Helper.ErrorBox(this, err);
            }
        }

        /// <summary>
        /// The lazily created form is reused between calls, so is_nexo is set again before each
        /// showing.
        /// </summary>
        private void ShowNexoOptions(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                DocumentDatesFormLazy.Value.is_nexo = !ReadFlagOnUiThread();
                DocumentDatesFormLazy.Value.ShowDialog(this);
            }
            catch (Exception err)
            {
                SOLVONIX.EventLog.Write(err);
                Helper.ErrorBox(this, err);
            }
        }

        private void SyncTertiaryPanelEnabled(object sender, EventArgs e)
        {
            LinkLabel357.Enabled = CheckBox358.Checked;
        }

        /// <summary>
        /// Switches to TabPage191 and makes RadioButton209 blink so the user can find the related
        /// option.
        /// </summary>
        private void ShowTabAndBlink(object sender, LinkLabelLinkClickedEventArgs e)
        {
            TablessControl397.SelectedTab = TabPage191;
            FormTools.BlinkControlGreen(RadioButton209);
        }

        /// <summary>
        /// Each requirement sets IsMet on its RequirementControl and shows its help panel only when
        /// it is not met. The method returns true only if every requirement that applies is met. On
        /// any exception it logs the error, hides GroupBox359 and returns false.
        /// </summary>
        private bool RefreshRequirementChecks()
        {
            // Both summary controls are hidden first, so after an exception neither the "all met"
            // nor the "not met" summary is left showing.
            GroupBox359.Visible = true;
            RequirementControl375.Visible = false;
            RequirementControl378.Visible = false;
            try
            {
                //########################################################## SP1
                bool sfera_set = IsRegistryFlagSet();
                RequirementControl361.IsMet = sfera_set;
                Panel362.Visible = !RequirementControl361.IsMet;
                //########################################################## SP3
                bool decomp_set = (RadioButton209.Checked == true);
                RequirementControl363.IsMet = decomp_set;
                Panel364.Visible = !RequirementControl363.IsMet;
                //########################################################## SP4
                bool is_sfera = !ReadFlagOnUiThread();

                bool nexo_set = false;
                if (is_sfera)
                {
                    // The Nexo binaries check runs only when the flag is false. Otherwise its
                    // control and panel are hidden and it does not count.
                    nexo_set = NexoDllImport.IsBinariesDirSet();
                    RequirementControl367.Visible = true;
                    RequirementControl367.IsMet = nexo_set;
                    Panel368.Visible = !RequirementControl367.IsMet;
                }
                else
                {
                    RequirementControl367.Visible = false;
                    Panel368.Visible = false;
                }
                //########################################################## SP5
                bool? sleeps = Helper.CanComputerSleep();
                RequirementControl371.Visible = sleeps.HasValue;
                RequirementControl371.IsMet = (sleeps == false);
                Panel372.Visible = !RequirementControl371.IsMet;
                //##########################################################
                var allset = RequirementControl361.IsMet && RequirementControl363.IsMet &&
                             RequirementControl371.IsMet && (!is_sfera || RequirementControl367.IsMet);
                RequirementControl375.Visible = allset;
                RequirementControl378.Visible = !allset;
                return allset;
            }
            catch (Exception err)
            {
                SOLVONIX.EventLog.Write(err, "Problem wykrywania stanu integracji.");
                Helper.ErrorBox(this, err);
                GroupBox359.Visible = false;
            }
            return false;
        }

        private void RefreshRequirementsOnEvent(object sender, EventArgs e)
        {
            RefreshRequirementChecks();
        }

        private void RunElevatedProcess(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Starts the tool at StringTable.ElevatedToolPath() elevated with its parameters.
                // The returned process is not waited on.
                Process elevation = ProcessStartHelper.RunAsElevated(StringTable.ElevatedToolPath(), StringTable.PatchBrokerParamsSostitute(), true, false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Restarts this assembly elevated with the BinariaNexo startup argument and waits for it
        /// to finish. A non-zero exit code is turned into an exception. In that case the error is
        /// logged and the user is asked whether to elevate the whole app.
        /// </summary>
        private void ElevateAndRestart(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string help_img = SOLVONIX.EventLog.GetAssemblyLocation();
                Process elevation = ProcessStartHelper.RunAsElevated(help_img,
                    StringTable.PrefixForParameter() + Program.SpecialStartupArgs.BinariaNexo.ToString(StringTable.ForCurrencyExchangeRateSource()), true, false);
                elevation.WaitForExit();
                if (elevation.ExitCode != 0)
                    throw new Exception(StringTable.ErrorCleanDidNotFinish());
                // Reached only after a zero exit code. It switches to TabPage191 and makes
                // Button222 blink.
                TablessControl397.SelectedTab = TabPage191;
                FormTools.BlinkControlGreen(Button222);
            }
            catch (Exception err)
            {
                SOLVONIX.EventLog.Write(err);
                DialogResult res = Helper.MessageBox(this, StringTable.ErrorCleanFailed(), StringTable.ERROR(), MessageBoxIcon.Error, MessageBoxButtons.OKCancel);
                if (res == DialogResult.OK)
                {
                    ApplicationHelper.ElevateApp();
                }
            }
        }

        /// <summary>
        /// The checks are refreshed only when TabPage59 becomes the selected tab.
        /// </summary>
        private void RefreshRequirementsOnTab(object sender, EventArgs e)
        {
            if (TablessControl397.SelectedTab == TabPage59)
            {
                RefreshRequirementChecks();
            }
        }

        /// <summary>
        /// The limit is 3 when the flag is true and 4 otherwise. Example: with the flag false, text
        /// "ABCDE" (5 characters) is over 4, so the label shows its Tag format filled with 4.
        /// </summary>
        private void UpdateCharacterCount(object sender, EventArgs e)
        {
            int max_length = ReadFlagOnUiThread() ? 3 : 4;
            if (TextBox380.Text.Length > max_length)
            {
                Label379.Text = string.Format(Label379.Tag.ToString(), max_length);
            }
            Label379.Visible = TextBox380.Text.Length > max_length;
        }

        /// <summary>
        /// The dialog opens only while Button63 is disabled; while it is enabled the user just gets
        /// an information message.
        /// </summary>
        private void OpenAdvancedServiceSettings(object sender, EventArgs e)
        {
            if (Button63.Enabled)
            {
                Helper.MessageBox(this, StringTable.AdvancedSettingsUnavailable(), null, MessageBoxIcon.Information, MessageBoxButtons.OK);
            }
            else
            {
                try
                {
                    AdvancedServiceSettingsForm ufrom = new AdvancedServiceSettingsForm();
                    ufrom.ShowDialog(this);
                }
                catch (Exception err)
                {
                    Helper.ErrorBox(this, err);
                }
            }
        }

        private void OpenAdditionalLocationsClick(object sender, EventArgs e)
        {
            try
            {
                using (AdditionalLocationsForm form = new AdditionalLocationsForm())
                {
                    form.ShowDialog(this);
                }
            }
            catch (Exception err)
            {
                SOLVONIX.EventLog.Write(err);
                Helper.ErrorBox(this, err);
            }
        }

        private void SyncSanitizeOptionsEnabled(object sender, EventArgs e)
        {
            CheckBox412.Enabled = CheckBox413.Checked;
        }

        /// <summary>
        /// Without extended scope, TabPage385 is removed and the control with the returns name is
        /// searched for through all child controls and removed from its parent. With extended
        /// scope, the two combos are filled from their enum options.
        /// </summary>
        private void ApplyTabOptions()
        {
            if (!HasExtendedScope)
            {
                TablessControl397.TabPages.Remove(TabPage385);
                Control? returnsControl = base.Controls.Find(StringTable.ReturnsControlName(), true).FirstOrDefault();
                returnsControl?.Parent.Controls.Remove(returnsControl);
            }
            else
            {
                ComboBox390.Items.AddRange(LorbeTor.EnumExtensions.GetOptionsWithId(typeof(ReturnDate)));
                ComboBox389.Items.AddRange(LorbeTor.EnumExtensions.GetOptionsWithId(typeof(ReturnOrderSchedulerSequence)));
            }
        }

        /// <summary>
        /// Turns on both underlining and the ship filter, and stores the result in the clicked
        /// label's Tag.
        /// </summary>
        private void ChooseFinalStatuses(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel? target = null;
            if (sender != null && sender is LinkLabel)
            {
                target = (LinkLabel)sender;
            }
            else
            {
                return;
            }
            try
            {
                IEnumerable<IdNamePair> wybrany = GetTaggedStatuses(target);
                using (BrokerProxy client = GetBroker())
                {
                    SelectOrderStatusForm ufrom = new SelectOrderStatusForm(client: client, current_statuses: wybrany, allow_underlining: true, ship_filter: true);
                    DialogResult res = ufrom.ShowDialog(this);
                    if (res == DialogResult.OK)
                    {
                        target.Tag = ufrom.current_statuses;
                        RefreshStatusLinkText(target);
                    }
                }
            }
            catch (Exception err)
            {
                Helper.ErrorBox(this, err);
            }
        }

        /// <summary>
        /// Does the same as ChooseFinalStatuses but has a plain EventArgs signature, so it can be
        /// wired to non-link events.
        /// </summary>
        private void ChooseFinalStatusesOnEvent(object sender, EventArgs e)
        {
            LinkLabel? target = null;
            if (sender != null && sender is LinkLabel)
            {
                target = (LinkLabel)sender;
            }
            else
            {
                return;
            }
            try
            {
                IEnumerable<IdNamePair> wybrany = GetTaggedStatuses(target);
                using (BrokerProxy client = GetBroker())
                {
                    SelectOrderStatusForm ufrom = new SelectOrderStatusForm(client: client, current_statuses: wybrany, allow_underlining: true, ship_filter: true);
                    DialogResult res = ufrom.ShowDialog(this);
                    if (res == DialogResult.OK)
                    {
                        target.Tag = ufrom.current_statuses;
                        RefreshStatusLinkText(target);
                    }
                }
            }
            catch (Exception err)
            {
                Helper.ErrorBox(this, err);
            }
        }

        /// <summary>
        /// CheckBox413 controls both sanitize sub-options; when it is unchecked, BuildSanitizeType
        /// still reads their Checked state.
        /// </summary>
        private void SyncSanitizeEnabledPair(object sender, EventArgs e)
        {
            CheckBox412.Enabled = CheckBox413.Checked;
            CheckBox428.Enabled = CheckBox413.Checked;
        }

        private void SyncFccEnabled(object sender, EventArgs e)
        {
            Panel418.Enabled = CheckBox415.Checked;
        }

        /// <summary>
        /// FlagEmk makes the warning appear only once while the flag stays set. The warning
        /// switches to TabPage40, shows the message and makes CheckBox47 blink.
        /// </summary>
        private void WarnEnvironmentUnchecked(object sender, EventArgs e)
        {
            if (!CheckBox47.Checked && !FlagEmk)
            {
                FlagEmk = true;
                MainTabControl24.SelectedTab = TabPage40;
                Helper.MessageBox(this, StringTable.EnvironmentOptionWarning(), null, MessageBoxIcon.Information, MessageBoxButtons.OK);
                FormTools.BlinkControlGreen(CheckBox47);
            }
        }

        private void ConfigureSmtp(object sender, EventArgs e)
        {
            try
            {
                string senderName = TextBox45.Text;
                // The address comes from LinkLabel43's Tag when that is a string, and otherwise
                // from settings. A blank name or address falls back to the StringTable defaults.
                string? senderAddress = LinkLabel43.Tag as string ?? SOLVONIX.Settings.GetString(StringTable.SmtpSenderAddressKey());
                if (string.IsNullOrWhiteSpace(senderName))
                {
                    senderName = StringTable.DefaultSmtpSenderName();
                }
                if (string.IsNullOrWhiteSpace(senderAddress))
                {
                    senderAddress = StringTable.DefaultSmtpSenderAddress();
                }
                SMTPConfigurationForm ufrom = new SMTPConfigurationForm(SmtpSettings, senderName, senderAddress);
                DialogResult res = ufrom.ShowDialog(this);
                if (res == DialogResult.OK)
                {
                    // On OK the new configuration is stored and FlagEmm is set; on cancel neither
                    // changes.
                    SmtpSettings = ufrom.configuration;
                    FlagEmm = true;
                }
            }
            catch (Exception err)
            {
                SOLVONIX.EventLog.Write(err);
                Helper.ErrorBox(this, err);
            }
        }

        private void OpenProductAttributesWebsite(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WebHelper.OpenUrlInBrowser(Resources.AtrybutyProduktowUrl, true);
        }

        /// <summary>
        /// ComponentContainer is disposed only when disposing is true, and the base class is always
        /// called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && ComponentContainer != null)
            {
                ComponentContainer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void SyncLinkedEnabledByText(object sender, EventArgs e)
        {
            // CheckBox427 is enabled only when ComboBox111's text starts with the manual prefix;
            // null text leaves it disabled.
            CheckBox427.Enabled = ComboBox111.Text?.StartsWith(StringTable.ManualOptionPrefix()) ?? false;
        }
    }
}
