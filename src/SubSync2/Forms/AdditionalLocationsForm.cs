/*
 * Keeps an editable list of extra product folders: it reads the saved list when the form loads,
 * lets the user add a folder by picking a file inside it and remove selected entries, and on OK
 * hands the whole list to an elevated copy of this executable instead of saving it in this
 * process. The product identified in the constructor supplies the title text, the label text and
 * the executable name that every added folder must contain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Resources2;
using ConfigLoader;
using SolvonixUpdaterLib;
using SOLVONIX;

namespace SubSync2.Forms;

/// <summary>
/// Edits the list of extra install folders for the identified product. Saving relaunches this
/// executable elevated with the list as arguments, because writing those folders needs
/// administrator rights.
/// </summary>
public class AdditionalLocationsForm : Form
{
    /// <summary>
    /// Identified once in the constructor and reused by the title, the label, the add check and its
    /// error text.
    /// </summary>
    private SolvonixProduct product;

    private Label descriptionLabel;

    private Button okButton;

    private Button cancelButton;

    private ListBox locationsListBox;

    private Button addButton;

    private Button removeButton;

    private OpenFileDialog openFileDialog;

    private IContainer components = null;

    public AdditionalLocationsForm()
    {
        // Runs first because the title, label and dialog edited next are created here.
        InitializeComponent();
        product = SolvonixUpdaterLib.SolvonixUpdater.IdentifyProduct(null);
        Text = Text + StringTable.GetString1869() + product.name.ToString(StringTable.GetString1881());
        // The dialog starts in a folder resolved against the assembly directory, and GetFullPath
        // collapses any relative parts.
        openFileDialog.InitialDirectory = Path.GetFullPath(Path.Combine(EventLog.GetAssemblyDir(), StringTable.GetString3550()));
        // The label text set in the designer is a format template, and the product name fills its
        // placeholder.
        descriptionLabel.Text = string.Format(descriptionLabel.Text, product.name.ToString(StringTable.GetString1881()));
    }

    private void AdditionalLocationsForm_Load(object sender, EventArgs e)
    {
        // The saved list is read on Load, not in the constructor. A null result leaves the list
        // empty.
        IEnumerable<string> locations = ConfigLoader.ConfigLoader.GetAdditionalLocations(true);
        if (locations != null)
        {
            locationsListBox.Items.AddRange(locations.ToArray());
        }
    }

    private void locationsListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The designer starts this button disabled, so it is usable only while an entry is
        // selected.
        removeButton.Enabled = locationsListBox.SelectedItems.Count > 0;
    }

    private void removeButton_Click(object sender, EventArgs e)
    {
        // Indices are removed from highest to lowest so earlier removals do not shift the indices
        // still waiting.
        IEnumerable<int> indices = locationsListBox.SelectedIndices?.Cast<int>() ?? [];
        foreach (int index in indices.OrderByDescending(i => i))
        {
            try
            {
                // A failed removal is ignored, so the rest of the selected indices are still
                // removed.
                locationsListBox.Items.RemoveAt(index);
            }
            catch
            {
            }
        }
    }

    private void addButton_Click(object sender, EventArgs e)
    {
        DialogResult result = openFileDialog.ShowDialog(this);
        // The dialog skips its existence and name checks, so a typed name is accepted, and the
        // executable check below decides whether the folder is valid.
        if (result == DialogResult.OK && !string.IsNullOrEmpty(openFileDialog.FileName))
        {
            try
            {
                // Takes the folder of the selected file by dropping the last path segment. Empty
                // segments are removed, so a leading double backslash would be lost from a UNC
                // path.
                string directory = string.Join(StringTable.GetString2777(), openFileDialog.FileName.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries).AsEnumerable().Reverse().Skip(1).Reverse());
                // Example: picking C:\Apps\Tool\readme.txt splits into C:, Apps, Tool and
                // readme.txt. Dropping the last segment leaves C:, Apps and Tool, which are joined
                // with the string-table separator.
                string executablePath = Path.Combine(directory, product.executable_name);
                // A folder is accepted only when it holds the product executable. Duplicates and
                // this program's own folder are rejected.
                if (!File.Exists(executablePath))
                {
                    throw new Exception(StringTable.GetString3551() + product.name.ToString(StringTable.GetString1881()));
                }
                bool exists = false;
                for (int m = 0; m < locationsListBox.Items.Count; m++)
                {
                    if (Helper.PathEquals(locationsListBox.Items[m].ToString(), directory))
                    {
                        exists = true;
                        break;
                    }
                }
                if (exists)
                {
                    throw new Exception(StringTable.GetString3552() + directory + StringTable.GetString3553());
                }
                // Rejects the folder this program itself runs from.
                if (Helper.PathEquals(directory, AppDomain.CurrentDomain.BaseDirectory))
                {
                    throw new Exception(StringTable.GetString3554());
                }
                // Adding is the last step, so any rejection above leaves the list unchanged and
                // goes to the error box.
                locationsListBox.Items.Add(directory);
            }
            catch (Exception ex)
            {
                Helper.ErrorBox(this, ex);
            }
        }
    }

    private void okButton_Click(object sender, EventArgs e)
    {
        try
        {
            List<string> locations = new List<string>();
            for (int h = 0; h < locationsListBox.Items.Count; h++)
            {
                locations.Add(locationsListBox.Items[h].ToString());
            }
            // Distinct compares exactly, so paths that differ only in case both stay, even though
            // adding checks them with PathEquals.
            locations = locations.Distinct().ToList();
            string joined = string.Join(StringTable.GetString2179(), locations);
            string assemblyLocation = EventLog.GetAssemblyLocation();
            // The argument string names the AddLocation startup mode and wraps the joined list in
            // string-table text, so the elevated process receives the whole list in one call.
            string arguments = StringTable.GetString2131()
                + Program.SpecialStartupArgs.AddLocation.ToString(StringTable.GetString1881())
                + StringTable.GetString3555()
                + joined
                + StringTable.GetString2626();
            // The dialog closes with OK only after the elevated launch call returns without
            // throwing. A failure is logged and shown, and the form stays open.
            LorbeTor.Helpers.ProcessStartHelper.RunAsElevated(assemblyLocation, arguments, true, false);
            DialogResult = DialogResult.OK;
            Close();
        }
        catch (Exception ex)
        {
            // The full exception is logged, while the user sees only a generic warning.
            EventLog.Write(ex, null);
            Helper.MessageBox(this, StringTable.GetString3556(), StringTable.GetString2650(), MessageBoxIcon.Warning, MessageBoxButtons.OK);
        }
    }

    private void cancelButton_Click(object sender, EventArgs e)
    {
        // The Cancel button has DialogResult Cancel, so a modal caller gets Cancel and nothing is
        // launched.
        Close();
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Builds the layout. The OK button shows the UAC icon to signal elevation. Enter and Escape
    /// map to OK and Cancel. The Load handler that fills the list is wired here.
    /// </summary>
    private void InitializeComponent()
    {
        descriptionLabel = new Label();
        okButton = new Button();
        cancelButton = new Button();
        locationsListBox = new ListBox();
        addButton = new Button();
        removeButton = new Button();
        openFileDialog = new OpenFileDialog();
        SuspendLayout();
        descriptionLabel.AutoSize = true;
        descriptionLabel.Location = new System.Drawing.Point(12, 9);
        descriptionLabel.Name = StringTable.GetString3392();
        descriptionLabel.Size = new System.Drawing.Size(536, 13);
        descriptionLabel.TabIndex = 0;
        descriptionLabel.Text = StringTable.GetString3557();
        okButton.Image = SubSync2.Properties.Resources.UacIcon;
        okButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        okButton.Location = new System.Drawing.Point(432, 331);
        okButton.Name = StringTable.GetString3396();
        okButton.Size = new System.Drawing.Size(75, 23);
        okButton.TabIndex = 1;
        okButton.Text = StringTable.GetString3198();
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += okButton_Click;
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Location = new System.Drawing.Point(513, 331);
        cancelButton.Name = StringTable.GetString3438();
        cancelButton.Size = new System.Drawing.Size(75, 23);
        cancelButton.TabIndex = 2;
        cancelButton.Text = StringTable.GetString3398();
        cancelButton.UseVisualStyleBackColor = true;
        cancelButton.Click += cancelButton_Click;
        locationsListBox.FormattingEnabled = true;
        locationsListBox.Location = new System.Drawing.Point(15, 35);
        locationsListBox.Name = StringTable.GetString3399();
        locationsListBox.Size = new System.Drawing.Size(533, 290);
        locationsListBox.TabIndex = 3;
        locationsListBox.SelectedIndexChanged += locationsListBox_SelectedIndexChanged;
        addButton.Location = new System.Drawing.Point(554, 35);
        addButton.Name = StringTable.GetString3394();
        addButton.Size = new System.Drawing.Size(34, 23);
        addButton.TabIndex = 4;
        addButton.Text = StringTable.GetString2660();
        addButton.UseVisualStyleBackColor = true;
        addButton.Click += addButton_Click;
        removeButton.Enabled = false;
        removeButton.Location = new System.Drawing.Point(554, 64);
        removeButton.Name = StringTable.GetString3558();
        removeButton.Size = new System.Drawing.Size(34, 23);
        removeButton.TabIndex = 5;
        removeButton.Text = StringTable.GetString2287();
        removeButton.UseVisualStyleBackColor = true;
        removeButton.Click += removeButton_Click;
        openFileDialog.CheckFileExists = false;
        openFileDialog.FileName = StringTable.GetString3559();
        openFileDialog.ValidateNames = false;
        AcceptButton = okButton;
        AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = cancelButton;
        ClientSize = new System.Drawing.Size(600, 365);
        base.Controls.Add(removeButton);
        base.Controls.Add(addButton);
        base.Controls.Add(locationsListBox);
        base.Controls.Add(cancelButton);
        base.Controls.Add(okButton);
        base.Controls.Add(descriptionLabel);
        base.FormBorderStyle = FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        Name = StringTable.GetString3560();
        Text = StringTable.GetString3561();
        base.Load += new EventHandler(AdditionalLocationsForm_Load);
        ResumeLayout(false);
        PerformLayout();
    }
}
