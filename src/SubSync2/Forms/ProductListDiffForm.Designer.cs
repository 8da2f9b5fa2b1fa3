using App.Resources2;

namespace SubSync2.Forms
{
  partial class ProductListDiffForm
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductListDiffForm));
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.toolStripButtonCompareLists = new System.Windows.Forms.ToolStripButton();
      this.tstbFilter = new System.Windows.Forms.ToolStripTextBox();
      this.toolStripLabelFilter = new System.Windows.Forms.ToolStripLabel();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.gbProducts = new System.Windows.Forms.GroupBox();
      this.dgvCateg = new System.Windows.Forms.DataGridView();
      this.colSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.colBound = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colShopName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colName1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colName2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.contextMenuStripWatcher = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.toolStripMenuItemAssignSelected = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemAssignSelectedAssginedOnly = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem_UnselectAll = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem_SelectAssigned = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem_UnselectAssigned = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem_Inverse = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItem_Copy = new System.Windows.Forms.ToolStripMenuItem();
      this.panelBottom = new System.Windows.Forms.Panel();
      this.gbAction = new System.Windows.Forms.GroupBox();
      this.btnAssign = new System.Windows.Forms.Button();
      this.cbValue = new System.Windows.Forms.ComboBox();
      this.cbParameters = new System.Windows.Forms.ComboBox();
      this.cbMode = new System.Windows.Forms.ComboBox();
      this.lbDestination = new System.Windows.Forms.Label();
      this.gbSummary = new System.Windows.Forms.GroupBox();
      this.lbSummary = new System.Windows.Forms.Label();
      this.statusStrip1 = new System.Windows.Forms.StatusStrip();
      this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
      this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
      this.toolStrip1.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.gbProducts.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvCateg)).BeginInit();
      this.contextMenuStripWatcher.SuspendLayout();
      this.panelBottom.SuspendLayout();
      this.gbAction.SuspendLayout();
      this.gbSummary.SuspendLayout();
      this.statusStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStrip1
      // 
      this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonCompareLists,
            this.tstbFilter,
            this.toolStripLabelFilter});
      this.toolStrip1.Location = new System.Drawing.Point(0, 0);
      this.toolStrip1.Name = StringTable.aDd();
      this.toolStrip1.Size = new System.Drawing.Size(1233, 25);
      this.toolStrip1.TabIndex = 0;
      this.toolStrip1.Text = StringTable.aDd();
      // 
      // toolStripButtonCompareLists
      // 
      this.toolStripButtonCompareLists.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.aDE())));
      this.toolStripButtonCompareLists.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.toolStripButtonCompareLists.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonCompareLists.Name = StringTable.aDe();
      this.toolStripButtonCompareLists.Size = new System.Drawing.Size(95, 22);
      this.toolStripButtonCompareLists.Text = StringTable.aDF();
      this.toolStripButtonCompareLists.ToolTipText = StringTable.aDF();
      this.toolStripButtonCompareLists.Click += new System.EventHandler(this.toolStripButtonCompareLists_Click);
      // 
      // tstbFilter
      // 
      this.tstbFilter.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.tstbFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.tstbFilter.Name = StringTable.aWG();
      this.tstbFilter.Size = new System.Drawing.Size(186, 25);
      this.tstbFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DiffList_KeyPress);
      // 
      // toolStripLabelFilter
      // 
      this.toolStripLabelFilter.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.toolStripLabelFilter.Name = StringTable.aDK();
      this.toolStripLabelFilter.Size = new System.Drawing.Size(40, 22);
      this.toolStripLabelFilter.Text = StringTable.aDn();
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 1;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.Controls.Add(this.gbProducts, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.panelBottom, 0, 1);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 25);
      this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.tableLayoutPanel1.Name = StringTable.aHd();
      this.tableLayoutPanel1.RowCount = 2;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 254F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(1233, 812);
      this.tableLayoutPanel1.TabIndex = 1;
      // 
      // gbProducts
      // 
      this.gbProducts.Controls.Add(this.dgvCateg);
      this.gbProducts.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbProducts.Location = new System.Drawing.Point(4, 3);
      this.gbProducts.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.gbProducts.Name = StringTable.ahC();
      this.gbProducts.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.gbProducts.Size = new System.Drawing.Size(1225, 552);
      this.gbProducts.TabIndex = 0;
      this.gbProducts.TabStop = false;
      this.gbProducts.Text = StringTable.aWg();
      // 
      // dgvCateg
      // 
      this.dgvCateg.AllowUserToAddRows = false;
      this.dgvCateg.AllowUserToDeleteRows = false;
      this.dgvCateg.AllowUserToResizeRows = false;
      this.dgvCateg.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.dgvCateg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvCateg.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelected,
            this.colBound,
            this.colShopName,
            this.colName1,
            this.colName2});
      this.dgvCateg.ContextMenuStrip = this.contextMenuStripWatcher;
      this.dgvCateg.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgvCateg.Location = new System.Drawing.Point(4, 19);
      this.dgvCateg.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.dgvCateg.Name = StringTable.agZ();
      this.dgvCateg.RowHeadersVisible = false;
      this.dgvCateg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvCateg.Size = new System.Drawing.Size(1217, 530);
      this.dgvCateg.TabIndex = 0;
      this.dgvCateg.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCateg_CellEndEdit);
      this.dgvCateg.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvCateg_CellMouseUp);
      this.dgvCateg.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgvCateg_KeyPress);
      // 
      // colSelected
      // 
      this.colSelected.DataPropertyName = StringTable.aWH();
      this.colSelected.FillWeight = 30F;
      this.colSelected.HeaderText = StringTable.aWh();
      this.colSelected.Name = StringTable.aWH();
      // 
      // colBound
      // 
      this.colBound.DataPropertyName = StringTable.aWI();
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.colBound.DefaultCellStyle = dataGridViewCellStyle1;
      this.colBound.FillWeight = 30F;
      this.colBound.HeaderText = StringTable.aWi();
      this.colBound.Name = StringTable.aWI();
      this.colBound.ReadOnly = true;
      // 
      // colShopName
      // 
      this.colShopName.DataPropertyName = StringTable.aWJ();
      this.colShopName.HeaderText = StringTable.aKy();
      this.colShopName.Name = StringTable.aWJ();
      this.colShopName.ReadOnly = true;
      // 
      // colName1
      // 
      this.colName1.DataPropertyName = StringTable.aWj();
      this.colName1.FillWeight = 200F;
      this.colName1.HeaderText = StringTable.aWK();
      this.colName1.Name = StringTable.aWj();
      this.colName1.ReadOnly = true;
      // 
      // colName2
      // 
      this.colName2.DataPropertyName = StringTable.aWk();
      this.colName2.FillWeight = 200F;
      this.colName2.HeaderText = StringTable.aWL();
      this.colName2.Name = StringTable.aWk();
      this.colName2.ReadOnly = true;
      // 
      // contextMenuStripWatcher
      // 
      this.contextMenuStripWatcher.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAssignSelected,
            this.toolStripMenuItemAssignSelectedAssginedOnly,
            this.toolStripMenuItem_UnselectAll,
            this.toolStripMenuItem_SelectAssigned,
            this.toolStripMenuItem_UnselectAssigned,
            this.toolStripMenuItem_Inverse,
            this.toolStripSeparator1,
            this.toolStripMenuItem_Copy});
      this.contextMenuStripWatcher.Name = StringTable.agK();
      this.contextMenuStripWatcher.Size = new System.Drawing.Size(244, 164);
      // 
      // toolStripMenuItemAssignSelected
      // 
      this.toolStripMenuItemAssignSelected.Name = StringTable.aWl();
      this.toolStripMenuItemAssignSelected.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Space)));
      this.toolStripMenuItemAssignSelected.Size = new System.Drawing.Size(243, 22);
      this.toolStripMenuItemAssignSelected.Text = StringTable.aWM();
      this.toolStripMenuItemAssignSelected.Click += new System.EventHandler(this.dgvCateg_ContextMenuStripWatcher_ItemClicked);
      // 
      // toolStripMenuItemAssignSelectedAssginedOnly
      // 
      this.toolStripMenuItemAssignSelectedAssginedOnly.Name = StringTable.aWm();
      this.toolStripMenuItemAssignSelectedAssginedOnly.Size = new System.Drawing.Size(243, 22);
      this.toolStripMenuItemAssignSelectedAssginedOnly.Text = StringTable.aWN();
      this.toolStripMenuItemAssignSelectedAssginedOnly.Click += new System.EventHandler(this.dgvCateg_ContextMenuStripWatcher_ItemClicked);
      // 
      // toolStripMenuItem_UnselectAll
      // 
      this.toolStripMenuItem_UnselectAll.Name = StringTable.aTd();
      this.toolStripMenuItem_UnselectAll.Size = new System.Drawing.Size(243, 22);
      this.toolStripMenuItem_UnselectAll.Text = StringTable.aTe();
      this.toolStripMenuItem_UnselectAll.Click += new System.EventHandler(this.dgvCateg_ContextMenuStripWatcher_ItemClicked);
      // 
      // toolStripMenuItem_SelectAssigned
      // 
      this.toolStripMenuItem_SelectAssigned.Name = StringTable.aWn();
      this.toolStripMenuItem_SelectAssigned.Size = new System.Drawing.Size(243, 22);
      this.toolStripMenuItem_SelectAssigned.Text = StringTable.aWO();
      this.toolStripMenuItem_SelectAssigned.Click += new System.EventHandler(this.dgvCateg_ContextMenuStripWatcher_ItemClicked);
      // 
      // toolStripMenuItem_UnselectAssigned
      // 
      this.toolStripMenuItem_UnselectAssigned.Name = StringTable.aWo();
      this.toolStripMenuItem_UnselectAssigned.Size = new System.Drawing.Size(243, 22);
      this.toolStripMenuItem_UnselectAssigned.Text = StringTable.aWP();
      this.toolStripMenuItem_UnselectAssigned.Click += new System.EventHandler(this.dgvCateg_ContextMenuStripWatcher_ItemClicked);
      // 
      // toolStripMenuItem_Inverse
      // 
      this.toolStripMenuItem_Inverse.Name = StringTable.aTF();
      this.toolStripMenuItem_Inverse.Size = new System.Drawing.Size(243, 22);
      this.toolStripMenuItem_Inverse.Text = StringTable.aWp();
      this.toolStripMenuItem_Inverse.Click += new System.EventHandler(this.dgvCateg_ContextMenuStripWatcher_ItemClicked);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = StringTable.aDj();
      this.toolStripSeparator1.Size = new System.Drawing.Size(240, 6);
      // 
      // toolStripMenuItem_Copy
      // 
      this.toolStripMenuItem_Copy.Name = StringTable.aWQ();
      this.toolStripMenuItem_Copy.Size = new System.Drawing.Size(243, 22);
      this.toolStripMenuItem_Copy.Text = StringTable.aWq();
      this.toolStripMenuItem_Copy.Click += new System.EventHandler(this.dgvCateg_ContextMenuStripWatcher_ItemClicked);
      // 
      // panelBottom
      // 
      this.panelBottom.Controls.Add(this.gbAction);
      this.panelBottom.Controls.Add(this.gbSummary);
      this.panelBottom.Location = new System.Drawing.Point(4, 561);
      this.panelBottom.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.panelBottom.Name = StringTable.asP();
      this.panelBottom.Size = new System.Drawing.Size(1225, 247);
      this.panelBottom.TabIndex = 1;
      // 
      // gbAction
      // 
      this.gbAction.Controls.Add(this.btnAssign);
      this.gbAction.Controls.Add(this.cbValue);
      this.gbAction.Controls.Add(this.cbParameters);
      this.gbAction.Controls.Add(this.cbMode);
      this.gbAction.Controls.Add(this.lbDestination);
      this.gbAction.Location = new System.Drawing.Point(564, 3);
      this.gbAction.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.gbAction.Name = StringTable.ahf();
      this.gbAction.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.gbAction.Size = new System.Drawing.Size(652, 211);
      this.gbAction.TabIndex = 2;
      this.gbAction.TabStop = false;
      this.gbAction.Text = StringTable.aWR();
      // 
      // btnAssign
      // 
      this.btnAssign.Location = new System.Drawing.Point(464, 178);
      this.btnAssign.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.btnAssign.Name = StringTable.aWr();
      this.btnAssign.Size = new System.Drawing.Size(181, 27);
      this.btnAssign.TabIndex = 4;
      this.btnAssign.Text = StringTable.aWS();
      this.btnAssign.UseVisualStyleBackColor = true;
      this.btnAssign.Click += new System.EventHandler(this.btnAssign_Click);
      // 
      // cbValue
      // 
      this.cbValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbValue.Enabled = false;
      this.cbValue.FormattingEnabled = true;
      this.cbValue.Location = new System.Drawing.Point(307, 37);
      this.cbValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.cbValue.Name = StringTable.aWs();
      this.cbValue.Size = new System.Drawing.Size(338, 23);
      this.cbValue.TabIndex = 3;
      // 
      // cbParameters
      // 
      this.cbParameters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbParameters.Enabled = false;
      this.cbParameters.FormattingEnabled = true;
      this.cbParameters.Location = new System.Drawing.Point(159, 37);
      this.cbParameters.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.cbParameters.Name = StringTable.aWT();
      this.cbParameters.Size = new System.Drawing.Size(140, 23);
      this.cbParameters.TabIndex = 2;
      this.cbParameters.SelectedIndexChanged += new System.EventHandler(this.cbParameters_SelectionChanged);
      // 
      // cbMode
      // 
      this.cbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbMode.FormattingEnabled = true;
      this.cbMode.Location = new System.Drawing.Point(10, 37);
      this.cbMode.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.cbMode.Name = StringTable.aWt();
      this.cbMode.Size = new System.Drawing.Size(140, 23);
      this.cbMode.TabIndex = 1;
      this.cbMode.SelectedIndexChanged += new System.EventHandler(this.cbMode_SelectionChanged);
      // 
      // lbDestination
      // 
      this.lbDestination.AutoSize = true;
      this.lbDestination.Location = new System.Drawing.Point(7, 18);
      this.lbDestination.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lbDestination.Name = StringTable.aWU();
      this.lbDestination.Size = new System.Drawing.Size(452, 15);
      this.lbDestination.TabIndex = 0;
      this.lbDestination.Text = StringTable.aWu();
      // 
      // gbSummary
      // 
      this.gbSummary.Controls.Add(this.lbSummary);
      this.gbSummary.Location = new System.Drawing.Point(10, 3);
      this.gbSummary.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.gbSummary.Name = StringTable.ahE();
      this.gbSummary.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.gbSummary.Size = new System.Drawing.Size(546, 211);
      this.gbSummary.TabIndex = 1;
      this.gbSummary.TabStop = false;
      this.gbSummary.Text = StringTable.aWV();
      // 
      // lbSummary
      // 
      this.lbSummary.AutoSize = true;
      this.lbSummary.Location = new System.Drawing.Point(7, 18);
      this.lbSummary.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lbSummary.Name = StringTable.aWv();
      this.lbSummary.Size = new System.Drawing.Size(17, 15);
      this.lbSummary.TabIndex = 0;
      this.lbSummary.Text = StringTable.aWW();
      // 
      // statusStrip1
      // 
      this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel2});
      this.statusStrip1.Location = new System.Drawing.Point(0, 837);
      this.statusStrip1.Name = StringTable.acX();
      this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
      this.statusStrip1.Size = new System.Drawing.Size(1233, 24);
      this.statusStrip1.TabIndex = 2;
      this.statusStrip1.Text = StringTable.acX();
      // 
      // toolStripProgressBar1
      // 
      this.toolStripProgressBar1.Name = StringTable.acx();
      this.toolStripProgressBar1.Size = new System.Drawing.Size(117, 18);
      // 
      // toolStripStatusLabel2
      // 
      this.toolStripStatusLabel2.Name = StringTable.aKv();
      this.toolStripStatusLabel2.Size = new System.Drawing.Size(0, 19);
      // 
      // ProductListDiffForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1233, 861);
      this.Controls.Add(this.tableLayoutPanel1);
      this.Controls.Add(this.statusStrip1);
      this.Controls.Add(this.toolStrip1);
      this.Icon = global::SubSync2.Properties.Resources.subsync;
      this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.MinimumSize = new System.Drawing.Size(1249, 900);
      this.Name = StringTable.aWw();
      this.Text = StringTable.ace();
      this.Load += new System.EventHandler(this.ProductListDiffForm_Load);
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.gbProducts.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgvCateg)).EndInit();
      this.contextMenuStripWatcher.ResumeLayout(false);
      this.panelBottom.ResumeLayout(false);
      this.gbAction.ResumeLayout(false);
      this.gbAction.PerformLayout();
      this.gbSummary.ResumeLayout(false);
      this.gbSummary.PerformLayout();
      this.statusStrip1.ResumeLayout(false);
      this.statusStrip1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.ToolStripButton toolStripButtonCompareLists;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
    private System.Windows.Forms.GroupBox gbProducts;
    private System.Windows.Forms.DataGridView dgvCateg;
    private System.Windows.Forms.DataGridViewCheckBoxColumn colSelected;
    private System.Windows.Forms.DataGridViewTextBoxColumn colBound;
    private System.Windows.Forms.DataGridViewTextBoxColumn colShopName;
    private System.Windows.Forms.DataGridViewTextBoxColumn colName1;
    private System.Windows.Forms.DataGridViewTextBoxColumn colName2;
    private System.Windows.Forms.ContextMenuStrip contextMenuStripWatcher;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAssignSelected;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAssignSelectedAssginedOnly;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_SelectAssigned;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_UnselectAssigned;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Inverse;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Copy;
    private System.Windows.Forms.Panel panelBottom;
    private System.Windows.Forms.Label lbSummary;
    private System.Windows.Forms.GroupBox gbSummary;
    private System.Windows.Forms.GroupBox gbAction;
    private System.Windows.Forms.Label lbDestination;
    private System.Windows.Forms.ComboBox cbMode;
    private System.Windows.Forms.ComboBox cbValue;
    private System.Windows.Forms.ComboBox cbParameters;
    private System.Windows.Forms.Button btnAssign;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_UnselectAll;
    private System.Windows.Forms.ToolStripTextBox tstbFilter;
    private System.Windows.Forms.ToolStripLabel toolStripLabelFilter;
  }
}
