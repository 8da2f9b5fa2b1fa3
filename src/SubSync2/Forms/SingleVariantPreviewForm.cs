/*
 * Shows a read-only preview of one variable product. The Load handler puts the name and short
 * description into read-only text boxes and renders the description as HTML in an embedded
 * browser, which has navigation, script error dialogs and browser shortcuts turned off.
 */
using System;
using Broker.BrokerTypes;
using System.Windows.Forms;
using SOLVONIX;

namespace SubSync2.Forms
{
    public class SingleVariantPreviewForm : Form
    {
        private VariableProduct product;
        private TableLayoutPanel tableLayoutPanel;
        private Label descriptionLabel;
        private Label shortDescriptionLabel;
        private TextBox shortDescriptionTextBox;
        private Label nameLabel;
        private TextBox nameTextBox;
        private WebBrowser descriptionWebBrowser;
        private System.ComponentModel.IContainer components = null;

        public SingleVariantPreviewForm(VariableProduct product)
        {

            InitializeComponent();

            this.product = product;
        }

        void PreviewForm_Load(object sender, EventArgs e)
        {
            nameTextBox.Text = product.name;
            shortDescriptionTextBox.Text = product.short_description;


            // The description goes into the body as raw HTML, and the charset meta tag makes
            // non-ASCII text display correctly.
            descriptionWebBrowser.DocumentText = string.Format("<html><head><meta charset=\"utf-8\"></head><body>{0}</body></html>", product.description);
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
            tableLayoutPanel = new TableLayoutPanel();
            descriptionWebBrowser = new WebBrowser();
            descriptionLabel = new Label();
            shortDescriptionLabel = new Label();
            shortDescriptionTextBox = new TextBox();
            nameLabel = new Label();
            nameTextBox = new TextBox();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(descriptionWebBrowser, 1, 2);
            tableLayoutPanel.Controls.Add(descriptionLabel, 0, 2);
            tableLayoutPanel.Controls.Add(shortDescriptionLabel, 0, 1);
            tableLayoutPanel.Controls.Add(shortDescriptionTextBox, 1, 1);
            tableLayoutPanel.Controls.Add(nameLabel, 0, 0);
            tableLayoutPanel.Controls.Add(nameTextBox, 1, 0);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 200F));
            tableLayoutPanel.Size = new System.Drawing.Size(805, 363);
            tableLayoutPanel.TabIndex = 0;
            // 
            // descriptionWebBrowser
            // 
            descriptionWebBrowser.AllowNavigation = false;
            descriptionWebBrowser.Dock = DockStyle.Fill;
            descriptionWebBrowser.Location = new System.Drawing.Point(205, 116);
            descriptionWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            descriptionWebBrowser.Name = "descriptionWebBrowser";
            descriptionWebBrowser.ScriptErrorsSuppressed = true;
            descriptionWebBrowser.Size = new System.Drawing.Size(596, 243);
            descriptionWebBrowser.TabIndex = 8;
            descriptionWebBrowser.WebBrowserShortcutsEnabled = false;
            // 
            // descriptionLabel
            // 
            descriptionLabel.Anchor = AnchorStyles.Left;
            descriptionLabel.AutoSize = true;
            descriptionLabel.Location = new System.Drawing.Point(4, 231);
            descriptionLabel.Name = "descriptionLabel";
            descriptionLabel.Size = new System.Drawing.Size(31, 13);
            descriptionLabel.TabIndex = 7;
            descriptionLabel.Text = "Opis";
            // 
            // shortDescriptionLabel
            // 
            shortDescriptionLabel.Anchor = AnchorStyles.Left;
            shortDescriptionLabel.AutoSize = true;
            shortDescriptionLabel.Location = new System.Drawing.Point(4, 65);
            shortDescriptionLabel.Name = "shortDescriptionLabel";
            shortDescriptionLabel.Size = new System.Drawing.Size(59, 13);
            shortDescriptionLabel.TabIndex = 6;
            shortDescriptionLabel.Text = "Krótki opis";
            // 
            // shortDescriptionTextBox
            // 
            shortDescriptionTextBox.BackColor = System.Drawing.Color.White;
            shortDescriptionTextBox.Dock = DockStyle.Fill;
            shortDescriptionTextBox.Location = new System.Drawing.Point(205, 35);
            shortDescriptionTextBox.Multiline = true;
            shortDescriptionTextBox.Name = "shortDescriptionTextBox";
            shortDescriptionTextBox.ReadOnly = true;
            shortDescriptionTextBox.Size = new System.Drawing.Size(596, 74);
            shortDescriptionTextBox.TabIndex = 3;
            // 
            // nameLabel
            // 
            nameLabel.Anchor = AnchorStyles.Left;
            nameLabel.AutoSize = true;
            nameLabel.Location = new System.Drawing.Point(4, 9);
            nameLabel.Name = "nameLabel";
            nameLabel.Size = new System.Drawing.Size(43, 13);
            nameLabel.TabIndex = 0;
            nameLabel.Text = "Nazwa";
            // 
            // nameTextBox
            // 
            nameTextBox.BackColor = System.Drawing.Color.White;
            nameTextBox.Dock = DockStyle.Fill;
            nameTextBox.Location = new System.Drawing.Point(205, 4);
            nameTextBox.Name = "nameTextBox";
            nameTextBox.ReadOnly = true;
            nameTextBox.Size = new System.Drawing.Size(596, 20);
            nameTextBox.TabIndex = 1;
            // 
            // SingleVariantPreviewForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(805, 363);
            Controls.Add(tableLayoutPanel);
            Name = "SingleVariantPreviewForm";
            Text = "Podgląd produktu";
            Load += PreviewForm_Load;
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
