/*
 * Fetches the order statuses for the given store platform from a broker proxy when the form loads,
 * lists them in a drop-down and preselects the first one. A load failure shows an error and closes
 * the form. Pressing OK with a status chosen stores it in the public selectedStatus field and
 * closes with DialogResult.OK, so callers should read that field only after an OK result.
 */
using System;
using System.Windows.Forms;
using Broker.BrokerTypes;

namespace SubSync2.Forms;
/// <summary>
/// Formularz umozliwiajacy wybor statusu zamowien
/// </summary>
public class SetOrderStatusForm : Form
{
    private StorePlatform storePlatform;
    /// <summary>
    /// Set only in updateButton_Click and stays null if the form is closed any other way.
    /// </summary>
    public IdNamePair selectedStatus;
    private Label statusLabel;
    private ComboBox statusComboBox;
    private Button updateButton;
    private Button cancelButton;
    private System.ComponentModel.IContainer components = null;

    public SetOrderStatusForm(StorePlatform storePlatform)
    {

        InitializeComponent();

        this.storePlatform = storePlatform;
    }

    void SetOrderStatusForm_Load(object sender, EventArgs e)
    {
        try
        {
            //Pobranie statusów zamówieniowych
            using (var brokerProxy = Broker.BrokerProxy.BrokerProxyFactory(storePlatform))
            {
                var commandResult = brokerProxy.GetOrderStatusesCommand();
                statusComboBox.Items.AddRange(commandResult.Statuses.ToArray());
                // Preselect only when there is something to select, because setting SelectedIndex
                // to 0 on an empty ComboBox throws ArgumentOutOfRangeException.
                if (commandResult.Statuses.Count > 0)
                {
                    statusComboBox.SelectedIndex = 0;
                }
            }
        }
        catch (Exception ex)
        {
            SOLVONIX.Helper.ErrorBox(this, ex);
            Close();
        }
    }

    void cancelButton_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    void updateButton_Click(object sender, EventArgs e)
    {
        //Walidujemy dane w kontolkach
        if (statusComboBox.SelectedItem == null)
        {
            SOLVONIX.Helper.MessageBox(this, @"Musisz wybrać status zamówień.", null, MessageBoxIcon.Information, MessageBoxButtons.OK);
        }
        else
        {
            // The cast holds because the list is filled only with the statuses returned by the
            // broker.
            selectedStatus = (IdNamePair)statusComboBox.SelectedItem;

            DialogResult = DialogResult.OK;
            Close();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        statusLabel = new Label();
        statusComboBox = new ComboBox();
        updateButton = new Button();
        cancelButton = new Button();
        SuspendLayout();
        // 
        // statusLabel
        // 
        statusLabel.AutoSize = true;
        statusLabel.Location = new System.Drawing.Point(12, 26);
        statusLabel.Name = "statusLabel";
        statusLabel.Size = new System.Drawing.Size(71, 13);
        statusLabel.TabIndex = 0;
        statusLabel.Text = "Status zamówień:";
        // 
        // statusComboBox
        // 
        statusComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        statusComboBox.FormattingEnabled = true;
        statusComboBox.Location = new System.Drawing.Point(110, 23);
        statusComboBox.Name = "statusComboBox";
        statusComboBox.Size = new System.Drawing.Size(325, 21);
        statusComboBox.TabIndex = 1;
        // 
        // updateButton
        // 
        updateButton.Location = new System.Drawing.Point(279, 108);
        updateButton.Name = "updateButton";
        updateButton.Size = new System.Drawing.Size(75, 23);
        updateButton.TabIndex = 2;
        updateButton.Text = "OK";
        updateButton.UseVisualStyleBackColor = true;
        updateButton.Click += updateButton_Click;
        // 
        // cancelButton
        // 
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Location = new System.Drawing.Point(360, 108);
        cancelButton.Name = "cancelButton";
        cancelButton.Size = new System.Drawing.Size(75, 23);
        cancelButton.TabIndex = 3;
        cancelButton.Text = "Anuluj";
        cancelButton.UseVisualStyleBackColor = true;
        cancelButton.Click += cancelButton_Click;
        // 
        // SetOrderStatusForm
        // 
        AcceptButton = updateButton;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = cancelButton;
        ClientSize = new System.Drawing.Size(447, 143);
        Controls.Add(cancelButton);
        Controls.Add(updateButton);
        Controls.Add(statusComboBox);
        Controls.Add(statusLabel);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        Name = "SetOrderStatusForm";
        StartPosition = FormStartPosition.CenterParent;
        Text = "Wybór statusu zamówień";
        Load += SetOrderStatusForm_Load;
        ResumeLayout(false);
        PerformLayout();
    }
}
