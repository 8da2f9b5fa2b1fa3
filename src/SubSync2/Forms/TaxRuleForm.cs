/*
 * Edits one tax rule (RegulaPodatkowa) in a dialog. The constructor copies the rule into the
 * country lists, combos, links and checkboxes. Several combos refill themselves from the database
 * each time they open, using sql and is_nexo, and the JPK-marker and NIP links keep their real
 * selections in their Tag properties, filled by child dialogs. On save, a new rule is built from
 * the controls and DialogResult becomes OK, so the caller should read regula_podatkowa only after
 * an OK result.
 */
using App.Resources2;
using LorbeTor;
using SOLVONIX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Broker.BrokerHelpers;
using static Broker.BrokerHelpers.CountryNamesTranslations;
using static SOLVONIX.Sfera;

namespace SubSync2.Forms
{
    public partial class TaxRuleForm : Form
    {
        /// <summary>
        /// Holds the rule passed in, or an empty one if null; after an OK save it holds the rule
        /// rebuilt from the controls.
        /// </summary>
        public RegulaPodatkowa regula_podatkowa { get; private set; }
        /// <summary>
        /// Connection passed to every Sfera lookup that fills the transaction-type, VAT-rate and
        /// JPK-marker choices.
        /// </summary>
        private SqlSrv sql;
        /// <summary>
        /// Chooses the SferaNexo or SferaGT rate source, appends "Nexo" or "ERP GT" to the warning
        /// label and hides lbl_not_applicable on Load when true.
        /// </summary>
        private bool is_nexo;
        /// <summary>
        /// While true, checking a VAT-change box shows a Yes/No warning. It starts true, becomes
        /// false if the loaded rule already replaces a rate, and becomes false once the user
        /// answers Yes.
        /// </summary>
        private bool ignore_taxes_warning_dialog;
        public TaxRuleForm(RegulaPodatkowa regula_podatkowa, SqlSrv sqlSrv, bool is_nexo)
        {
            InitializeComponent();
            ignore_taxes_warning_dialog = true;
            this.regula_podatkowa = regula_podatkowa;
            sql = sqlSrv;
            this.is_nexo = is_nexo;
            // The label text is extended here, once, so it keeps the product name even though its
            // visibility changes later.
            lbl_narrow_east_break.Text += (is_nexo ? "Nexo" : "ERP GT");
            if (this.regula_podatkowa == null)
                this.regula_podatkowa = new RegulaPodatkowa();
            //kraje            
            foreach (var country in CountryNamesTranslations.countryData.Select(h => new IdNamePair(h.iso_code, h.name)))
            {
                // The same IdNamePair instance goes into both lists; each check is restored by a
                // case-insensitive ISO-code match against the rule's payer or recipient country
                // list, and a null list checks nothing.
                int index = list_country_sellers.Items.Add(country);
                if (this.regula_podatkowa.KrajPlatnika?.Contains(country.id, StringComparer.CurrentCultureIgnoreCase) == true)
                    list_country_sellers.SetItemChecked(index, true);
                index = list_country_buyers.Items.Add(country);
                if (this.regula_podatkowa.KrajOdbiorcy?.Contains(country.id, StringComparer.CurrentCultureIgnoreCase) == true)
                    list_country_buyers.SetItemChecked(index, true);
            }
            //VAT                    
            cb_buyer_type.Items.Add("Dowolny / Brak");
            // Index 0 is the "any / none" placeholder, so a rule without a buyer type keeps it;
            // setting it already fires the change handler, which returns early because
            // cb_vat_status is still empty.
            cb_buyer_type.SelectedIndex = 0;
            foreach (TypKontrahenta i in Enum.GetValues(typeof(TypKontrahenta)))
            {
                // Auto is never offered, so a rule holding Auto shows the placeholder.
                if (i == TypKontrahenta.Auto)
                    continue;
                int index = cb_buyer_type.Items.Add(i.GetEnumValueAsText(typeof(TypKontrahenta)));
                if (this.regula_podatkowa?.RodzajNabywcy == i)
                    cb_buyer_type.SelectedIndex = index;
            }
            cb_vat_status.Items.Add("Dowolny / Brak");
            // Selecting the placeholder here means a saved status only shows if it matches one of
            // the enum entries added below.
            cb_vat_status.SelectedIndex = 0;
            foreach (StatusVIES i in Enum.GetValues(typeof(StatusVIES)))
            {
                int index = cb_vat_status.Items.Add(i.GetEnumValueAsText(typeof(StatusVIES)));
                if (this.regula_podatkowa?.StatusVies == i)
                    cb_vat_status.SelectedIndex = index;
            }
            // This combo has no placeholder; if the rule's value matches no entry, nothing is
            // selected and SelectedIndex stays -1.
            foreach (RegulaPodatkowa.VatNaZamowieniu i in Enum.GetValues(typeof(RegulaPodatkowa.VatNaZamowieniu)))
            {
                int index = cb_vat_on_doc.Items.Add(i.GetEnumValueAsText(typeof(RegulaPodatkowa.VatNaZamowieniu)));
                if (this.regula_podatkowa?.VatNaPozycjachZamowienia == i)
                    cb_vat_on_doc.SelectedIndex = index;
            }
            // Index 0 means "do not change"; button_save_click stores a KSeF mode only for indexes
            // above 0.
            cb_register_in_KSeF.Items.Add("Nie zmieniaj");
            cb_register_in_KSeF.SelectedIndex = 0;
            foreach (RegulaPodatkowa.TrybRejestracjiKSeF i in Enum.GetValues(typeof(RegulaPodatkowa.TrybRejestracjiKSeF)))
            {
                int index = cb_register_in_KSeF.Items.Add(i.GetEnumValueAsText(typeof(RegulaPodatkowa.TrybRejestracjiKSeF)));
                if (this.regula_podatkowa?.RejestrujWKSeF == i)
                    cb_register_in_KSeF.SelectedIndex = index;
            }
            // The saved transaction type is inserted as the only item so it shows before the combo
            // first opens; opening it clears and reloads the list.
            if (!string.IsNullOrEmpty(this.regula_podatkowa.RodzajTransakcjiVat))
            {
                cb_type_of_transvaction.Items.Add(this.regula_podatkowa.RodzajTransakcjiVat);
                cb_type_of_transvaction.SelectedIndex = 0;
            }
            // Text is only a summary cut to 50 characters; the full marker array stays in Tag,
            // which save reads back, and an absent list becomes an empty array.
            if (this.regula_podatkowa.OznaczenieJPK?.Any() == true)
                txt_jpk_markers.Text = this.regula_podatkowa.OznaczenieJPK
                                        .Select(h => h.id)
                                        .UIFriendlyJoin(maxLength: 50);
            txt_jpk_markers.Tag = this.regula_podatkowa.OznaczenieJPK ?? new IdNamePair[] { };
            if (!string.IsNullOrEmpty(this.regula_podatkowa.ZerowaStawkaVAT?.id))
                cb_percentage_zero_vat.Text = this.regula_podatkowa.ZerowaStawkaVAT.ToString();

            // A rule that already replaces a rate turns the warning off, since the user accepted
            // it when that rule was made.
            if (!string.IsNullOrEmpty(this.regula_podatkowa.ZamienStawkeVAT?.id))
            {
                cb_percentage_new_vat.Text = this.regula_podatkowa.ZamienStawkeVAT.ToString();
                chb_change_vat.Checked = true;
                ignore_taxes_warning_dialog = false;
            }
            if (!string.IsNullOrEmpty(this.regula_podatkowa.ZamienStawkeVATTransport?.id))
            {
                cb_percentage_new_shipping_vat.Text = this.regula_podatkowa.ZamienStawkeVATTransport.ToString();
                chb_change_shipping_vat.Checked = true;
                ignore_taxes_warning_dialog = false;
            }
            //VAT UE
            //Panel handlujacy dopisanie NIP do faktury
            link_nip_to_show.Tag = regula_podatkowa?.NIPPlatnika ?? new string[] {};
            // With the NIP-on-invoice service disabled the whole panel is removed, and save then
            // leaves NIPPlatnika unset.
            if (!Settings.GetBool(ConfigKeys.nip_to_invoice_service_enabled))
                Controls.Remove(panel_vat_ue);
            else
                RefreshNIPToShow();
            //Rozszrzenie numeracji do FS
            txt_NumberExtension.Text = regula_podatkowa?.RozszerzenieNumeracji?.ToUpper()?.Trim() ?? "";
            // Checked only when the rule carries a non-blank extension after trimming.
            chb_NumberingExtension.Checked = txt_NumberExtension.Text.Length > 0;
            // Called with null arguments so the warning dialog is skipped while the enabled states
            // are applied to match the loaded checkboxes.
            chb_change_vat_CheckedChanged(null, null);
            RefreshNumberingNarrowBreakLbl(null, null);
            chb_NumberingExtension_CheckedChanged(null, null);
            // Subscribed only after the boxes were set from the rule, so loading never triggers
            // the warning.
            chb_change_vat.CheckedChanged += chb_change_vat_CheckedChanged;
            chb_change_shipping_vat.CheckedChanged += chb_change_vat_CheckedChanged;
        }

        /// <summary>
        /// Shows the NIP count between two table strings, or the "any / none" text when Tag is null
        /// or empty.
        /// </summary>
        private void RefreshNIPToShow()
        {
            var list = link_nip_to_show.Tag as IEnumerable<string>;            
            link_nip_to_show.Text = list?.Any() == true ? $"{StringTable.CachedString5244()}{list.Count()}{StringTable.TextItem23()}" : "Dowolny / Brak";
        }

        /// <summary>
        /// Runs on Load, re-applying the buyer-type rule after all combos are filled.
        /// </summary>
        private void RefreshMenuInvoiceVats(object sender, EventArgs e)
        {
            lbl_not_applicable.Visible = !is_nexo;
            cb_buyer_type_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Builds a new rule rather than editing the old one, so any field not set below keeps the
        /// default of a new RegulaPodatkowa.
        /// </summary>
        private void button_save_click(object sender, EventArgs e)
        {
            regula_podatkowa = new RegulaPodatkowa();
            regula_podatkowa.KrajOdbiorcy = list_country_buyers.CheckedItems.Cast<IdNamePair>().Select(h => h.id);
            regula_podatkowa.KrajPlatnika = list_country_sellers.CheckedItems.Cast<IdNamePair>().Select(h => h.id);
            // Index 0 is the placeholder; only a real enum entry is parsed and stored.
            if (cb_buyer_type.SelectedIndex > 0)
                regula_podatkowa.RodzajNabywcy = cb_buyer_type.Text.ParseEnum(TypKontrahenta.Firma);
            // A VIES status is stored only for a company buyer; for any other buyer type the
            // selected status is dropped.
            if (regula_podatkowa.RodzajNabywcy == TypKontrahenta.Firma)
                if (cb_vat_status.SelectedIndex > 0)
                    regula_podatkowa.StatusVies = cb_vat_status.Text.ParseEnum(StatusVIES.Aktywny);
            // Index 0 of this combo is the first enum value, not a placeholder, so choosing it
            // stores nothing and leaves the default.
            if (cb_vat_on_doc.SelectedIndex > 0)
                regula_podatkowa.VatNaPozycjachZamowienia = cb_vat_on_doc.Text.ParseEnum(RegulaPodatkowa.VatNaZamowieniu.WszystkiePozycjeVAT0);
            regula_podatkowa.RodzajTransakcjiVat = cb_type_of_transvaction.Text;
            regula_podatkowa.OznaczenieJPK = txt_jpk_markers.Tag as IdNamePair[];
            regula_podatkowa.ZerowaStawkaVAT = IdNamePair.Parse(cb_percentage_zero_vat.Text);
            // Each validation failure shows a message, opens or focuses the offending control and
            // returns without setting DialogResult, so the dialog stays open.
            if (chb_change_vat.Checked)
            {
                if (string.IsNullOrEmpty(cb_percentage_new_vat.Text))
                {
                    Helper.MessageBox(this, $"Wybierz stawkę na którą chcesz zmienić podatek!");
                    cb_percentage_new_vat.DroppedDown = true;
                    return;
                }

                regula_podatkowa.ZamienStawkeVAT = IdNamePair.Parse(cb_percentage_new_vat.Text);
            }
            if (chb_change_shipping_vat.Checked)
            {
                if (string.IsNullOrEmpty(cb_percentage_new_shipping_vat.Text))
                {
                    Helper.MessageBox(this, $"Wybierz stawkę na którą chcesz zmienić podatek!");
                    cb_percentage_new_shipping_vat.DroppedDown = true;
                    return;
                }
                regula_podatkowa.ZamienStawkeVATTransport = IdNamePair.Parse(cb_percentage_new_shipping_vat.Text);
            }
            if (Settings.GetBool(ConfigKeys.nip_to_invoice_service_enabled))
                regula_podatkowa.NIPPlatnika = link_nip_to_show.Tag as IEnumerable<string> ?? new string[] { };

            if (chb_NumberingExtension.Checked)
            {
                if (string.IsNullOrEmpty(txt_NumberExtension.Text))
                {
                    Helper.MessageBox(this, "Wybierz rozszerzenie numeracji.");                    
                    txt_NumberExtension.Focus();
                    return;
                }                   
                regula_podatkowa.RozszerzenieNumeracji = txt_NumberExtension.Text.Trim().ToUpper();
            }

            if (cb_register_in_KSeF.SelectedIndex > 0)
                regula_podatkowa.RejestrujWKSeF = cb_register_in_KSeF.Text
                    .ParseEnum(RegulaPodatkowa.TrybRejestracjiKSeF.Zawsze);

            // Setting DialogResult closes the modal dialog with OK; the Cancel button closes it
            // through its own DialogResult.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The four menu handlers share cms_countries, which is attached to both lists;
        /// SourceControl tells which list opened the menu, and anything else is ignored.
        /// </summary>
        private void all_cb_CheckAll(object sender, EventArgs e)
        {
            if (((ContextMenuStrip)(sender as ToolStripItem)?.Owner)?.SourceControl is not CheckedListBox)
                return;

            var checkboxList = ((ContextMenuStrip)(sender as ToolStripItem).Owner).SourceControl as CheckedListBox;
            for (int i = 0; i < checkboxList.Items.Count; i++)
            {
                checkboxList.SetItemChecked(i, true);
            }
        }

        private void all_cb_UncheckAll(object sender, EventArgs e)
        {
            if (((ContextMenuStrip)(sender as ToolStripItem)?.Owner)?.SourceControl is not CheckedListBox)
                return;

            var checkboxList = ((ContextMenuStrip)(sender as ToolStripItem).Owner).SourceControl as CheckedListBox;
            for (int i = 0; i < checkboxList.Items.Count; i++)
            {
                checkboxList.SetItemChecked(i, false);
            }
        }

        /// <summary>
        /// Adds checks to every country flagged is_eu in countryData and leaves all other checks as
        /// they were.
        /// </summary>
        private void all_cb_CheckOnlyEUCountries(object sender, EventArgs e)
        {
            if (((ContextMenuStrip)(sender as ToolStripItem)?.Owner)?.SourceControl is not CheckedListBox)
                return;

            var checkboxList = ((ContextMenuStrip)(sender as ToolStripItem).Owner).SourceControl as CheckedListBox;
            for (int i = 0; i < checkboxList.Items.Count; i++)
            {
                if ((checkboxList.Items[i] as IdNamePair) is { } namePair && countryData.Where(h => h.iso_code == namePair.id && h.is_eu).Any())
                    checkboxList.SetItemChecked(i, true);
            }
        }

        /// <summary>
        /// Flips each item, so checked items become unchecked and the rest become checked.
        /// </summary>
        private void all_cb_InvertSelection(object sender, EventArgs e)
        {
            if (((ContextMenuStrip)(sender as ToolStripItem)?.Owner)?.SourceControl is not CheckedListBox)
                return;

            var checkboxList = ((ContextMenuStrip)(sender as ToolStripItem).Owner).SourceControl as CheckedListBox;
            for (int i = 0; i < checkboxList.Items.Count; i++)
            {
                checkboxList.SetItemChecked(i, !checkboxList.GetItemChecked(i));
            }
        }

        /// <summary>
        /// Reloads on every opening; the leading empty item lets the user clear the choice, and on
        /// failure the error is logged and shown while the list keeps only that empty item.
        /// </summary>
        private void DropDown_cb_type_of_transaction(object sender, EventArgs e)
        {
            cb_type_of_transvaction.Items.Clear();
            cb_type_of_transvaction.Items.Add("");
            try
            {
                cb_type_of_transvaction.Items.AddRange(Sfera.PobierzTransakcjeVAT(is_nexo, sql).ToArray());
            }
            catch (Exception ex)
            {
                EventLog.Write(ex);
                Helper.ErrorBox(this, ex);
            }
        }

        /// <summary>
        /// Returns while cb_vat_status is still empty, which is the case while the constructor
        /// fills the combos. Otherwise it enables the status combo only when the parsed buyer type
        /// is Firma, and resets it to the placeholder when disabled.
        /// </summary>
        private void cb_buyer_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cb_vat_status.Items.Count == 0) return;
            var selectedBuyerType = cb_buyer_type.Text.ParseEnum(TypKontrahenta.Osoba);
            cb_vat_status.Enabled = selectedBuyerType == TypKontrahenta.Firma;
            if (!cb_vat_status.Enabled)
                cb_vat_status.SelectedIndex = 0;
        }

        private void link_bl_CheckAll_link_lab(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Holding Ctrl while clicking passes true to the marker lookup.
                var hasAll = Control.ModifierKeys.HasFlag(Keys.Control);
                var taxRuleMarkers = Sfera.PobierzTaxRuleMarkers(hasAll, sql, is_nexo);
                var currentItems = (txt_jpk_markers.Tag as IdNamePair[]);
                var csf = new CollectionSelectForm(taxRuleMarkers, currentItems);
                if (csf.ShowDialog(this) == DialogResult.OK)
                {
                    // Tag receives the full selection; Text shows "Brak" when the selection is
                    // empty.
                    txt_jpk_markers.Tag = csf.selected_items.ToArray();
                    if (csf.selected_items.Any())
                        txt_jpk_markers.Text = csf.selected_items
                            .Select(h => h.id)
                            .UIFriendlyJoin(maxLength: 50); //ograniczenie z uwagi na brak szerokości UI
                    else
                        txt_jpk_markers.Text = "Brak";
                }
            }
            catch (Exception ex)
            {
                Helper.ErrorBox(this, ex);
            }
        }



        /// <summary>
        /// Shared by both VAT-change checkboxes. The dialog shows only when the warning flag is on,
        /// the new-rate combo is disabled, and the call came from a real event rather than the
        /// constructor's null call.
        /// </summary>
        private void chb_change_vat_CheckedChanged(object sender, EventArgs e)
        {
            var checkBox = sender as CheckBox;
            if (ignore_taxes_warning_dialog && !cb_percentage_new_vat.Enabled && checkBox != null && e != null)
            {
                var result = Helper.MessageBox(this, "Za chwile sprawdzimy czy zezwolenie JEST ustawione poprawnie, kliknij NIE jeśli chcesz sprawdzić ustawienia w swoim ADM-ie / Konfiguracji", "Zezwolenie na zmianę podatku",
                    MessageBoxIcon.Warning, MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                    ignore_taxes_warning_dialog = false;
                else
                {
                    // Unsubscribing before unchecking keeps the reset from re-entering this
                    // handler; the handler is attached again right after.
                    checkBox.CheckedChanged -= chb_change_vat_CheckedChanged;
                    checkBox.Checked = false;
                    checkBox.CheckedChanged += chb_change_vat_CheckedChanged;
                    return;
                }
            }
            cb_percentage_new_shipping_vat.Enabled = chb_change_shipping_vat.Checked;
            Label_percent_new_shipping_vat.Visible = chb_change_shipping_vat.Checked;
            cb_percentage_new_vat.Enabled = chb_change_vat.Checked;
            // The zero-rate combo and the new-rate combo are mutually exclusive: checking the
            // change box disables the zero-rate choice.
            cb_percentage_zero_vat.Enabled = !chb_change_vat.Checked;
            Label2.Visible = chb_change_vat.Checked;
        }

        /// <summary>
        /// Refills the zero-rate list on each opening, with an empty first item; on failure only
        /// that item remains.
        /// </summary>
        private void DropDown_cb_percentage(object sender, EventArgs e)
        {
            cb_percentage_zero_vat.Items.Clear();
            cb_percentage_zero_vat.Items.Add("");
            try
            {
                var taxesMarkers = is_nexo ? SferaNexo.PobierzStawkiVat(sql, true) : SferaGT.PobierzStawkiVat(sql, true);
                cb_percentage_zero_vat.Items.AddRange(taxesMarkers.ToArray());
            }
            catch (Exception ex)
            {
                Helper.ErrorBox(this, ex);
            }
        }

        /// <summary>
        /// Shared by the new-rate and new-shipping-rate combos; the sender decides which one is
        /// filled.
        /// </summary>
        private void DropDown_cb_percentage_new_vat(object sender, EventArgs e)
        {
            if (!(sender is ComboBox checkBox))
                return;
            checkBox.Items.Clear();
            checkBox.Items.Add("");
            try
            {
                var taxesMarkers = is_nexo ? SferaNexo.PobierzStawkiVat(sql, false) : SferaGT.PobierzStawkiVat(sql, false);
                checkBox.Items.AddRange(taxesMarkers.ToArray());
            }
            catch (Exception ex)
            {
                Helper.ErrorBox(this, ex);
            }
            // The ERP-rate option is appended after the loaded rates, and still added when loading
            // failed.
            checkBox.Items.Add(RegulaPodatkowa.UzyjVatERP);
        }

        /// <summary>
        /// Enter searches the list for the next item whose text contains the typed text, ignoring
        /// case. If the current selection already matches, the search starts after it; from the
        /// last item it starts again at 0. For example, with Austria and Australia and text "aus",
        /// Enter moves from Austria to Australia and then back to Austria. No match clears the
        /// selection.
        /// </summary>
        private void list_countries_filter_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (sender == null || sender is not LorbeTor.Controls.TextBox) return;
            if (e.KeyChar == '\r')
            {
                var txtBox = ((LorbeTor.Controls.TextBox)sender);
                var checkedListBox = txtBox == txt_buyers_countries ? list_country_buyers : list_country_sellers;
                string text = txtBox.Text.Trim().ToLower();
                if (!string.IsNullOrEmpty(text))
                {
                    int start = 0;
                    int index = -1;
                    if (checkedListBox.SelectedIndex >= 0 && (checkedListBox.SelectedItem?.ToString() ?? "").ToLower().Contains(text))
                    {
                        start = checkedListBox.SelectedIndex + 1;
                        if (start >= checkedListBox.Items.Count)
                            start = 0;
                    }
                    for (int i = start; i < checkedListBox.Items.Count; i++)
                    {
                        var itemText = checkedListBox.Items[i].ToString().ToLower();
                        if (itemText.Contains(text))
                        {
                            index = i;
                            break;
                        }
                    }
                    if (index > -1)
                    {
                        checkedListBox.SelectedIndex = index;
                    }
                    else
                    {
                        checkedListBox.ClearSelected();
                    }
                }
            }
        }

        /// <summary>
        /// Marking Return as an input key lets the filter box receive Enter instead of the form's
        /// AcceptButton, which would otherwise trigger save.
        /// </summary>
        private void list_countries_filter_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            e.IsInputKey = e.KeyCode == Keys.Return || e.KeyCode == Keys.Return;
        }

        private void link_nip_to_show_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The NIP editor opens with the current list, and Tag and the link text are replaced
            // only when it returns OK; a null result becomes an empty array.
            var frm = new TaxRuleNIPList(link_nip_to_show.Tag as IEnumerable<string>);
            var result = frm.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                link_nip_to_show.Tag = frm.items ?? new string[0];
                RefreshNIPToShow();
            }
        }

        /// <summary>
        /// The red label shows only when the extension text has reached the box's MaxLength.
        /// </summary>
        private void RefreshNumberingNarrowBreakLbl(object sender, EventArgs e)
        {
            lbl_narrow_east_break.Visible = txt_NumberExtension.Text.Length == txt_NumberExtension.MaxLength;
        }

        /// <summary>
        /// The extension box is editable only while its checkbox is checked; save ignores its text
        /// otherwise.
        /// </summary>
        private void chb_NumberingExtension_CheckedChanged(object sender, EventArgs e)
        {
            txt_NumberExtension.Enabled = chb_NumberingExtension.Checked;
        }
    }
}
