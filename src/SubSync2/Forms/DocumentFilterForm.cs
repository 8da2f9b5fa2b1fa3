/*
 * Lets the user build a document filter from checked lists of document types, categories,
 * warehouses and statuses, plus a day window and an item limit, starting from the filter passed in
 * and exposing the accepted result through the filter property. On load it reads up to ten
 * remembered filters from values Document0 to Document9 under a current-user registry key.
 * Accepting puts the new filter first, drops a remembered filter with the same ToString text, and
 * rewrites every slot. Statuses can only be edited, and are only stored, while the PurchaseOrder
 * type is checked. A static version check rewrites the remembered filters' statuses when the
 * stored version differs from Version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using SOLVONIX;
using System.Drawing;
using Microsoft.Win32;
using SubSync2.Properties;

namespace SubSync2.Forms
{
    public class DocumentFilterForm : Form
    {
        /// <summary>
        /// Compared for plain inequality with the stored value, so any mismatch, older or newer,
        /// triggers the status rewrite in UpdateFilterAndRegistry.
        /// </summary>
        const int Version = 1;
        /// <summary>
        /// Serves as the subkey path under the current-user hive and also, inside that subkey, as
        /// the name of the value that holds the stored version.
        /// </summary>
        const string RegistryKeyForVersion = "Software\\SOLVONIX\\SubSync2";
        const string RegPathAnnulowany = "Anulowany";
        const string RegPathAnnulowane = "Anulowane";

        /// <summary>
        /// Holds the filter given to the constructor until Accept replaces it with the one built
        /// from the controls; callers read it after a DialogResult of OK.
        /// </summary>
        public DocumentFilter filter { get; private set; }

        IContainer components = null;

        private GroupBox groupBox1;
        private CheckedListBox katCheckedListBox;
        private GroupBox groupBox2;
        private CheckedListBox typedokCheckedListBox;
        private GroupBox groupBox3;
        private NumericUpDown daysNumericUpDown;
        private Label label1;
        private Label label2;
        private Label label3;
        private NumericUpDown itemsNumericUpDown;
        private Label label4;
        private GroupBox groupBox4;
        private ListBox filtersListBox;
        private CheckBox defaultCheckBox;
        private Button acceptButton;
        private GroupBox groupBox5;
        private CheckedListBox magazynCheckedListBox;
        private Button resetuj;
        private GroupBox statusDocumentGroupBox;
        private CheckedListBox _statusDocumentlistBox;

        /// <summary>
        /// Besides the layout, wires the handlers: KeyPress and MouseUp on the type list refresh
        /// the enabled states, selecting a remembered filter loads it, and Load fills the checks.
        /// Item limit spans 1 to 999999 and days span 0 to 999999.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            katCheckedListBox = new CheckedListBox();
            groupBox2 = new GroupBox();
            typedokCheckedListBox = new CheckedListBox();
            groupBox3 = new GroupBox();
            label2 = new Label();
            itemsNumericUpDown = new NumericUpDown();
            label4 = new Label();
            label1 = new Label();
            daysNumericUpDown = new NumericUpDown();
            label3 = new Label();
            groupBox4 = new GroupBox();
            filtersListBox = new ListBox();
            defaultCheckBox = new CheckBox();
            acceptButton = new Button();
            groupBox5 = new GroupBox();
            magazynCheckedListBox = new CheckedListBox();
            resetuj = new Button();
            statusDocumentGroupBox = new GroupBox();
            _statusDocumentlistBox = new CheckedListBox();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            ((ISupportInitialize)itemsNumericUpDown).BeginInit();
            ((ISupportInitialize)daysNumericUpDown).BeginInit();
            groupBox4.SuspendLayout();
            groupBox5.SuspendLayout();
            statusDocumentGroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(katCheckedListBox);
            groupBox1.Location = new System.Drawing.Point(353, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(335, 271);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "Kategoria dokumentu";
            // 
            // katCheckedListBox
            // 
            katCheckedListBox.CheckOnClick = true;
            katCheckedListBox.FormattingEnabled = true;
            katCheckedListBox.Location = new System.Drawing.Point(6, 19);
            katCheckedListBox.Name = "katCheckedListBox";
            katCheckedListBox.ScrollAlwaysVisible = true;
            katCheckedListBox.Size = new System.Drawing.Size(323, 244);
            katCheckedListBox.TabIndex = 0;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(typedokCheckedListBox);
            groupBox2.Location = new System.Drawing.Point(12, 12);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(335, 271);
            groupBox2.TabIndex = 2;
            groupBox2.TabStop = false;
            groupBox2.Text = "Typ dokumentu";
            // 
            // typedokCheckedListBox
            // 
            typedokCheckedListBox.CheckOnClick = true;
            typedokCheckedListBox.FormattingEnabled = true;
            typedokCheckedListBox.Location = new System.Drawing.Point(6, 19);
            typedokCheckedListBox.Name = "typedokCheckedListBox";
            typedokCheckedListBox.ScrollAlwaysVisible = true;
            typedokCheckedListBox.Size = new System.Drawing.Size(323, 244);
            typedokCheckedListBox.TabIndex = 0;
            typedokCheckedListBox.KeyPress += TypedokCheckedListBox_KeyPress;
            typedokCheckedListBox.MouseUp += TypedokCheckedListBox_MouseUp;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(label2);
            groupBox3.Controls.Add(itemsNumericUpDown);
            groupBox3.Controls.Add(label4);
            groupBox3.Controls.Add(label1);
            groupBox3.Controls.Add(daysNumericUpDown);
            groupBox3.Controls.Add(label3);
            groupBox3.Location = new System.Drawing.Point(694, 12);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(335, 77);
            groupBox3.TabIndex = 2;
            groupBox3.TabStop = false;
            groupBox3.Text = "Liczba wyświetlanych dokumentów";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(159, 48);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(68, 13);
            label2.TabIndex = 5;
            label2.Text = "pozycji (max)";
            // 
            // itemsNumericUpDown
            // 
            itemsNumericUpDown.Location = new System.Drawing.Point(74, 46);
            itemsNumericUpDown.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            itemsNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            itemsNumericUpDown.Name = "itemsNumericUpDown";
            itemsNumericUpDown.Size = new System.Drawing.Size(79, 20);
            itemsNumericUpDown.TabIndex = 1;
            itemsNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(8, 48);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(30, 13);
            label4.TabIndex = 3;
            label4.Text = "Liczba";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(159, 22);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(21, 13);
            label1.TabIndex = 2;
            label1.Text = "dni";
            // 
            // daysNumericUpDown
            // 
            daysNumericUpDown.Location = new System.Drawing.Point(74, 20);
            daysNumericUpDown.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            daysNumericUpDown.Name = "daysNumericUpDown";
            daysNumericUpDown.Size = new System.Drawing.Size(79, 20);
            daysNumericUpDown.TabIndex = 0;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(8, 22);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(60, 13);
            label3.TabIndex = 0;
            label3.Text = "Ostatnie dni";
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(filtersListBox);
            groupBox4.Location = new System.Drawing.Point(355, 292);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(677, 99);
            groupBox4.TabIndex = 7;
            groupBox4.TabStop = false;
            groupBox4.Text = "Zapamiętane filtry";
            // 
            // filtersListBox
            // 
            filtersListBox.FormattingEnabled = true;
            filtersListBox.Location = new System.Drawing.Point(6, 19);
            filtersListBox.Name = "filtersListBox";
            filtersListBox.ScrollAlwaysVisible = true;
            filtersListBox.Size = new System.Drawing.Size(664, 69);
            filtersListBox.TabIndex = 0;
            filtersListBox.SelectedIndexChanged += FiltersListBox_SelectedIndexChanged;
            // 
            // defaultCheckBox
            // 
            defaultCheckBox.AutoSize = true;
            defaultCheckBox.Location = new System.Drawing.Point(802, 456);
            defaultCheckBox.Name = "defaultCheckBox";
            defaultCheckBox.Size = new System.Drawing.Size(142, 17);
            defaultCheckBox.TabIndex = 0;
            defaultCheckBox.Text = "Domyślny dla zalogowanego";
            defaultCheckBox.UseVisualStyleBackColor = true;
            defaultCheckBox.CheckedChanged += DefaultCheckBox_CheckedChanged;
            // 
            // acceptButton
            // 
            acceptButton.Location = new System.Drawing.Point(950, 452);
            acceptButton.Name = "acceptButton";
            acceptButton.Size = new System.Drawing.Size(75, 23);
            acceptButton.TabIndex = 1;
            acceptButton.Text = "Akceptuj";
            acceptButton.UseVisualStyleBackColor = true;
            acceptButton.Click += AcceptButton_Click;
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(magazynCheckedListBox);
            groupBox5.Location = new System.Drawing.Point(691, 95);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(341, 188);
            groupBox5.TabIndex = 2;
            groupBox5.TabStop = false;
            groupBox5.Text = "Magazyn";
            // 
            // magazynCheckedListBox
            // 
            magazynCheckedListBox.CheckOnClick = true;
            magazynCheckedListBox.FormattingEnabled = true;
            magazynCheckedListBox.Location = new System.Drawing.Point(6, 23);
            magazynCheckedListBox.Name = "magazynCheckedListBox";
            magazynCheckedListBox.ScrollAlwaysVisible = true;
            magazynCheckedListBox.Size = new System.Drawing.Size(329, 154);
            magazynCheckedListBox.TabIndex = 0;
            // 
            // resetuj
            // 
            resetuj.Location = new System.Drawing.Point(367, 448);
            resetuj.Name = "resetuj";
            resetuj.Size = new System.Drawing.Size(103, 23);
            resetuj.TabIndex = 8;
            resetuj.Text = "Czyść ustawienia";
            resetuj.UseVisualStyleBackColor = true;
            resetuj.Click += Resetuj_Click;
            // 
            // statusDocumentGroupBox
            // 
            statusDocumentGroupBox.Controls.Add(_statusDocumentlistBox);
            statusDocumentGroupBox.Location = new System.Drawing.Point(13, 291);
            statusDocumentGroupBox.Name = "statusDocumentGroupBox";
            statusDocumentGroupBox.Size = new System.Drawing.Size(334, 184);
            statusDocumentGroupBox.TabIndex = 3;
            statusDocumentGroupBox.TabStop = false;
            statusDocumentGroupBox.Text = "Status dokumentu";
            // 
            // _statusDocumentlistBox
            // 
            _statusDocumentlistBox.CheckOnClick = true;
            _statusDocumentlistBox.FormattingEnabled = true;
            _statusDocumentlistBox.Location = new System.Drawing.Point(6, 19);
            _statusDocumentlistBox.Name = "_statusDocumentlistBox";
            _statusDocumentlistBox.ScrollAlwaysVisible = true;
            _statusDocumentlistBox.Size = new System.Drawing.Size(323, 154);
            _statusDocumentlistBox.TabIndex = 0;
            // 
            // DocumentFilterForm
            // 
            AcceptButton = acceptButton;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1045, 497);
            Controls.Add(statusDocumentGroupBox);
            Controls.Add(resetuj);
            Controls.Add(groupBox5);
            Controls.Add(groupBox4);
            Controls.Add(defaultCheckBox);
            Controls.Add(acceptButton);
            Controls.Add(groupBox3);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = Resources.subsync;
            MaximizeBox = false;
            Name = "DocumentFilterForm";
            Text = "Opcje";
            Load += DocumentFilterForm_Load;
            groupBox1.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ((ISupportInitialize)itemsNumericUpDown).EndInit();
            ((ISupportInitialize)daysNumericUpDown).EndInit();
            groupBox4.ResumeLayout(false);
            groupBox5.ResumeLayout(false);
            statusDocumentGroupBox.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        

        /// <summary>
        /// Only fills the lists here: type names come from the enum names, while warehouses,
        /// categories and statuses come from sfera as IdNamePair items. The checks are applied
        /// later in the Load handler.
        /// </summary>
        public DocumentFilterForm(DocumentFilter filter, Sfera sfera)
        {
            InitializeComponent();

            this.filter = filter;

            typedokCheckedListBox.Items.AddRange(Enum.GetNames(typeof(DocumentFilter.TypyDokumentow)));

            magazynCheckedListBox.Items.AddRange(sfera.PobierzMagazyny().ToArray());

            katCheckedListBox.Items.AddRange(sfera.PobierzKategorieDokumentow().ToArray());

            _statusDocumentlistBox.Items.AddRange(sfera.PobierzStatusyDokumentow().ToArray());
        }


        /// <summary>
        /// Returns every status from sfera except the two cancelled ones, matched by name.
        /// </summary>
        public static IdNamePair[] GetDocumentDefaultStatuses(Sfera sfera)
        {
            var statusy = sfera.PobierzStatusyDokumentow().ToArray();

            return statusy.Where(u => u.name != DocumentFilter.StatusDocument.AnulowanyObcy &&
                                         u.name != DocumentFilter.StatusDocument.AnulowanyWlasny)
                          .ToArray();
        }

        /// <summary>
        /// Creates the subkey if needed, ignoring failures, then opens it writable and gives up if
        /// it is missing. For example, with no version value stored the parse yields 0, which
        /// differs from 1, so the remembered filters are rewritten with the given statuses.
        /// </summary>
        public static void CheckVersionAndUpdateFilter(DocumentFilter documentFilter, IdNamePair[] defaultCheckedListBoxStatusFilterValue)
        {
            using (var rootRegistry = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default))
            {
                if (rootRegistry == null) return;

                try
                {
                    using (var keyForVersion = rootRegistry.CreateSubKey(RegistryKeyForVersion)) { }
                }
                catch { }

                using (var keyForVersion = rootRegistry.OpenSubKey(RegistryKeyForVersion, true))
                {
                    if (keyForVersion == null) return;

                    var isOlder = GetRegisteredVersion(keyForVersion) != Version;

                    if (!isOlder) return;

                    UpdateFilterAndRegistry(documentFilter, defaultCheckedListBoxStatusFilterValue, keyForVersion);
                }
            }
        }

        /// <summary>
        /// Applies the incoming filter before loading the history; a history failure is only
        /// logged, so the form still opens.
        /// </summary>
        private void DocumentFilterForm_Load(object sender, EventArgs e)
        {
            UstawFiltryWgFormy(filter);

            try { LoadFilters(); }
            catch (Exception ex) { EventLog.Write(ex, nameof(LoadFilters)); }
        }

        /// <summary>
        /// Checks each list item that the filter contains; a null collection leaves the whole list
        /// unchecked. Types are tested flag by flag with HasFlag, and the other lists rely on
        /// IdNamePair equality through Contains.
        /// </summary>
        private void UstawFiltryWgFormy(DocumentFilter _filter)
        {
            var typIdx = 0;
            while (typIdx < typedokCheckedListBox.Items.Count)
            {
                var typName = typedokCheckedListBox.Items[typIdx].ToString();
                var typ = (DocumentFilter.TypyDokumentow)Enum.Parse(typeof(DocumentFilter.TypyDokumentow), typName);
                typedokCheckedListBox.SetItemChecked(typIdx, _filter.typ_dokumentu.HasFlag(typ));
                ++typIdx;
            }

            var j = 0;
            while (j < katCheckedListBox.Items.Count)
            {
                var item = (IdNamePair)katCheckedListBox.Items[j];
                katCheckedListBox.SetItemChecked(j, _filter.kategorie?.Contains(item) ?? false);
                ++j;
            }

            var k = 0;
            while (k < magazynCheckedListBox.Items.Count)
            {
                var item = (IdNamePair)magazynCheckedListBox.Items[k];
                magazynCheckedListBox.SetItemChecked(k, _filter.mag_ids?.Contains(item) ?? false);
                ++k;
            }

            var l = 0;
            while (l < _statusDocumentlistBox.Items.Count)
            {
                var item = (IdNamePair)_statusDocumentlistBox.Items[l];
                _statusDocumentlistBox.SetItemChecked(l, _filter.StatusFilter?.Contains(item) ?? false);
                ++l;
            }

            itemsNumericUpDown.Value = _filter.limit ?? 0;
            daysNumericUpDown.Value = (int)(_filter.MaxAge?.TotalDays ?? 0);

            // Checks set from code don't go through the key or mouse handlers, so the Accept
            // button and status group are refreshed here.
            TypedokCheckedListBox_KeyPress(null, null);
        }

        /// <summary>
        /// Builds a new filter from the current checks. For example, two checked type names are
        /// parsed and ORed into one flags value.
        /// </summary>
        private DocumentFilter CreateFilter()
        {
            var _filter = new DocumentFilter();

            // Starts from the zero flags value so that only checked types contribute.
            _filter.typ_dokumentu = new DocumentFilter.TypyDokumentow();

            foreach (var checkedItem in typedokCheckedListBox.CheckedItems)
            {
                _filter.typ_dokumentu |= (DocumentFilter.TypyDokumentow)Enum.Parse(typeof(DocumentFilter.TypyDokumentow), checkedItem.ToString());
            }

            _filter.kategorie = katCheckedListBox.CheckedItems.Cast<IdNamePair>();
            _filter.limit = (int)itemsNumericUpDown.Value;
            _filter.MaxAge = TimeSpan.FromDays((int)daysNumericUpDown.Value);
            _filter.mag_ids = magazynCheckedListBox.CheckedItems.Cast<IdNamePair>();

            // Statuses are copied only for purchase orders; otherwise StatusFilter keeps the new
            // filter's default.
            if (_filter.typ_dokumentu.HasFlag(DocumentFilter.TypyDokumentow.PurchaseOrder))
            {
                _filter.StatusFilter = _statusDocumentlistBox.CheckedItems.Cast<IdNamePair>();
            }

            return _filter;
        }

        /// <summary>
        /// Refuses to close while no type is set. A failed history save is only logged and does not
        /// stop the dialog from closing with OK. Storing as the default happens only when the
        /// checkbox is ticked.
        /// </summary>
        private void AcceptButton_Click(object sender, EventArgs e)
        {
            filter = CreateFilter();
            if (filter.typ_dokumentu == DocumentFilter.TypyDokumentow.None)
            {
                Helper.MessageBox(this, "Proszę zaznaczyć co najmniej jeden typ dokumentu.", null, MessageBoxIcon.Information, MessageBoxButtons.OK);
                return;
            }

            try { SaveFilter(); }
            catch (Exception ex) { EventLog.Write(ex, nameof(SaveFilter)); }

            if (defaultCheckBox.Checked)
                Settings.Set(Settings.Key.DocumentFilter_Default, filter);

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Lists the remembered filters in slot order, which is newest first because SaveFilter
        /// inserts at index 0. Slots that are empty, fail to deserialize or have no criteria are
        /// skipped silently.
        /// </summary>
        private void LoadFilters()
        {
            filtersListBox.Items.Clear();

            using (RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default))
            {
                if (key != null)
                {
                    using (RegistryKey key2 = key.OpenSubKey(RegistryKeyForVersion, false))
                    {
                        if (key2 != null)
                        {
                            for (int i = 0; i < 10; i++)
                            {
                                var str = key2.GetValue($"Document{i}", null)?.ToString();
                                if (!(string.IsNullOrEmpty(str)))
                                {
                                    try
                                    {
                                        var filter = Settings.Deserialize<DocumentFilter>(str);

                                        if (filter?.HasAnyCriteria() ?? false)
                                            filtersListBox.Items.Add(filter);
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Skips filters without criteria. For example, with history A, B, C and a new filter N
        /// whose text equals B, the list becomes N, A, C. At most nine old entries are kept, so
        /// with N there are never more than ten.
        /// </summary>
        private void SaveFilter()
        {
            if (filter?.HasAnyCriteria() != true) return;

            var currentFilters = filtersListBox.Items.Cast<DocumentFilter>().ToList();
            currentFilters = new List<DocumentFilter>(currentFilters.Except(currentFilters.Where(Eq)).Take(9));
            currentFilters.Insert(0, filter);

            using (RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default))
            {
                if (key != null)
                {
                    // create subkey if doesn't exist
                    try { using (RegistryKey key2 = key.CreateSubKey(RegistryKeyForVersion)) { } } catch { }

                    using (RegistryKey key2 = key.OpenSubKey(RegistryKeyForVersion, true))
                    {
                        if (key2 != null)
                        {
                            // All ten slots are cleared first so a shorter list leaves no stale
                            // slots behind.
                            for (int i = 0; i < 10; i++)
                            {
                                try { key2.DeleteValue($"Document{i}"); } catch { }
                            }
                            for (int i = 0; i < 10 && i < currentFilters.Count; i++)
                            {
                                key2.SetValue($"Document{i}", Settings.Serialize(currentFilters[i]));
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only loads the selection into the controls; the filter property changes only when Accept
        /// is clicked.
        /// </summary>
        private void FiltersListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (filtersListBox.SelectedItem != null && filtersListBox.SelectedItem is DocumentFilter)
            {
                UstawFiltryWgFormy(filtersListBox.SelectedItem as DocumentFilter);
            }
        }

        private void DefaultCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (defaultCheckBox.Checked)
                Helper.MessageBox(this, "Ta opcja ustawi domyślne wartości dla zalogowanego operatora na danym komputerze.", null, MessageBoxIcon.Information, MessageBoxButtons.OK);
        }

        /// <summary>
        /// Unchecks all four lists and takes days and limit from a freshly constructed
        /// DocumentFilter. The refresh then disables Accept and the status group, since no type is
        /// checked.
        /// </summary>
        private void Resetuj_Click(object sender, EventArgs e)
        {
            UstawTypyDokumentu(typedokCheckedListBox);
            UstawTypyDokumentu(magazynCheckedListBox);
            UstawTypyDokumentu(katCheckedListBox);
            UstawTypyDokumentu(_statusDocumentlistBox);

            var defImplFilter = new DocumentFilter();
            daysNumericUpDown.Value = Convert.ToDecimal(defImplFilter.MaxAge?.TotalDays ?? 0);
            itemsNumericUpDown.Value = Convert.ToDecimal(defImplFilter.limit ?? 0);

            TypedokCheckedListBox_KeyPress(sender, null);
        }

        /// <summary>
        /// Unchecks every item of any checked list, whatever it holds.
        /// </summary>
        private static void UstawTypyDokumentu(CheckedListBox checkedListBox)
        {
            for (int i = 0; i < checkedListBox.Items.Count; i++)
            {
                checkedListBox.SetItemChecked(i, false);
            }
        }

        /// <summary>
        /// Also called directly with null arguments, so it reads only the controls. Accept is
        /// enabled when any type is checked, and the status group when PurchaseOrder is among the
        /// checked names.
        /// </summary>
        private void TypedokCheckedListBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            var typdokoCheckedText = typedokCheckedListBox.CheckedItems.Count > 0;
            var containsStatusFilters = typedokCheckedListBox.CheckedItems.Cast<string>().Any(u => u == DocumentFilter.TypyDokumentow.PurchaseOrder.ToString());

            acceptButton.Enabled = typdokoCheckedText;
            statusDocumentGroupBox.Enabled = containsStatusFilters;
        }

        private void TypedokCheckedListBox_MouseUp(object sender, MouseEventArgs e)
        {
            TypedokCheckedListBox_KeyPress(sender, null);
        }


        /// <summary>
        /// Sets the given statuses on the passed filter and on every remembered filter, replacing
        /// each slot in place. A slot that fails is skipped, and the version is written last.
        /// </summary>
        static void UpdateFilterAndRegistry(DocumentFilter documentFilter, IdNamePair[] defaultCheckedListBoxStatusFilterValue, RegistryKey registryKey)
        {
            documentFilter.StatusFilter = defaultCheckedListBoxStatusFilterValue;

            for (int i = 0; i < 10; i++)
            {
                var key = $"Document{i}";
                var raw = registryKey.GetValue(key, null)?.ToString();
                if (string.IsNullOrEmpty(raw)) continue;

                try
                {
                    var filter = Settings.Deserialize<DocumentFilter>(raw);
                    registryKey.DeleteValue(key);
                    filter.StatusFilter = defaultCheckedListBoxStatusFilterValue;
                    registryKey.SetValue(key, Settings.Serialize(filter));
                }
                catch { }
            }

            registryKey.SetValue(RegistryKeyForVersion, Settings.Serialize(Version));
        }

        /// <summary>
        /// A missing value falls back to an empty string, which fails to parse and returns 0.
        /// </summary>
        static int GetRegisteredVersion(RegistryKey keyForVersion)
        {
            var isOlder = int.TryParse(keyForVersion.GetValue(RegistryKeyForVersion, string.Empty).ToString(), out var version);
            return version;
        }

        /// <summary>
        /// Two filters count as equal when their ToString texts match that of the current filter
        /// property.
        /// </summary>
        bool Eq(DocumentFilter filter) => filter.ToString() == this.filter.ToString();
    }
}
