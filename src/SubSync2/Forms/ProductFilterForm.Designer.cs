using System.Drawing;
using System.Windows.Forms;
using SubSync2.Properties;

namespace SubSync2.Forms;

partial class ProductFilterForm : System.Windows.Forms.Form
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
        this.groups = new System.Windows.Forms.GroupBox();
        this.checkedGroups = new System.Windows.Forms.CheckedListBox();
        this.groupsContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.contextM_Zaznacz = new System.Windows.Forms.ToolStripMenuItem();
        this.contextM_odznacz = new System.Windows.Forms.ToolStripMenuItem();
        this.features = new System.Windows.Forms.GroupBox();
        this.checkedFeatures = new System.Windows.Forms.CheckedListBox();
        this.buttonAccept = new System.Windows.Forms.Button();
        this.checkRemember = new System.Windows.Forms.CheckBox();
        this.histrory = new System.Windows.Forms.GroupBox();
        this.lstHistory = new System.Windows.Forms.ListBox();
        this.buttonReset = new System.Windows.Forms.Button();
        this.grpAdditional = new System.Windows.Forms.GroupBox();
        this.chkMobile = new System.Windows.Forms.CheckBox();
        this.chkAuction = new System.Windows.Forms.CheckBox();
        this.chkInternetShop = new System.Windows.Forms.CheckBox();
        this.lblInternetShop = new System.Windows.Forms.Label();
        this.lblAuction = new System.Windows.Forms.Label();
        this.lblMobile = new System.Windows.Forms.Label();
        this.grpAdditional2 = new System.Windows.Forms.GroupBox();
        this.chkInStock = new System.Windows.Forms.CheckBox();
        this.lblIsNew = new System.Windows.Forms.Label();
        this.chkIsNew = new System.Windows.Forms.CheckBox();
        this.lblInStock = new System.Windows.Forms.Label();
        this.groups.SuspendLayout();
        this.groupsContextMenu.SuspendLayout();
        this.features.SuspendLayout();
        this.histrory.SuspendLayout();
        this.grpAdditional.SuspendLayout();
        this.grpAdditional2.SuspendLayout();
        this.SuspendLayout();
        // 
        // groups
        // 
        this.groups.Controls.Add(this.checkedGroups);
        this.groups.Location = new System.Drawing.Point(12, 12);
        this.groups.Name = Resources.ProductFilterForm_InitializeComponent_groups;
        this.groups.Size = new System.Drawing.Size(335, 299);
        this.groups.TabIndex = 0;
        this.groups.TabStop = false;
        this.groups.Text = Resources.ProductFilterForm_InitializeComponent_Grupy_towarów;
        // 
        // checkedGroups
        // 
        this.checkedGroups.CheckOnClick = true;
        this.checkedGroups.ContextMenuStrip = this.groupsContextMenu;
        this.checkedGroups.FormattingEnabled = true;
        this.checkedGroups.Location = new System.Drawing.Point(6, 19);
        this.checkedGroups.Name = Resources.ProductFilterForm_InitializeComponent_checkedGroups;
        this.checkedGroups.ScrollAlwaysVisible = true;
        this.checkedGroups.Size = new System.Drawing.Size(323, 274);
        this.checkedGroups.TabIndex = 0;
        this.checkedGroups.ItemCheck += this.checkedGroups_ItemCheck;
        // 
        // groupsContextMenu
        // 
        this.groupsContextMenu.Items.AddRange([
            this.contextM_Zaznacz,
            this.contextM_odznacz
        ]);
        this.groupsContextMenu.Name = Resources.ProductFilter_InitializeComponent__contextMenuStrip1_Name;
        this.groupsContextMenu.Size = new System.Drawing.Size(172, 48);
        // 
        // contextM_Zaznacz
        // 
        this.contextM_Zaznacz.Name = Resources.ProductFilter_InitializeComponent__contextM_m_Zaznacz_wszystkie_Name;
        this.contextM_Zaznacz.Size = new System.Drawing.Size(171, 22);
        this.contextM_Zaznacz.Text = Resources.ProductFilterForm_InitializeComponent_Zaznacz_wszystkie;
        this.contextM_Zaznacz.Click += this.contextM_Zaznacz_Click;
        // 
        // contextM_odznacz
        // 
        this.contextM_odznacz.Name = Resources.ProductFilterForm_InitializeComponent__contextM_odznacz_wszystkie_Name;
        this.contextM_odznacz.Size = new System.Drawing.Size(171, 22);
        this.contextM_odznacz.Text = Resources.ProductFilterForm_InitializeComponent_Odznacz_wszystkie;
        this.contextM_odznacz.Click += this.contextM_odznacz_Click;
        // 
        // features
        // 
        this.features.Controls.Add(this.checkedFeatures);
        this.features.Location = new System.Drawing.Point(353, 12);
        this.features.Name = Resources.ProductFilterForm_InitializeComponent_features;
        this.features.Size = new System.Drawing.Size(335, 299);
        this.features.TabIndex = 1;
        this.features.TabStop = false;
        this.features.Text = Resources.ProductFilterForm_InitializeComponent_Cehcy_towarów;
        // 
        // checkedFeatures
        // 
        this.checkedFeatures.CheckOnClick = true;
        this.checkedFeatures.ContextMenuStrip = this.groupsContextMenu;
        this.checkedFeatures.FormattingEnabled = true;
        this.checkedFeatures.Location = new System.Drawing.Point(6, 19);
        this.checkedFeatures.Name = Resources.ProductFilterForm_InitializeComponent_checkedFeatures;
        this.checkedFeatures.ScrollAlwaysVisible = true;
        this.checkedFeatures.Size = new System.Drawing.Size(323, 274);
        this.checkedFeatures.TabIndex = 1;
        this.checkedFeatures.ItemCheck += this.checkedFeatures_ItemCheck;
        // 
        // buttonAccept
        // 
        this.buttonAccept.Location = new System.Drawing.Point(957, 415);
        this.buttonAccept.Name = Resources.ProductFilterForm_InitializeComponent_buttonAccept;
        this.buttonAccept.Size = new System.Drawing.Size(75, 23);
        this.buttonAccept.TabIndex = 2;
        this.buttonAccept.Text = Resources.ModelParameters_InitializeComponent_OK;
        this.buttonAccept.UseVisualStyleBackColor = true;
        this.buttonAccept.Click += this.buttonAccept_Click;
        // 
        // checkRemember
        // 
        this.checkRemember.AutoSize = true;
        this.checkRemember.Location = new System.Drawing.Point(809, 418);
        this.checkRemember.Name = Resources.ProductFilterForm_InitializeComponent_checkRemember;
        this.checkRemember.Size = new System.Drawing.Size(142, 17);
        this.checkRemember.TabIndex = 3;
        this.checkRemember.Text = Resources.ProductFilterForm_InitializeComponent_Zapamiętaj_ustawienia;
        this.checkRemember.UseVisualStyleBackColor = true;
        this.checkRemember.CheckedChanged += this.checkRemember_CheckedChanged;
        // 
        // history
        // 
        this.histrory.Controls.Add(this.lstHistory);
        this.histrory.Location = new System.Drawing.Point(12, 317);
        this.histrory.Name = Resources.ProductFilterForm_InitializeComponent_histrory;
        this.histrory.Size = new System.Drawing.Size(1020, 92);
        this.histrory.TabIndex = 4;
        this.histrory.TabStop = false;
        this.histrory.Text = Resources.ProductFilterForm_InitializeComponent_Historia_ustawień;
        // 
        // lstHistory
        // 
        this.lstHistory.FormattingEnabled = true;
        this.lstHistory.Location = new System.Drawing.Point(6, 19);
        this.lstHistory.Name = Resources.ProductFilterForm_InitializeComponent_lstHistory;
        this.lstHistory.Size = new System.Drawing.Size(1005, 69);
        this.lstHistory.TabIndex = 0;
        this.lstHistory.Click += this.listBox2_Click;
        this.lstHistory.SelectedIndexChanged += this.lstHistory_SelectedIndexChanged;
        this.lstHistory.DoubleClick += this.lstHistory_DoubleClick;
        // 
        // buttonReset
        // 
        this.buttonReset.Location = new System.Drawing.Point(12, 415);
        this.buttonReset.Name = Resources.ProductFilterForm_InitializeComponent_buttonReset;
        this.buttonReset.Size = new System.Drawing.Size(102, 23);
        this.buttonReset.TabIndex = 5;
        this.buttonReset.Text = Resources.ProductFilterForm_InitializeComponent_Bez_ograniczeń;
        this.buttonReset.UseVisualStyleBackColor = true;
        this.buttonReset.Click += this.buttonReset_Click;
        // 
        // grpAdditional
        // 
        this.grpAdditional.Controls.Add(this.chkMobile);
        this.grpAdditional.Controls.Add(this.chkAuction);
        this.grpAdditional.Controls.Add(this.chkInternetShop);
        this.grpAdditional.Controls.Add(this.lblInternetShop);
        this.grpAdditional.Controls.Add(this.lblAuction);
        this.grpAdditional.Controls.Add(this.lblMobile);
        this.grpAdditional.Location = new System.Drawing.Point(694, 12);
        this.grpAdditional.Name = Resources.ProductFilterForm_InitializeComponent_grpAdditional;
        this.grpAdditional.Size = new System.Drawing.Size(338, 99);
        this.grpAdditional.TabIndex = 6;
        this.grpAdditional.TabStop = false;
        this.grpAdditional.Text = Resources.ProductFilterForm_InitializeComponent_Sprzedaż;
        // 
        // chkMobile
        // 
        this.chkMobile.AutoSize = true;
        this.chkMobile.Checked = true;
        this.chkMobile.CheckState = System.Windows.Forms.CheckState.Indeterminate;
        this.chkMobile.Location = new System.Drawing.Point(140, 70);
        this.chkMobile.Name = Resources.ProductFilterForm_InitializeComponent_chkMobile;
        this.chkMobile.Size = new System.Drawing.Size(94, 17);
        this.chkMobile.TabIndex = 5;
        this.chkMobile.Text = Resources.ProductFilterForm_InitializeComponent_Obojętne;
        this.chkMobile.ThreeState = true;
        this.chkMobile.UseVisualStyleBackColor = true;
        this.chkMobile.CheckStateChanged += this.checkBox_CheckStateChanged;
        // 
        // chkAuction
        // 
        this.chkAuction.AutoSize = true;
        this.chkAuction.Checked = true;
        this.chkAuction.CheckState = System.Windows.Forms.CheckState.Indeterminate;
        this.chkAuction.Location = new System.Drawing.Point(140, 44);
        this.chkAuction.Name = Resources.ProductFilterForm_InitializeComponent_chkAuction;
        this.chkAuction.Size = new System.Drawing.Size(94, 17);
        this.chkAuction.TabIndex = 4;
        this.chkAuction.Text = Resources.ProductFilterForm_InitializeComponent_Obojętne;
        this.chkAuction.ThreeState = true;
        this.chkAuction.UseVisualStyleBackColor = true;
        this.chkAuction.CheckStateChanged += this.checkBox_CheckStateChanged;
        // 
        // chkInternetShop
        // 
        this.chkInternetShop.AutoSize = true;
        this.chkInternetShop.Checked = true;
        this.chkInternetShop.CheckState = System.Windows.Forms.CheckState.Indeterminate;
        this.chkInternetShop.Location = new System.Drawing.Point(140, 18);
        this.chkInternetShop.Name = Resources.ProductFilterForm_InitializeComponent_chkInternetShop;
        this.chkInternetShop.Size = new System.Drawing.Size(94, 17);
        this.chkInternetShop.TabIndex = 3;
        this.chkInternetShop.Text = Resources.ProductFilterForm_InitializeComponent_Obojętne;
        this.chkInternetShop.ThreeState = true;
        this.chkInternetShop.UseVisualStyleBackColor = true;
        this.chkInternetShop.CheckStateChanged += this.checkBox_CheckStateChanged;
        // 
        // lblInternetShop
        // 
        this.lblInternetShop.AutoSize = true;
        this.lblInternetShop.Location = new System.Drawing.Point(6, 19);
        this.lblInternetShop.Name = Resources.ProductFilterForm_InitializeComponent_lblInternetShop;
        this.lblInternetShop.Size = new System.Drawing.Size(115, 13);
        this.lblInternetShop.TabIndex = 2;
        this.lblInternetShop.Text = Resources.ProductFilterForm_InitializeComponent_Sprzedaż_w_sklepie;
        // 
        // lblAuction
        // 
        this.lblAuction.AutoSize = true;
        this.lblAuction.Location = new System.Drawing.Point(6, 45);
        this.lblAuction.Name = Resources.ProductFilterForm_InitializeComponent_lblAuction;
        this.lblAuction.Size = new System.Drawing.Size(120, 13);
        this.lblAuction.TabIndex = 1;
        this.lblAuction.Text = Resources.ProductFilterForm_InitializeComponent_Sprzedaż_w_aukcjach;
        // 
        // lblMobile
        // 
        this.lblMobile.AutoSize = true;
        this.lblMobile.Location = new System.Drawing.Point(6, 71);
        this.lblMobile.Name = Resources.ProductFilterForm_InitializeComponent_lblMobile;
        this.lblMobile.Size = new System.Drawing.Size(128, 13);
        this.lblMobile.TabIndex = 0;
        this.lblMobile.Text = Resources.ProductFilterForm_InitializeComponent_Sprzedaż_w_aplikacji;
        // 
        // grpAdditional2
        // 
        this.grpAdditional2.Controls.Add(this.chkIsNew);
        this.grpAdditional2.Controls.Add(this.lblInStock);
        this.grpAdditional2.Controls.Add(this.chkInStock);
        this.grpAdditional2.Controls.Add(this.lblIsNew);
        this.grpAdditional2.Location = new System.Drawing.Point(694, 117);
        this.grpAdditional2.Name = Resources.ProductFilterForm_InitializeComponent_grpAdditional2;
        this.grpAdditional2.Size = new System.Drawing.Size(338, 100);
        this.grpAdditional2.TabIndex = 7;
        this.grpAdditional2.TabStop = false;
        this.grpAdditional2.Text = Resources.ProductFilterForm_InitializeComponent_Dodatkowe;
        // 
        // chkInStock
        // 
        this.chkInStock.AutoSize = true;
        this.chkInStock.Checked = true;
        this.chkInStock.CheckState = System.Windows.Forms.CheckState.Indeterminate;
        this.chkInStock.Location = new System.Drawing.Point(140, 14);
        this.chkInStock.Name = Resources.ProductFilterForm_InitializeComponent_chkInStock;
        this.chkInStock.Size = new System.Drawing.Size(94, 17);
        this.chkInStock.TabIndex = 6;
        this.chkInStock.Text = Resources.ProductFilterForm_InitializeComponent_Obojętne;
        this.chkInStock.ThreeState = true;
        this.chkInStock.UseVisualStyleBackColor = true;
        this.chkInStock.CheckStateChanged += this.chkInStock_CheckStateChanged;
        // 
        // lblIsNew
        // 
        this.lblIsNew.AutoSize = true;
        this.lblIsNew.Location = new System.Drawing.Point(6, 18);
        this.lblIsNew.Name = Resources.ProductFilterForm_InitializeComponent_lblIsNew;
        this.lblIsNew.Size = new System.Drawing.Size(35, 13);
        this.lblIsNew.TabIndex = 0;
        this.lblIsNew.Text = Resources.ProductFilterForm_InitializeComponent_Nowy;
        // 
        // chkIsNew
        // 
        this.chkIsNew.AutoSize = true;
        this.chkIsNew.Checked = true;
        this.chkIsNew.CheckState = System.Windows.Forms.CheckState.Indeterminate;
        this.chkIsNew.Location = new System.Drawing.Point(140, 37);
        this.chkIsNew.Name = Resources.ProductFilterForm_InitializeComponent_chkIsNew;
        this.chkIsNew.Size = new System.Drawing.Size(94, 17);
        this.chkIsNew.TabIndex = 8;
        this.chkIsNew.Text = Resources.ProductFilterForm_InitializeComponent_Obojętne;
        this.chkIsNew.ThreeState = true;
        this.chkIsNew.UseVisualStyleBackColor = true;
        this.chkIsNew.CheckStateChanged += this.chkIsNew_CheckStateChanged;
        // 
        // lblInStock
        // 
        this.lblInStock.AutoSize = true;
        this.lblInStock.Location = new System.Drawing.Point(6, 41);
        this.lblInStock.Name = Resources.ProductFilterForm_InitializeComponent_lblInStock;
        this.lblInStock.Size = new System.Drawing.Size(93, 13);
        this.lblInStock.TabIndex = 7;
        this.lblInStock.Text = Resources.ProductFilterForm_InitializeComponent_Dostępny_na_stanie;
        // 
        // ProductFilterForm
        // 
        this.AcceptButton = this.buttonAccept;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(1044, 450);
        this.Controls.Add(this.grpAdditional2);
        this.Controls.Add(this.grpAdditional);
        this.Controls.Add(this.buttonReset);
        this.Controls.Add(this.histrory);
        this.Controls.Add(this.checkRemember);
        this.Controls.Add(this.buttonAccept);
        this.Controls.Add(this.features);
        this.Controls.Add(this.groups);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = Resources.subsync;
        this.MaximizeBox = false;
        this.Name = Resources.ProductFilterForm_InitializeComponent_ProductFilterForm;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Filtr towarów";
        this.Load += this.ProductFilterForm_Load;
        this.groups.ResumeLayout(false);
        this.groupsContextMenu.ResumeLayout(false);
        this.features.ResumeLayout(false);
        this.histrory.ResumeLayout(false);
        this.grpAdditional.ResumeLayout(false);
        this.grpAdditional.PerformLayout();
        this.grpAdditional2.ResumeLayout(false);
        this.grpAdditional2.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    private GroupBox groups;
    private GroupBox features;
    private CheckedListBox checkedGroups;
    private CheckedListBox checkedFeatures;
    private Button buttonAccept;
    private CheckBox checkRemember;
    private GroupBox histrory;
    private ListBox lstHistory;
    private Button buttonReset;
    private GroupBox grpAdditional;
    private GroupBox grpAdditional2;
    private System.Windows.Forms.ContextMenuStrip groupsContextMenu;
    private System.Windows.Forms.ToolStripMenuItem contextM_Zaznacz;
    private System.Windows.Forms.ToolStripMenuItem contextM_odznacz;
    private Label lblInternetShop;
    private Label lblAuction;
    private Label lblMobile;
    private CheckBox chkMobile;
    private CheckBox chkAuction;
    private CheckBox chkInternetShop;
    private Label lblIsNew;
    private CheckBox chkInStock;
    private CheckBox chkIsNew;
    private Label lblInStock;
}
