/*
 * Shows a modal list of the given variant items and returns the one the user picks. The
 * constructor stores the sequence, Load copies it into the list box, and either the select button
 * or a double-click stores the chosen item in variantItem, sets DialogResult to OK and closes the
 * form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SubSync2.Types;
using System.Windows.Forms;
using App.Resources2;

namespace SubSync2.Forms
{
    public class VariantSelectForm : Form
    {
        /// <summary>
        /// Stays null until a choice is confirmed and is reset to null on each Load, so callers
        /// should read it only after an OK result.
        /// </summary>
        public ProductVariantItem variantItem { get; private set; } = null;

        private IEnumerable<ProductVariantItem> variantItems = null;

        private IContainer components = null;
        private Button btnSelect;
        private ListBox lstVariants;

        public VariantSelectForm( IEnumerable<ProductVariantItem> variantItems)
        {
            InitializeComponent();
            this.variantItems = variantItems;
        }

        private void VariantSelectForm_Load(object sender, EventArgs e)
        {
            // The stored sequence is enumerated only here, once, when the form loads.
            lstVariants.Items.AddRange(variantItems.ToArray());
            variantItem = null;
        }

        private void lstVariants_SelectedValueChanged(object sender, EventArgs e)
        {
            // Wired to SelectedIndexChanged, so the button, which starts disabled, is enabled only
            // while an item is selected.
            btnSelect.Enabled = lstVariants.SelectedItem != null;
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            variantItem = (ProductVariantItem) lstVariants.SelectedItem;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void lstVariants_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lstVariants.SelectedItem != null)
            {
                // Reuses the button handler so a double-click behaves exactly like pressing
                // select, and that handler ignores both arguments.
                btnSelect_Click(sender, null);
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
            btnSelect = new Button();
            lstVariants = new ListBox();
            SuspendLayout();
            // 
            // btnSelect
            // 
            btnSelect.Enabled = false;
            btnSelect.Location = new System.Drawing.Point(245, 311);
            btnSelect.Name = StringTable.agI();
            btnSelect.Size = new System.Drawing.Size(75, 23);
            btnSelect.TabIndex = 0;
            btnSelect.Text = StringTable.CachedString5383();
            btnSelect.UseVisualStyleBackColor = true;
            btnSelect.Click += new EventHandler(btnSelect_Click);
            // 
            // lstVariants
            // 
            lstVariants.FormattingEnabled = true;
            lstVariants.Location = new System.Drawing.Point(12, 12);
            lstVariants.Name = StringTable.CachedString5384();
            lstVariants.Size = new System.Drawing.Size(522, 290);
            lstVariants.TabIndex = 1;
            lstVariants.SelectedIndexChanged += new EventHandler(lstVariants_SelectedValueChanged);
            lstVariants.MouseDoubleClick += new MouseEventHandler(lstVariants_MouseDoubleClick);
            // 
            // VariantSelectForm
            // 
            AcceptButton = btnSelect;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(546, 346);
            Controls.Add(lstVariants);
            Controls.Add(btnSelect);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringTable.CachedString5385();
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterParent;
            Text = StringTable.CachedString5386();
            Load += new EventHandler(VariantSelectForm_Load);
            ResumeLayout(false);
        }
    }
}
