/*
 * A modal dialog for editing a product filter: on load it fills two checked lists with product
 * groups and features fetched through Sfera, then marks them and the five three-state boxes from
 * the filter passed in. Accepting reads the controls back into a new ProductFilter, stores it in
 * ProductFilter for the caller, optionally saves it with Settings, and pushes it onto a history of
 * up to ten filters kept as serialized values under a current-user registry subkey. Selecting a
 * history row loads it into the controls, and double-clicking it also accepts. Reset replaces the
 * filter with an empty one; both buttons close with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using SOLVONIX;
using SubSync2.Properties;

namespace SubSync2.Forms;

public partial class ProductFilterForm : System.Windows.Forms.Form
{
    const string KeyName = "Software\\SOLVONIX\\SubSync2";

    /// <summary>
    /// Connection passed to the Sfera lookups in ProductFilterForm_Load.
    /// </summary>
    private SqlSrv SQLServer { get; }

    /// <summary>
    /// Passed unchanged to both Sfera lookups; the form does not otherwise use it.
    /// </summary>
    private bool IdMode { get; }

    /// <summary>
    /// Holds the starting filter from the constructor, is applied to the controls on load, and is
    /// replaced by accept or reset.
    /// </summary>
    internal ProductFilter ProductFilter { get; private set; }

    /// <summary>
    /// InitializeComponent must run first, because the showRemember branch works on checkRemember,
    /// which only exists after it.
    /// </summary>
    internal ProductFilterForm(SqlSrv sqlServer, ProductFilter productFilter, bool idMode, bool showRemember = true)
    {
        this.InitializeComponent();

        this.SQLServer = sqlServer;
        this.IdMode = idMode;
        this.ProductFilter = productFilter;
        if (!showRemember)
        {
            this.checkRemember.Enabled = false;
            this.checkRemember.Visible = false;
        }
    }

    private void buttonAccept_Click(object sender, EventArgs e)
    {
        // The filter is rebuilt from the controls and not taken from ProductFilter, so edits and a
        // history selection are both captured.
        this.ProductFilter = this.GetProductFilter();

        if (this.checkRemember.Checked)
            Settings.Set(Resources.ProductFilterForm_buttonAccept_Click_ProductFiterSession, this.ProductFilter);

        // A failure to write the history is only logged, so the dialog still closes with the
        // accepted filter.
        try
        {
            this.AddHistoryEntry(this.ProductFilter);
        }
        catch (Exception ex)
        {
            EventLog.Write(ex, Resources.ProductFilterForm_buttonAccept_Click_ExMsg);
        }

        this.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.Close();
    }

    private ProductFilter GetProductFilter()
    {
        // CheckedItems can be cast because ProductFilterForm_Load adds only IdNamePair objects to
        // both lists.
        IEnumerable<IdNamePair>? groups = this.checkedGroups.CheckedItems.Cast<IdNamePair>();
        IEnumerable<IdNamePair>? features = this.checkedFeatures.CheckedItems.Cast<IdNamePair>();

        return new ProductFilter(
            groups,
            features,
            this.GetChecboxValue(this.chkInternetShop),
            this.GetChecboxValue(this.chkAuction),
            this.GetChecboxValue(this.chkMobile),
            this.GetChecboxValue(this.chkInStock),
            this.GetChecboxValue(this.chkIsNew));
    }

    /// <summary>
    /// Maps the three check states to a nullable bool: Checked gives true, Unchecked false, and
    /// Indeterminate null. SetChecboxValue applies the reverse mapping.
    /// </summary>
    private bool? GetChecboxValue(System.Windows.Forms.CheckBox checkbox)
    {
        if (checkbox.CheckState == System.Windows.Forms.CheckState.Checked)
            return true;
        if (checkbox.CheckState == System.Windows.Forms.CheckState.Unchecked)
            return false;
        return null;
    }

    private void SetChecboxValue(System.Windows.Forms.CheckBox checkbox, bool? value)
    {
        if (value == true)
            checkbox.CheckState = System.Windows.Forms.CheckState.Checked;
        else if (value == false)
            checkbox.CheckState = System.Windows.Forms.CheckState.Unchecked;
        else
            checkbox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
    }

    private void ProductFilterForm_Load(object sender, EventArgs e)
    {
        try
        {
            this.checkedFeatures.Items.Clear();
            this.checkedGroups.Items.Clear();

            // Ids are turned into strings because IdNamePair holds a string id, and
            // SetProductFilter matches items by that id.
            object[] features = Sfera.PobierzCechyTowarow(this.SQLServer, this.IdMode)
                .Select(g => new IdNamePair(g.id.ToString(), g.value)).ToArray();
            object[] groups = Sfera.PobierzGrupyTowarow(this.SQLServer, this.IdMode)
                .Select(g => new IdNamePair(g.id.ToString(), g.value)).ToArray();
            this.checkedFeatures.Items.AddRange(features);
            this.checkedGroups.Items.AddRange(groups);
        }
        catch (Exception ex)
        {
            EventLog.Write(ex);
            Helper.ErrorBox(this, ex);
        }

        // This runs even when the lookup failed, so the filter is then applied to empty lists and
        // only the three-state boxes can change.
        this.SetProductFilter(this.ProductFilter);

        // History problems, such as a value that cannot be read, are logged without showing an
        // error box.
        try
        {
            this.RefreshHistoryLog();
        }
        catch (Exception ex)
        {
            EventLog.Write(ex, Resources.ProductFilterForm_Load_ExMsg);
        }
    }

    /// <summary>
    /// Clears every check mark first, so list items that are not in the filter end up unchecked.
    /// When productFilter is null or Any() is not true, the lists stay cleared and the three-state
    /// boxes keep their current states.
    /// </summary>
    private void SetProductFilter(ProductFilter productFilter)
    {
        for (int i = 0; i < this.checkedGroups.Items.Count; i++)
            this.checkedGroups.SetItemChecked(i, false);

        for (int i = 0; i < this.checkedFeatures.Items.Count; i++)
            this.checkedFeatures.SetItemChecked(i, false);

        if (productFilter?.Any() == true)
        {
            if (productFilter.groups != null)
            {
                // For each list item, the filter's groups are scanned until one has the same id,
                // and the scan stops at the first match. Filter ids with no matching item are
                // skipped.
                for (int i = 0; i < this.checkedGroups.Items.Count; i++)
                {
                    foreach (var g in productFilter.groups)
                    {
                        IdNamePair? item = this.checkedGroups.Items[i] as IdNamePair;

                        if (item.id == g.id)
                        {
                            this.checkedGroups.SetItemChecked(i, true);
                            break;
                        }
                    }
                }
            }

            if (productFilter.features != null)
            {
                for (int i = 0; i < this.checkedFeatures.Items.Count; i++)
                {
                    foreach (var f in productFilter.features)
                    {
                        IdNamePair? item = this.checkedFeatures.Items[i] as IdNamePair;

                        if (item.id == f.id)
                        {
                            this.checkedFeatures.SetItemChecked(i, true);
                            break;
                        }
                    }
                }
            }

            // Each three-state box is set from one filter property, and a null property gives
            // Indeterminate.
            this.SetChecboxValue(this.chkInternetShop, productFilter.SklepInternetowy);
            this.SetChecboxValue(this.chkAuction, productFilter.SerwisAukcyjny);
            this.SetChecboxValue(this.chkMobile, productFilter.SprzedazMobilna);
            this.SetChecboxValue(this.chkInStock, productFilter.Nowe);
            this.SetChecboxValue(this.chkIsNew, productFilter.StanMagazynowy);
        }
    }

    /// <summary>
    /// The history is not changed, and a stored setting is removed only when checkRemember is
    /// ticked.
    /// </summary>
    private void buttonReset_Click(object sender, EventArgs e)
    {
        this.ProductFilter = new ProductFilter();

        if (this.checkRemember.Checked)
            Settings.Unset(Resources.ProductFilterForm_buttonAccept_Click_ProductFiterSession);

        this.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.Close();
    }

    /// <summary>
    /// Reads values whose names are the element prefix plus 0 to 9. Missing or empty values, values
    /// that fail to deserialize, and filters whose Any() is not true are skipped, so the list can
    /// hold fewer than ten rows while still following the stored order.
    /// </summary>
    private void RefreshHistoryLog()
    {
        this.lstHistory.Items.Clear();

        using (RegistryKey mainKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default))
            if (mainKey != null)
            {
                // Opened read-only. If the subkey does not exist yet, the history stays empty.
                using (RegistryKey key = mainKey.OpenSubKey(Resources.ProductFilterForm_buttonReset_Click_KeySubName, false))
                    if (key != null)
                    {
                        for (int i = 0; i < 10; i++)
                        {
                            var val = key.GetValue(string.Concat(Resources.ProductFilterForm_AddHistoryEntry_Element, i), null)?.ToString();
                            if (!string.IsNullOrEmpty(val))
                            {
                                try
                                {
                                    ProductFilter? prodFilter = Settings.Deserialize<ProductFilter>(val);
                                    if (prodFilter?.Any() == true)
                                        this.lstHistory.Items.Add(prodFilter);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
            }
    }

    /// <summary>
    /// Keeps the history ordered from most recent to oldest, with at most ten entries. Example:
    /// with ten rows A to J, adding a new K drops J and gives K, A to I, while adding C again moves
    /// it to the front: C, A, B, D to J.
    /// </summary>
    private void AddHistoryEntry(ProductFilter prodFilter)
    {
        if (prodFilter?.Any() != true)
            return;

        List<ProductFilter> src = this.lstHistory.Items.Cast<ProductFilter>().ToList();
        // Entries whose ToString equals the new filter's are removed. Except also drops repeats
        // among the remaining entries under ProductFilter's default equality, and Take(9) leaves
        // room for the insert below.
        src = new List<ProductFilter>(src.Except(src.Where(g => g.ToString() == prodFilter.ToString())).Take(9));
        src.Insert(0, prodFilter);

        using (RegistryKey mainKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default))
            if (mainKey != null)
            {
                try
                {
                    // Makes sure the subkey exists before it is opened for writing, and any error
                    // here is ignored.
                    using (mainKey.CreateSubKey(Resources.ProductFilterForm_buttonReset_Click_KeySubName))
                    {
                    }
                }
                catch
                {
                }

                using (RegistryKey key = mainKey.OpenSubKey(Resources.ProductFilterForm_buttonReset_Click_KeySubName, true))
                    if (key != null)
                    {
                        // All ten slots are cleared before writing, so slots left over from a
                        // longer history do not remain. Deleting a value that does not exist
                        // throws, and that exception is ignored.
                        for (int i = 0; i < 10; i++)
                            try
                            {
                                key.DeleteValue(string.Concat(Resources.ProductFilterForm_AddHistoryEntry_Element, i));
                            }
                            catch
                            {
                            }

                        for (int i = 0; i < 10 && i < src.Count; i++)
                            key.SetValue(string.Concat(Resources.ProductFilterForm_AddHistoryEntry_Element, i), Settings.Serialize(src[i]));
                    }
            }
    }

    private void listBox2_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Applies the selected entry and then runs the normal accept path. That path also moves the
    /// entry to the front of the history, because AddHistoryEntry reads the current list.
    /// </summary>
    private void lstHistory_DoubleClick(object sender, EventArgs e)
    {
        if (this.lstHistory.SelectedItem != null && this.lstHistory.SelectedItem is ProductFilter)
        {
            this.SetProductFilter(this.lstHistory.SelectedItem as ProductFilter);
            this.buttonAccept_Click(sender, e);
        }
    }

    /// <summary>
    /// Only loads the selection into the controls for preview and does not close or save anything.
    /// </summary>
    private void lstHistory_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.lstHistory.SelectedItem != null && this.lstHistory.SelectedItem is ProductFilter)
        {
            this.SetProductFilter(this.lstHistory.SelectedItem as ProductFilter);
        }
    }

    private void checkRemember_CheckedChanged(object sender, EventArgs e)
    {
        if (this.checkRemember.Checked)
            Helper.MessageBox(this, Resources.ProductFilterForm_checkRemember_CheckedChanged_Msg, null,
                System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxButtons.OK);
    }

    private void checkedGroups_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
    {
    }

    private void checkedFeatures_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
    {
    }

    /// <summary>
    /// The designer attaches this one context menu to both checked lists, so SourceControl tells
    /// which list was right-clicked. Any exception is swallowed.
    /// </summary>
    private void contextM_Zaznacz_Click(object sender, EventArgs e)
    {
        try
        {
            var control = (sender as System.Windows.Forms.ToolStripItem)?.Owner as System.Windows.Forms.ContextMenuStrip;
            System.Windows.Forms.Control src = control?.SourceControl;
            if (src != null)
            {
                System.Windows.Forms.CheckedListBox clb = src as System.Windows.Forms.CheckedListBox;
                for (int i = 0; i < clb.Items.Count; i++)
                {
                    clb.SetItemChecked(i, true);
                }
            }
        }
        catch
        {
        }
    }

    private void contextM_odznacz_Click(object sender, EventArgs e)
    {
        try
        {
            var control = (sender as System.Windows.Forms.ToolStripItem)?.Owner as System.Windows.Forms.ContextMenuStrip;
            System.Windows.Forms.Control src = control?.SourceControl;
            if (src != null)
            {
                System.Windows.Forms.CheckedListBox clb = src as System.Windows.Forms.CheckedListBox;
                for (int i = 0; i < clb.Items.Count; i++)
                {
                    clb.SetItemChecked(i, false);
                }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Shared by chkInternetShop, chkAuction and chkMobile, and keeps each box's caption in line
    /// with its state. The designer sets the starting caption for the Indeterminate state.
    /// </summary>
    private void checkBox_CheckStateChanged(object sender, EventArgs e)
    {
        if (sender != null && sender is System.Windows.Forms.CheckBox)
        {
            System.Windows.Forms.CheckBox chk = (System.Windows.Forms.CheckBox)sender;
            if (chk.CheckState == System.Windows.Forms.CheckState.Indeterminate)
                chk.Text = Resources.ProductFilterForm_InitializeComponent_Obojętne;
            if (chk.CheckState == System.Windows.Forms.CheckState.Checked)
                chk.Text = Resources.ProductFilterForm_checkBox_CheckStateChanged_Tak;
            if (chk.CheckState == System.Windows.Forms.CheckState.Unchecked)
                chk.Text = Resources.ProductFilterForm_checkBox_CheckStateChanged_Nie;
        }
    }

    /// <summary>
    /// Does the same caption update as checkBox_CheckStateChanged, but takes its Checked and
    /// Unchecked texts from different resource entries.
    /// </summary>
    private void chkInStock_CheckStateChanged(object sender, EventArgs e)
    {
        if (this.chkInStock.CheckState == System.Windows.Forms.CheckState.Indeterminate)
            this.chkInStock.Text = Resources.ProductFilterForm_InitializeComponent_Obojętne;
        if (this.chkInStock.CheckState == System.Windows.Forms.CheckState.Checked)
            this.chkInStock.Text = Resources.ProductFilterForm_ProductFilterForm_Load_Tak;
        if (this.chkInStock.CheckState == System.Windows.Forms.CheckState.Unchecked)
            this.chkInStock.Text = Resources.ProductFilterForm_ProductFilterForm_Load_Nie;
    }

    private void chkIsNew_CheckStateChanged(object sender, EventArgs e)
    {
        if (this.chkIsNew.CheckState == System.Windows.Forms.CheckState.Indeterminate)
            this.chkIsNew.Text = Resources.ProductFilterForm_InitializeComponent_Obojętne;
        if (this.chkIsNew.CheckState == System.Windows.Forms.CheckState.Checked)
            this.chkIsNew.Text = Resources.ProductFilterForm_ProductFilterForm_Load_Tak;
        if (this.chkIsNew.CheckState == System.Windows.Forms.CheckState.Unchecked)
            this.chkIsNew.Text = Resources.ProductFilterForm_ProductFilterForm_Load_Nie;
    }
}
