/*
 * Asks which parts of product data to synchronize for one TrybEksportu mode and stores the answer
 * as flags. The constructor builds the ScopeItem list from the mode and from Settings. It checks
 * the items whose flag is in the value saved under the mode's name, and locks read-only ones
 * through CheckedListBoxMod. zakresBtn_Click ORs the chosen flags into zakres and saves them
 * together with the dontShow_ setting. When that setting is on and forceShow is false, Load runs
 * the same click at once, so the dialog closes with OK before the user sees it; callers read the
 * public zakres field afterwards.
 */
namespace SubSync2.Forms
{
    using SOLVONIX;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;

    public partial class SyncModeForm : Form
    {
        /// <summary>
        /// tryb.ToString() builds the setting keys, so renaming a member changes where its saved
        /// scope and dontShow flag are stored.
        /// </summary>
        public enum TrybEksportu
        {
            EksportujDoSklepu = 0,
            AktualizujWSklepie = 1,
            ImportDoSubiekta = 2,
            AktualizujWSubiekcie = 4
        }

        /// <summary>
        /// One row of the list; ToString gives the text the list box shows and that OnDrawItem
        /// draws for locked rows.
        /// </summary>
        private class ScopeItem
        {
            public ZakresSynchronizacji type { get; set; }
            public string displayName { get; set; }
            public bool readOnly { get; set; }

            public ScopeItem(ZakresSynchronizacji type, string displayName, bool readOnly = false)
            {
                this.type = type;
                this.displayName = displayName;
                this.readOnly = readOnly;
            }

            public override string ToString()
            {
                return this.displayName;
            }
        }

        public ZakresSynchronizacji zakres;
        private TrybEksportu tryb;
        /// <summary>
        /// Read in Load and in dontShowCB_CheckedChanged, so it must be set after construction but
        /// before the form is shown; when true, the dialog always appears and its button reads
        /// Dalej.
        /// </summary>
        public bool forceShow;
        private PluginManager pluginManager;
        private bool allowRememberWorkMode;

        public SyncModeForm(TrybEksportu tryb, PluginManager pluginManager, bool allow_saving)
        {
            InitializeComponent();

            forceShow = false;
            this.tryb = tryb;
            this.pluginManager = pluginManager;
            this.allowRememberWorkMode = allow_saving;

            zakres = ZakresSynchronizacji.None;

            List<ScopeItem> items = new List<ScopeItem>();
            items.Add(new ScopeItem(ZakresSynchronizacji.Nazwy, "Nazwy"));
            items.Add(new ScopeItem(ZakresSynchronizacji.Opisy, "Opisy"));
            items.Add(new ScopeItem(ZakresSynchronizacji.Ceny, "Ceny"));
            items.Add(new ScopeItem(ZakresSynchronizacji.Wagi, "Wagi"));
            items.Add(new ScopeItem(ZakresSynchronizacji.Kategorie, "Kategorie"));
            dontShowCB.Checked = Settings.GetBool(getDontShowAgainSettingName());
            // Equivalent to: the prefix value is not Const.dllName, or the mode is
            // EksportujDoSklepu; so with that plugin, barcodes are offered only for export to the
            // store.
            if (Settings.GetPrefixValue(Const.pluginKey) != Const.dllName || (Settings.GetPrefixValue(Const.pluginKey) == Const.dllName && tryb == TrybEksportu.EksportujDoSklepu))
            {
                items.Add(new ScopeItem(ZakresSynchronizacji.Kody_Kreskowe, "Kody kreskowe"));
            }
            items.Add(new ScopeItem(ZakresSynchronizacji.Zdjecia, "Zdjęcia"));
            if (Settings.GetBool("pAttributes"))
            {
                items.Add(new ScopeItem(ZakresSynchronizacji.Atrybuty, "Atrybuty"));
            }
            // Short descriptions are offered in two cases. Either sending is off, the option is
            // enabled and the sopSasiProgram setting is not 3, or sending is on and
            // RtExtensions.MethodExists("Kategoria") holds.
            if ((!Settings.GetBool(Const.sendShortDes) && Settings.GetBool(Const.enableShortDes) && Settings.GetInt(Const.sopSasiProgram) != 3) || (Settings.GetBool(Const.sendShortDes) && RtExtensions.MethodExists("Kategoria")))
            {
                items.Add(new ScopeItem(ZakresSynchronizacji.Krotkie_Opisy, "Krótkie opisy"));
            }

            // Overwrites the None set above with the saved value, which zakresBtn_Click stores as
            // an integer string; for example, "5" parses to the flags whose values add up to 5. If
            // parsing fails, zakres gets the enum's zero value, so no unlocked row starts checked.
            ZakresSynchronizacji.TryParse(Settings.GetString(tryb.ToString()), out zakres);
            if (tryb == TrybEksportu.EksportujDoSklepu)
            {
                items.Add(new ScopeItem(ZakresSynchronizacji.StanyMagazynowe, "Stany magazynowe"));
                items.Add(new ScopeItem(ZakresSynchronizacji.Statusy, "Statusy"));
                // Nazwy is always added first, so First finds it; locking it keeps names in every
                // export scope.
                items.Where(x => x.type == ZakresSynchronizacji.Nazwy).First().readOnly = true;
                if (Settings.GetBool("enableFileSync"))
                {
                    items.Add(new ScopeItem(ZakresSynchronizacji.Zalaczniki, "Załączniki"));
                }
            }

            if (tryb == TrybEksportu.AktualizujWSklepie)
            {
                items.Add(new ScopeItem(ZakresSynchronizacji.Statusy, "Statusy"));
                if (Settings.GetBool("updatePhotosIfFileChanged"))
                {
                    items.Add(new ScopeItem(ZakresSynchronizacji.Zdjecia_Zaktualizowane, "Zdjęcia - automatyczna aktualizacja"));
                }
                items.Add(new ScopeItem(ZakresSynchronizacji.StanyMagazynowe, "Stany magazynowe"));
                items.Add(new ScopeItem(ZakresSynchronizacji.LinkiSEO, "Linki SEO"));
                if (Settings.GetBool("enableFileSync"))
                {
                    items.Add(new ScopeItem(ZakresSynchronizacji.Zalaczniki, "Załączniki"));
                }
            }

            if (tryb == TrybEksportu.ImportDoSubiekta)
            {
                items.Where(x => x.type == ZakresSynchronizacji.Nazwy).First().readOnly = true;
                items.Add(new ScopeItem(ZakresSynchronizacji.LinkiSEO, "Linki SEO"));
            }

            if (tryb == TrybEksportu.AktualizujWSubiekcie)
            {
                items.Add(new ScopeItem(ZakresSynchronizacji.LinkiSEO, "Linki SEO"));
            }

            items.Add(new ScopeItem(ZakresSynchronizacji.Producenci, "Producenci"));

            // Items go in at index i of an empty list, so the indexes passed to CheckAndDisable
            // match the list rows; the lock is tied to a position, not to an item.
            for (int i = 0; i < items.Count; i++)
            {
                checkedListBoxMod1.Items.Add(items[i]);

                if (items[i].readOnly)
                {
                    // Locked rows are drawn checked and refuse unchecking, but their real check
                    // state is not set here.
                    checkedListBoxMod1.CheckAndDisable(i);
                }
                else
                {
                    checkedListBoxMod1.SetItemChecked(i, zakres.HasFlag(items[i].type));
                }
            }

            dontShowCB.Visible = allow_saving;

            // Called directly to set the button's starting state; CheckedItems counts only rows
            // actually checked, not rows that are only locked.
            checkedListBoxMod1_SelectedIndexChanged(null, null);
        }

        private void zakresBtn_Click(object sender, EventArgs e)
        {
            zakres = ZakresSynchronizacji.None;

            for (int i = 0; i < checkedListBoxMod1.Items.Count; i++)
            {
                // Locked rows count even when their check state was never set, since
                // CheckAndDisable only records the index.
                if (checkedListBoxMod1.GetItemChecked(i) || checkedListBoxMod1.IsItemDisabled(i))
                {
                    ScopeItem item = (ScopeItem)checkedListBoxMod1.Items[i];
                    zakres = zakres | item.type;
                }
            }

            NameValueCollection newNode = new NameValueCollection();

            // Saved as the numeric value, which TryParse in the constructor reads back.
            newNode.Add(tryb.ToString(), ((int)zakres).ToString());
            newNode.Add(getDontShowAgainSettingName(), dontShowCB.Checked ? "True" : "False");

            Settings.Set(newNode);

            DialogResult = DialogResult.OK;
            Close();
        }

        private string getDontShowAgainSettingName()
        {
            return String.Format("dontShow_{0}", tryb);
        }

        private void checkedListBoxMod1_SelectedIndexChanged(object sender, EventArgs e)
        {
            zakresBtn.Enabled = checkedListBoxMod1.CheckedItems.Count > 0;
        }

        private void dontShowCB_CheckedChanged(object sender, EventArgs e)
        {
            if (dontShowCB.Checked && !forceShow)
            {
                Helper.MessageBox(this, "Uwaga, jeżeli zapamiętasz wybór, to pole wyboru nie będzie widoczne przy kolejnych synchronizacjach. Ustawienie zakresu synchronizacji nie będzie możliwe", null, MessageBoxIcon.Information, MessageBoxButtons.OK);
            }
        }

        private void SyncModeForm_Load(object sender, EventArgs e)
        {
            if (forceShow)
            {
                zakresBtn.Text = "Dalej";
            }

            // zakresBtn_Click re-saves the rows checked from the stored scope, sets DialogResult
            // to OK and closes the form during Load, so the caller gets OK without any input.
            if (Settings.GetBool(getDontShowAgainSettingName()) && !forceShow)
            {
                zakresBtn_Click(sender, e);
            }
        }

        /// <summary>
        /// A CheckedListBox that can show rows as checked and disabled, matched either by index or
        /// by item text.
        /// </summary>
        public class CheckedListBoxMod : CheckedListBox
        {
            private List<string> disabled_items = new List<string>();
            private List<int> disabled_indexes = new List<int>();

            public CheckedListBoxMod()
            {
                this.ItemCheck += CheckedListBoxMod_ItemCheck;
            }

            /// <summary>
            /// Forces any attempted change on an index-locked row back to Checked, so the user
            /// cannot clear it.
            /// </summary>
            private void CheckedListBoxMod_ItemCheck(object sender, ItemCheckEventArgs e)
            {
                if (e != null)
                {
                    if (disabled_indexes.Contains(e.Index))
                    {
                        e.NewValue = CheckState.Checked;
                    }
                }
            }

            public void CheckAndDisable(string item)
            {
                disabled_items.Add(item);
                // Refresh redraws the list so OnDrawItem shows the new lock at once.
                Refresh();
            }

            public void CheckAndDisable(int index)
            {
                disabled_indexes.Add(index);
                Refresh();
            }

            public bool IsItemDisabled(int index)
            {
                return disabled_indexes.Contains(index);
            }

            protected override void OnDrawItem(DrawItemEventArgs e)
            {
                // Guards against the index of -1 that is sent when there is no real item to draw.
                if (Items.Count < 1 || e.Index < 0)
                    return;

                string s = Items[e.Index].ToString();
                // A text match applies to every row with the same ToString result.
                if (disabled_items.Contains(s) || disabled_indexes.Contains(e.Index))
                {
                    CheckBoxState checkState = CheckBoxState.CheckedDisabled;
                    Size glyphSize = CheckBoxRenderer.GetGlyphSize(e.Graphics, checkState);

                    // Draws the disabled, checked glyph one pixel in from the row's corner and the
                    // text three pixels right of the glyph; base is not called, so these rows skip
                    // the default drawing.
                    CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point(e.Bounds.X + 1, e.Bounds.Y + 1), new Rectangle(new Point(e.Bounds.X + glyphSize.Width + 3, e.Bounds.Y), new Size(e.Bounds.Width - glyphSize.Width, e.Bounds.Height)), s, Font, TextFormatFlags.Left, false, checkState);
                }
                else
                {
                    base.OnDrawItem(e);
                }
            }

            public void ClearDisabledItems()
            {
                disabled_indexes.Clear();
                disabled_items.Clear();
                Refresh();
            }
        }
    }
}
