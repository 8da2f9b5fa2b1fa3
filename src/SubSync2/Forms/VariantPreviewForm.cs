using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Broker.BrokerTypes;
using SOLVONIX;

namespace SubSync2.Forms
{
    /// <summary>
    /// Shows how the ERP's products group into variable products: the grouped rows, and for the
    /// chosen row the variable product as it would go to the shop, or what stops it.
    /// </summary>
    public class VariantPreviewForm : Form
    {
        private readonly Sfera sfera;
        private ListBox groupsListBox;
        private Button previewButton;
        private Button closeButton;

        public VariantPreviewForm(Sfera sfera)
        {
            InitializeComponent();
            this.sfera = sfera;
        }

        private void VariantPreviewForm_Load(object sender, EventArgs e)
        {
            try
            {
                List<ProductListItem> items = VariantBuilder.GroupVariants(sfera.PobierzListeTowarow());
                groupsListBox.Items.AddRange(items.Where(i => i.is_variant && i.variant_ids.Any()).ToArray());
                groupsListBox.DisplayMember = nameof(ProductListItem.name);
            }
            catch (Exception ex)
            {
                EventLog.Write(ex);
                Helper.ErrorBox(this, ex);
            }
        }

        private void previewButton_Click(object sender, EventArgs e)
        {
            if (!(groupsListBox.SelectedItem is ProductListItem item))
            {
                return;
            }
            try
            {
                List<Product> variants = sfera.PobierzTowary(item.variant_ids, new int[0], ZakresSynchronizacji.Nazwy | ZakresSynchronizacji.Opisy | ZakresSynchronizacji.Krotkie_Opisy | ZakresSynchronizacji.Atrybuty);
                List<VariableProduct> products = VariantBuilder.BuildVariableProducts(variants, out List<string> errors, true);
                if (errors.Any())
                {
                    Helper.MessageBox(this, string.Join(Environment.NewLine, errors), null, MessageBoxIcon.Warning);
                    return;
                }
                foreach (VariableProduct product in products)
                {
                    new SingleVariantPreviewForm(product).ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                EventLog.Write(ex);
                Helper.ErrorBox(this, ex);
            }
        }

        private void InitializeComponent()
        {
            this.groupsListBox = new ListBox();
            this.previewButton = new Button();
            this.closeButton = new Button();
            this.SuspendLayout();
            // 
            // groupsListBox
            // 
            this.groupsListBox.Location = new System.Drawing.Point(12, 12);
            this.groupsListBox.Name = "groupsListBox";
            this.groupsListBox.Size = new System.Drawing.Size(460, 303);
            this.groupsListBox.TabIndex = 0;
            this.groupsListBox.DoubleClick += new EventHandler(this.previewButton_Click);
            // 
            // previewButton
            // 
            this.previewButton.Location = new System.Drawing.Point(316, 326);
            this.previewButton.Name = "previewButton";
            this.previewButton.Size = new System.Drawing.Size(75, 25);
            this.previewButton.TabIndex = 1;
            this.previewButton.Text = "Podgląd";
            this.previewButton.UseVisualStyleBackColor = true;
            this.previewButton.Click += new EventHandler(this.previewButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(397, 326);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 25);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "Zamknij";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // VariantPreviewForm
            // 
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(484, 363);
            this.Controls.Add(this.groupsListBox);
            this.Controls.Add(this.previewButton);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VariantPreviewForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Podgląd wariantów";
            this.Load += new EventHandler(this.VariantPreviewForm_Load);
            this.ResumeLayout(false);
        }
    }
}
