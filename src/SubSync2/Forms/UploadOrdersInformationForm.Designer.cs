using App.Resources2;

namespace SubSync2.Forms
{
    partial class UploadOrdersInformationForm
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadOrdersInformationForm));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.refreshButton = new System.Windows.Forms.ToolStripButton();
            this.uploadButton = new System.Windows.Forms.ToolStripButton();
            this.filterTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.uploadDataGridView = new System.Windows.Forms.DataGridView();
            this.invoiceNumberColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.shippingNumberColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.remoteIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.subIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remoteActionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.subActionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.checkAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uncheckAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.invertCheckMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.operationsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendCheckedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uploadDataGridView)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshButton,
            this.uploadButton,
            this.filterTextBox,
            this.searchLabel});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = StringTable.ToolStripName();
            this.toolStrip.Size = new System.Drawing.Size(957, 25);
            this.toolStrip.TabIndex = 3;
            this.toolStrip.Text = StringTable.ToolStripName();
            // 
            // refreshButton
            // 
            this.refreshButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.RefreshButtonImageKey())));
            this.refreshButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshButton.Name = StringTable.RefreshButtonName();
            this.refreshButton.Size = new System.Drawing.Size(95, 22);
            this.refreshButton.Text = StringTable.RefreshButtonText();
            this.refreshButton.ToolTipText = StringTable.RefreshButtonText();
            this.refreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
            // 
            // uploadButton
            // 
            this.uploadButton.Image = global::SubSync2.Properties.Resources.eksport_a;
            this.uploadButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uploadButton.Name = StringTable.CachedString5352();
            this.uploadButton.Size = new System.Drawing.Size(121, 22);
            this.uploadButton.Text = StringTable.CachedString5353();
            this.uploadButton.Click += new System.EventHandler(this.UploadButton_Click);
            // 
            // filterTextBox
            // 
            this.filterTextBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.filterTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.filterTextBox.Font = new System.Drawing.Font(StringTable.FilterFontFamily(), 8.25F);
            this.filterTextBox.ForeColor = System.Drawing.Color.FromArgb(87, 87, 87);
            this.filterTextBox.Name = StringTable.CachedString5354();
            this.filterTextBox.Size = new System.Drawing.Size(150, 25);
            this.filterTextBox.TextChanged += new System.EventHandler(this.FilterTextBox_TextChanged);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.progressBar});
            this.statusStrip.Location = new System.Drawing.Point(0, 562);
            this.statusStrip.Name = StringTable.StatusStripName();
            this.statusStrip.Size = new System.Drawing.Size(957, 22);
            this.statusStrip.TabIndex = 4;
            this.statusStrip.Text = StringTable.StatusStripName();
            // 
            // progressBar
            // 
            this.progressBar.Name = StringTable.ProgressBarName();
            this.progressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // uploadDataGridView
            // 
            this.uploadDataGridView.AllowUserToAddRows = false;
            this.uploadDataGridView.AllowUserToDeleteRows = false;
            this.uploadDataGridView.AllowUserToResizeRows = false;
            this.uploadDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.uploadDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.uploadDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.invoiceNumberColumn,
                this.shippingNumberColumn,
                this.remoteIdColumn,
                this.subIdColumn,
                this.remoteActionColumn,
                this.subActionColumn,
                this.statusColumn});
            this.uploadDataGridView.ContextMenuStrip = this.contextMenuStrip;
            this.uploadDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uploadDataGridView.Location = new System.Drawing.Point(0, 25);
            this.uploadDataGridView.Name = StringTable.CachedString5355();
            this.uploadDataGridView.RowHeadersVisible = false;
            this.uploadDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.uploadDataGridView.Size = new System.Drawing.Size(957, 537);
            this.uploadDataGridView.TabIndex = 5;
            this.uploadDataGridView.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.UploadDataGridView_CellMouseUp);
            this.uploadDataGridView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UploadDataGridView_KeyUp);
            // 
            // invoiceNumberColumn
            // 
            this.invoiceNumberColumn.DataPropertyName = StringTable.CachedString5356();
            this.invoiceNumberColumn.FillWeight = 50F;
            this.invoiceNumberColumn.HeaderText = StringTable.CachedString5329();
            this.invoiceNumberColumn.Name = StringTable.CachedString5356();
            // 
            // shippingNumberColumn
            // 
            this.shippingNumberColumn.DataPropertyName = StringTable.CachedString5357();
            this.shippingNumberColumn.FillWeight = 50F;
            this.shippingNumberColumn.HeaderText = StringTable.CachedString5358();
            this.shippingNumberColumn.Name = StringTable.CachedString5357();
            // 
            // remoteIdColumn
            // 
            this.remoteIdColumn.DataPropertyName = StringTable.IdColumnPropertyName();
            this.remoteIdColumn.HeaderText = StringTable.CachedString5359();
            this.remoteIdColumn.Name = StringTable.CachedString5360();
            this.remoteIdColumn.ReadOnly = true;
            // 
            // subIdColumn
            // 
            this.subIdColumn.DataPropertyName = StringTable.CachedString5361();
            this.subIdColumn.HeaderText = StringTable.CachedString5362();
            this.subIdColumn.Name = StringTable.CachedString5361();
            this.subIdColumn.ReadOnly = true;
            // 
            // remoteActionColumn
            // 
            this.remoteActionColumn.DataPropertyName = StringTable.CachedString5363();
            this.remoteActionColumn.HeaderText = StringTable.CachedString5329();
            this.remoteActionColumn.Name = StringTable.CachedString5363();
            this.remoteActionColumn.ReadOnly = true;
            // 
            // subActionColumn
            // 
            this.subActionColumn.DataPropertyName = StringTable.CachedString5364();
            this.subActionColumn.HeaderText = StringTable.CachedString5358();
            this.subActionColumn.Name = StringTable.CachedString5364();
            this.subActionColumn.ReadOnly = true;
            // 
            // statusColumn
            // 
            this.statusColumn.DataPropertyName = StringTable.StatusColumnName();
            this.statusColumn.FillWeight = 300F;
            this.statusColumn.HeaderText = StringTable.StatusColumnName();
            this.statusColumn.Name = StringTable.StatusColumnName();
            this.statusColumn.ReadOnly = true;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkAllMenuItem,
            this.uncheckAllMenuItem,
            this.invertCheckMenuItem,
            this.menuSeparator,
            this.operationsMenuItem});
            this.contextMenuStrip.Name = StringTable.ContextMenuName();
            this.contextMenuStrip.Size = new System.Drawing.Size(278, 98);
            // 
            // checkAllMenuItem
            // 
            this.checkAllMenuItem.Name = StringTable.CheckAllItemName();
            this.checkAllMenuItem.ShortcutKeyDisplayString = StringTable.CheckAllShortcutText();
            this.checkAllMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Oemplus;
            this.checkAllMenuItem.Size = new System.Drawing.Size(277, 22);
            this.checkAllMenuItem.Text = StringTable.CheckAllItemText();
            this.checkAllMenuItem.Click += new System.EventHandler(this.CheckAllMenuItem_Click);
            // 
            // uncheckAllMenuItem
            // 
            this.uncheckAllMenuItem.Name = StringTable.UncheckAllItemName();
            this.uncheckAllMenuItem.ShortcutKeyDisplayString = StringTable.UncheckAllShortcutText();
            this.uncheckAllMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.OemMinus;
            this.uncheckAllMenuItem.Size = new System.Drawing.Size(277, 22);
            this.uncheckAllMenuItem.Text = StringTable.UncheckAllItemText();
            this.uncheckAllMenuItem.Click += new System.EventHandler(this.UncheckAllMenuItem_Click);
            // 
            // invertCheckMenuItem
            // 
            this.invertCheckMenuItem.Name = StringTable.InvertCheckItemName();
            this.invertCheckMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Space;
            this.invertCheckMenuItem.Size = new System.Drawing.Size(277, 22);
            this.invertCheckMenuItem.Text = StringTable.InvertCheckItemText();
            this.invertCheckMenuItem.Click += new System.EventHandler(this.InvertCheckMenuItem_Click);
            // 
            // menuSeparator
            // 
            this.menuSeparator.Name = StringTable.SeparatorName();
            this.menuSeparator.Size = new System.Drawing.Size(274, 6);
            // 
            // operationsMenuItem
            // 
            this.operationsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sendCheckedMenuItem});
            this.operationsMenuItem.Name = StringTable.CachedString5365();
            this.operationsMenuItem.Size = new System.Drawing.Size(277, 22);
            this.operationsMenuItem.Text = StringTable.CachedString5366();
            // 
            // sendCheckedMenuItem
            // 
            this.sendCheckedMenuItem.Name = StringTable.CachedString5367();
            this.sendCheckedMenuItem.Size = new System.Drawing.Size(182, 22);
            this.sendCheckedMenuItem.Text = StringTable.CachedString5368();
            this.sendCheckedMenuItem.Click += new System.EventHandler(this.SendCheckedMenuItem_Click);
            // 
            // searchLabel
            // 
            this.searchLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.searchLabel.Name = StringTable.SearchLabelName();
            this.searchLabel.Size = new System.Drawing.Size(43, 22);
            this.searchLabel.Text = StringTable.SearchLabelText();
            // 
            // UploadOrdersInformationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(957, 584);
            this.Controls.Add(this.uploadDataGridView);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Icon = global::SubSync2.Properties.Resources.subsync;
            this.Name = StringTable.CachedString5369();
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringTable.CachedString5370();
            this.Load += new System.EventHandler(this.UploadOrdersInformationForm_Load);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uploadDataGridView)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton refreshButton;
        private System.Windows.Forms.ToolStripButton uploadButton;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.Windows.Forms.DataGridView uploadDataGridView;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem checkAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uncheckAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem invertCheckMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuSeparator;
        private System.Windows.Forms.ToolStripMenuItem operationsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendCheckedMenuItem;
        private System.Windows.Forms.DataGridViewCheckBoxColumn invoiceNumberColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn shippingNumberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn remoteIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn subIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn remoteActionColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn subActionColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn statusColumn;
        private System.Windows.Forms.ToolStripTextBox filterTextBox;
        private System.Windows.Forms.ToolStripLabel searchLabel;
    }
}
