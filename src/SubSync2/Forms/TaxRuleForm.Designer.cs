using App.Resources2;

namespace SubSync2.Forms
{
    partial class TaxRuleForm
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbl_type_of_transaction = new System.Windows.Forms.Label();
            this.list_country_sellers = new System.Windows.Forms.CheckedListBox();
            this.cms_countries = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmi_check_all = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_uncheck_all = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_check_eu = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_invert_selection = new System.Windows.Forms.ToolStripMenuItem();
            this.list_country_buyers = new System.Windows.Forms.CheckedListBox();
            this.lbl_buyer_type = new System.Windows.Forms.Label();
            this.cb_buyer_type = new System.Windows.Forms.ComboBox();
            this.cb_type_of_transvaction = new System.Windows.Forms.ComboBox();
            this.btn_save = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.gb_conditions = new System.Windows.Forms.GroupBox();
            this.cb_vat_on_doc = new System.Windows.Forms.ComboBox();
            this.lbl_vat_on_doc = new System.Windows.Forms.Label();
            this.gb_buyers_countries = new System.Windows.Forms.GroupBox();
            this.txt_buyers_countries = new LorbeTor.Controls.TextBox();
            this.gb_sellers_countries = new System.Windows.Forms.GroupBox();
            this.txt_sellers_countries = new LorbeTor.Controls.TextBox();
            this.lbl_vat_status = new System.Windows.Forms.Label();
            this.cb_vat_status = new System.Windows.Forms.ComboBox();
            this.gb_actions = new System.Windows.Forms.GroupBox();
            this.lbl_register_in_KSeF = new System.Windows.Forms.Label();
            this.cb_register_in_KSeF = new System.Windows.Forms.ComboBox();
            this.lbl_narrow_east_break = new System.Windows.Forms.Label();
            this.txt_NumberExtension = new System.Windows.Forms.TextBox();
            this.chb_NumberingExtension = new System.Windows.Forms.CheckBox();
            this.Label_percent_new_shipping_vat = new System.Windows.Forms.Label();
            this.cb_percentage_new_shipping_vat = new System.Windows.Forms.ComboBox();
            this.chb_change_shipping_vat = new System.Windows.Forms.CheckBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.cb_percentage_new_vat = new System.Windows.Forms.ComboBox();
            this.chb_change_vat = new System.Windows.Forms.CheckBox();
            this.lbl_percentage_zero_vat = new System.Windows.Forms.Label();
            this.cb_percentage_zero_vat = new System.Windows.Forms.ComboBox();
            this.txt_jpk_markers = new System.Windows.Forms.LinkLabel();
            this.lbl_jpk_markers = new System.Windows.Forms.Label();
            this.lbl_not_applicable = new System.Windows.Forms.Label();
            this.panel_vat_ue = new System.Windows.Forms.Panel();
            this.link_nip_to_show = new System.Windows.Forms.LinkLabel();
            this.lbl_nip_to_show = new System.Windows.Forms.Label();
            this.cms_countries.SuspendLayout();
            this.gb_conditions.SuspendLayout();
            this.gb_buyers_countries.SuspendLayout();
            this.gb_sellers_countries.SuspendLayout();
            this.gb_actions.SuspendLayout();
            this.panel_vat_ue.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_type_of_transaction
            // 
            this.lbl_type_of_transaction.AutoSize = true;
            this.lbl_type_of_transaction.Location = new System.Drawing.Point(7, 30);
            this.lbl_type_of_transaction.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_type_of_transaction.Name = "lbl_type_of_transaction";
            this.lbl_type_of_transaction.Size = new System.Drawing.Size(130, 15);
            this.lbl_type_of_transaction.TabIndex = 0;
            this.lbl_type_of_transaction.Text = StringTable.CachedString5249();
            // 
            // list_country_sellers
            // 
            this.list_country_sellers.ContextMenuStrip = this.cms_countries;
            this.list_country_sellers.FormattingEnabled = true;
            this.list_country_sellers.Location = new System.Drawing.Point(7, 51);
            this.list_country_sellers.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.list_country_sellers.Name = "list_country_sellers";
            this.list_country_sellers.Size = new System.Drawing.Size(363, 238);
            this.list_country_sellers.TabIndex = 1;
            // 
            // cms_countries
            // 
            this.cms_countries.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_check_all,
            this.tsmi_uncheck_all,
            this.tsmi_check_eu,
            this.tsmi_invert_selection});
            this.cms_countries.Name = "cms_countries";
            this.cms_countries.Size = new System.Drawing.Size(207, 92);
            // 
            // tsmi_check_all
            // 
            this.tsmi_check_all.Name = "tsmi_check_all";
            this.tsmi_check_all.Size = new System.Drawing.Size(206, 22);
            this.tsmi_check_all.Text = StringTable.aTD();
            this.tsmi_check_all.Click += new System.EventHandler(this.all_cb_CheckAll);
            // 
            // tsmi_uncheck_all
            // 
            this.tsmi_uncheck_all.Name = "tsmi_uncheck_all";
            this.tsmi_uncheck_all.Size = new System.Drawing.Size(206, 22);
            this.tsmi_uncheck_all.Text = StringTable.aTe();
            this.tsmi_uncheck_all.Click += new System.EventHandler(this.all_cb_UncheckAll);
            // 
            // tsmi_check_eu
            // 
            this.tsmi_check_eu.Name = "tsmi_check_eu";
            this.tsmi_check_eu.Size = new System.Drawing.Size(206, 22);
            this.tsmi_check_eu.Text = StringTable.CachedString5252();
            this.tsmi_check_eu.Click += new System.EventHandler(this.all_cb_CheckOnlyEUCountries);
            // 
            // tsmi_invert_selection
            // 
            this.tsmi_invert_selection.Name = "tsmi_invert_selection";
            this.tsmi_invert_selection.Size = new System.Drawing.Size(206, 22);
            this.tsmi_invert_selection.Text = StringTable.aWp();
            this.tsmi_invert_selection.Click += new System.EventHandler(this.all_cb_InvertSelection);
            // 
            // list_country_buyers
            // 
            this.list_country_buyers.ContextMenuStrip = this.cms_countries;
            this.list_country_buyers.FormattingEnabled = true;
            this.list_country_buyers.Location = new System.Drawing.Point(7, 51);
            this.list_country_buyers.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.list_country_buyers.Name = "list_country_buyers";
            this.list_country_buyers.Size = new System.Drawing.Size(363, 238);
            this.list_country_buyers.TabIndex = 1;
            // 
            // lbl_buyer_type
            // 
            this.lbl_buyer_type.AutoSize = true;
            this.lbl_buyer_type.Location = new System.Drawing.Point(7, 335);
            this.lbl_buyer_type.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_buyer_type.Name = "lbl_buyer_type";
            this.lbl_buyer_type.Size = new System.Drawing.Size(80, 15);
            this.lbl_buyer_type.TabIndex = 5;
            this.lbl_buyer_type.Text = StringTable.CachedString5254();
            // 
            // cb_buyer_type
            // 
            this.cb_buyer_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_buyer_type.FormattingEnabled = true;
            this.cb_buyer_type.Location = new System.Drawing.Point(186, 331);
            this.cb_buyer_type.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cb_buyer_type.Name = "cb_buyer_type";
            this.cb_buyer_type.Size = new System.Drawing.Size(387, 23);
            this.cb_buyer_type.TabIndex = 0;
            this.cb_buyer_type.SelectedIndexChanged += new System.EventHandler(this.cb_buyer_type_SelectedIndexChanged);
            // 
            // cb_type_of_transvaction
            // 
            this.cb_type_of_transvaction.FormattingEnabled = true;
            this.cb_type_of_transvaction.Location = new System.Drawing.Point(205, 27);
            this.cb_type_of_transvaction.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cb_type_of_transvaction.MaxDropDownItems = 100;
            this.cb_type_of_transvaction.Name = "cb_type_of_transvaction";
            this.cb_type_of_transvaction.Size = new System.Drawing.Size(349, 23);
            this.cb_type_of_transvaction.TabIndex = 0;
            this.cb_type_of_transvaction.DropDown += new System.EventHandler(this.DropDown_cb_type_of_transaction);
            // 
            // btn_save
            // 
            this.btn_save.Location = new System.Drawing.Point(761, 747);
            this.btn_save.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(88, 27);
            this.btn_save.TabIndex = 0;
            this.btn_save.Text = StringTable.aeN();
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new System.EventHandler(this.button_save_click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_cancel.Location = new System.Drawing.Point(855, 747);
            this.btn_cancel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(88, 27);
            this.btn_cancel.TabIndex = 1;
            this.btn_cancel.Text = StringTable.agJ();
            this.btn_cancel.UseVisualStyleBackColor = true;
            // 
            // gb_conditions
            // 
            this.gb_conditions.Controls.Add(this.cb_vat_on_doc);
            this.gb_conditions.Controls.Add(this.lbl_vat_on_doc);
            this.gb_conditions.Controls.Add(this.gb_buyers_countries);
            this.gb_conditions.Controls.Add(this.gb_sellers_countries);
            this.gb_conditions.Controls.Add(this.lbl_vat_status);
            this.gb_conditions.Controls.Add(this.cb_vat_status);
            this.gb_conditions.Controls.Add(this.lbl_buyer_type);
            this.gb_conditions.Controls.Add(this.cb_buyer_type);
            this.gb_conditions.Location = new System.Drawing.Point(14, 14);
            this.gb_conditions.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gb_conditions.Name = "gb_conditions";
            this.gb_conditions.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gb_conditions.Size = new System.Drawing.Size(929, 462);
            this.gb_conditions.TabIndex = 12;
            this.gb_conditions.TabStop = false;
            this.gb_conditions.Text = StringTable.CachedString5257();
            // 
            // cb_vat_on_doc
            // 
            this.cb_vat_on_doc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_vat_on_doc.FormattingEnabled = true;
            this.cb_vat_on_doc.Location = new System.Drawing.Point(186, 393);
            this.cb_vat_on_doc.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cb_vat_on_doc.Name = "cb_vat_on_doc";
            this.cb_vat_on_doc.Size = new System.Drawing.Size(387, 23);
            this.cb_vat_on_doc.TabIndex = 2;
            // 
            // lbl_vat_on_doc
            // 
            this.lbl_vat_on_doc.AutoSize = true;
            this.lbl_vat_on_doc.Location = new System.Drawing.Point(7, 397);
            this.lbl_vat_on_doc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_vat_on_doc.Name = "lbl_vat_on_doc";
            this.lbl_vat_on_doc.Size = new System.Drawing.Size(113, 15);
            this.lbl_vat_on_doc.TabIndex = 10;
            this.lbl_vat_on_doc.Text = StringTable.CachedString5259();
            // 
            // gb_buyers_countries
            // 
            this.gb_buyers_countries.Controls.Add(this.txt_buyers_countries);
            this.gb_buyers_countries.Controls.Add(this.list_country_buyers);
            this.gb_buyers_countries.Location = new System.Drawing.Point(396, 22);
            this.gb_buyers_countries.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gb_buyers_countries.Name = "gb_buyers_countries";
            this.gb_buyers_countries.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gb_buyers_countries.Size = new System.Drawing.Size(378, 302);
            this.gb_buyers_countries.TabIndex = 9;
            this.gb_buyers_countries.TabStop = false;
            this.gb_buyers_countries.Text = StringTable.CachedString5260();
            // 
            // txt_buyers_countries
            // 
            this.txt_buyers_countries.AcceptsReturn = true;
            this.txt_buyers_countries.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_buyers_countries.Font = new System.Drawing.Font(StringTable.aga(), 8.25F);
            this.txt_buyers_countries.ForeColor = System.Drawing.Color.FromArgb(87, 87, 87);
            this.txt_buyers_countries.Location = new System.Drawing.Point(7, 22);
            this.txt_buyers_countries.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txt_buyers_countries.Name = "txt_buyers_countries";
            this.txt_buyers_countries.PlaceHolder = StringTable.CachedString5262();
            this.txt_buyers_countries.Size = new System.Drawing.Size(364, 20);
            this.txt_buyers_countries.TabIndex = 0;
            this.txt_buyers_countries.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.list_countries_filter_KeyPress);
            this.txt_buyers_countries.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.list_countries_filter_PreviewKeyDown);
            // 
            // gb_sellers_countries
            // 
            this.gb_sellers_countries.Controls.Add(this.txt_sellers_countries);
            this.gb_sellers_countries.Controls.Add(this.list_country_sellers);
            this.gb_sellers_countries.Location = new System.Drawing.Point(10, 22);
            this.gb_sellers_countries.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gb_sellers_countries.Name = "gb_sellers_countries";
            this.gb_sellers_countries.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gb_sellers_countries.Size = new System.Drawing.Size(378, 302);
            this.gb_sellers_countries.TabIndex = 8;
            this.gb_sellers_countries.TabStop = false;
            this.gb_sellers_countries.Text = StringTable.CachedString5263();
            // 
            // txt_sellers_countries
            // 
            this.txt_sellers_countries.AcceptsReturn = true;
            this.txt_sellers_countries.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_sellers_countries.Font = new System.Drawing.Font(StringTable.aga(), 8.25F);
            this.txt_sellers_countries.ForeColor = System.Drawing.Color.FromArgb(87, 87, 87);
            this.txt_sellers_countries.Location = new System.Drawing.Point(7, 22);
            this.txt_sellers_countries.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txt_sellers_countries.Name = "txt_sellers_countries";
            this.txt_sellers_countries.PlaceHolder = StringTable.CachedString5262();
            this.txt_sellers_countries.Size = new System.Drawing.Size(364, 20);
            this.txt_sellers_countries.TabIndex = 0;
            this.txt_sellers_countries.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.list_countries_filter_KeyPress);
            this.txt_sellers_countries.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.list_countries_filter_PreviewKeyDown);
            // 
            // lbl_vat_status
            // 
            this.lbl_vat_status.AutoSize = true;
            this.lbl_vat_status.Location = new System.Drawing.Point(7, 366);
            this.lbl_vat_status.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_vat_status.Name = "lbl_vat_status";
            this.lbl_vat_status.Size = new System.Drawing.Size(67, 15);
            this.lbl_vat_status.TabIndex = 7;
            this.lbl_vat_status.Text = StringTable.CachedString5265();
            // 
            // cb_vat_status
            // 
            this.cb_vat_status.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_vat_status.FormattingEnabled = true;
            this.cb_vat_status.Location = new System.Drawing.Point(186, 362);
            this.cb_vat_status.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cb_vat_status.Name = "cb_vat_status";
            this.cb_vat_status.Size = new System.Drawing.Size(387, 23);
            this.cb_vat_status.TabIndex = 1;
            // 
            // gb_actions
            // 
            this.gb_actions.Controls.Add(this.lbl_register_in_KSeF);
            this.gb_actions.Controls.Add(this.cb_register_in_KSeF);
            this.gb_actions.Controls.Add(this.lbl_narrow_east_break);
            this.gb_actions.Controls.Add(this.txt_NumberExtension);
            this.gb_actions.Controls.Add(this.chb_NumberingExtension);
            this.gb_actions.Controls.Add(this.Label_percent_new_shipping_vat);
            this.gb_actions.Controls.Add(this.cb_percentage_new_shipping_vat);
            this.gb_actions.Controls.Add(this.chb_change_shipping_vat);
            this.gb_actions.Controls.Add(this.Label2);
            this.gb_actions.Controls.Add(this.cb_percentage_new_vat);
            this.gb_actions.Controls.Add(this.chb_change_vat);
            this.gb_actions.Controls.Add(this.lbl_percentage_zero_vat);
            this.gb_actions.Controls.Add(this.cb_percentage_zero_vat);
            this.gb_actions.Controls.Add(this.txt_jpk_markers);
            this.gb_actions.Controls.Add(this.lbl_jpk_markers);
            this.gb_actions.Controls.Add(this.lbl_not_applicable);
            this.gb_actions.Controls.Add(this.lbl_type_of_transaction);
            this.gb_actions.Controls.Add(this.cb_type_of_transvaction);
            this.gb_actions.Location = new System.Drawing.Point(14, 482);
            this.gb_actions.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gb_actions.Name = "gb_actions";
            this.gb_actions.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gb_actions.Size = new System.Drawing.Size(929, 259);
            this.gb_actions.TabIndex = 13;
            this.gb_actions.TabStop = false;
            this.gb_actions.Text = StringTable.CachedString5267();
            // 
            // lbl_register_in_KSeF
            // 
            this.lbl_register_in_KSeF.AutoSize = true;
            this.lbl_register_in_KSeF.Location = new System.Drawing.Point(7, 210);
            this.lbl_register_in_KSeF.Name = "lbl_register_in_KSeF";
            this.lbl_register_in_KSeF.Size = new System.Drawing.Size(106, 15);
            this.lbl_register_in_KSeF.TabIndex = 30;
            this.lbl_register_in_KSeF.Text = StringTable.CachedString5268();
            // 
            // cb_register_in_KSeF
            // 
            this.cb_register_in_KSeF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_register_in_KSeF.FormattingEnabled = true;
            this.cb_register_in_KSeF.Location = new System.Drawing.Point(205, 207);
            this.cb_register_in_KSeF.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cb_register_in_KSeF.MaxDropDownItems = 100;
            this.cb_register_in_KSeF.Name = "cb_register_in_KSeF";
            this.cb_register_in_KSeF.Size = new System.Drawing.Size(349, 23);
            this.cb_register_in_KSeF.TabIndex = 29;
            // 
            // lbl_narrow_east_break
            // 
            this.lbl_narrow_east_break.AutoSize = true;
            this.lbl_narrow_east_break.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.lbl_narrow_east_break.Location = new System.Drawing.Point(329, 181);
            this.lbl_narrow_east_break.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_narrow_east_break.Name = "lbl_narrow_east_break";
            this.lbl_narrow_east_break.Size = new System.Drawing.Size(266, 15);
            this.lbl_narrow_east_break.TabIndex = 27;
            this.lbl_narrow_east_break.Text = StringTable.CachedString5270();
            this.lbl_narrow_east_break.Visible = false;
            // 
            // txt_NumberExtension
            // 
            this.txt_NumberExtension.Location = new System.Drawing.Point(205, 178);
            this.txt_NumberExtension.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txt_NumberExtension.Name = "txt_NumberExtension";
            this.txt_NumberExtension.Size = new System.Drawing.Size(116, 23);
            this.txt_NumberExtension.TabIndex = 26;
            this.txt_NumberExtension.TextChanged += new System.EventHandler(this.RefreshNumberingNarrowBreakLbl);
            // 
            // chb_NumberingExtension
            // 
            this.chb_NumberingExtension.AutoSize = true;
            this.chb_NumberingExtension.Location = new System.Drawing.Point(10, 180);
            this.chb_NumberingExtension.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chb_NumberingExtension.Name = "chb_NumberingExtension";
            this.chb_NumberingExtension.Size = new System.Drawing.Size(173, 19);
            this.chb_NumberingExtension.TabIndex = 25;
            this.chb_NumberingExtension.Text = StringTable.CachedString5273();
            this.chb_NumberingExtension.UseVisualStyleBackColor = true;
            this.chb_NumberingExtension.CheckedChanged += new System.EventHandler(this.chb_NumberingExtension_CheckedChanged);
            // 
            // Label_percent_new_shipping_vat
            // 
            this.Label_percent_new_shipping_vat.AutoSize = true;
            this.Label_percent_new_shipping_vat.Location = new System.Drawing.Point(562, 150);
            this.Label_percent_new_shipping_vat.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label_percent_new_shipping_vat.Name = "Label_percent_new_shipping_vat";
            this.Label_percent_new_shipping_vat.Size = new System.Drawing.Size(127, 15);
            this.Label_percent_new_shipping_vat.TabIndex = 24;
            this.Label_percent_new_shipping_vat.Text = StringTable.CachedString5274();
            // 
            // cb_percentage_new_shipping_vat
            // 
            this.cb_percentage_new_shipping_vat.FormattingEnabled = true;
            this.cb_percentage_new_shipping_vat.Location = new System.Drawing.Point(243, 147);
            this.cb_percentage_new_shipping_vat.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cb_percentage_new_shipping_vat.MaxDropDownItems = 100;
            this.cb_percentage_new_shipping_vat.Name = "cb_percentage_new_shipping_vat";
            this.cb_percentage_new_shipping_vat.Size = new System.Drawing.Size(312, 23);
            this.cb_percentage_new_shipping_vat.TabIndex = 23;
            this.cb_percentage_new_shipping_vat.DropDown += new System.EventHandler(this.DropDown_cb_percentage_new_vat);
            // 
            // chb_change_shipping_vat
            // 
            this.chb_change_shipping_vat.AutoSize = true;
            this.chb_change_shipping_vat.Location = new System.Drawing.Point(10, 149);
            this.chb_change_shipping_vat.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chb_change_shipping_vat.Name = "chb_change_shipping_vat";
            this.chb_change_shipping_vat.Size = new System.Drawing.Size(192, 19);
            this.chb_change_shipping_vat.TabIndex = 22;
            this.chb_change_shipping_vat.Text = StringTable.CachedString5277();
            this.chb_change_shipping_vat.UseVisualStyleBackColor = true;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(562, 119);
            this.Label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(118, 15);
            this.Label2.TabIndex = 21;
            this.Label2.Text = StringTable.CachedString5278();
            // 
            // cb_percentage_new_vat
            // 
            this.cb_percentage_new_vat.FormattingEnabled = true;
            this.cb_percentage_new_vat.Location = new System.Drawing.Point(205, 115);
            this.cb_percentage_new_vat.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cb_percentage_new_vat.MaxDropDownItems = 100;
            this.cb_percentage_new_vat.Name = "cb_percentage_new_vat";
            this.cb_percentage_new_vat.Size = new System.Drawing.Size(349, 23);
            this.cb_percentage_new_vat.TabIndex = 20;
            this.cb_percentage_new_vat.DropDown += new System.EventHandler(this.DropDown_cb_percentage_new_vat);
            // 
            // chb_change_vat
            // 
            this.chb_change_vat.AutoSize = true;
            this.chb_change_vat.Location = new System.Drawing.Point(10, 118);
            this.chb_change_vat.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chb_change_vat.Name = "chb_change_vat";
            this.chb_change_vat.Size = new System.Drawing.Size(147, 19);
            this.chb_change_vat.TabIndex = 19;
            this.chb_change_vat.Text = StringTable.CachedString5281();
            this.chb_change_vat.UseVisualStyleBackColor = true;
            // 
            // lbl_percentage_zero_vat
            // 
            this.lbl_percentage_zero_vat.AutoSize = true;
            this.lbl_percentage_zero_vat.Location = new System.Drawing.Point(7, 88);
            this.lbl_percentage_zero_vat.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_percentage_zero_vat.Name = "lbl_percentage_zero_vat";
            this.lbl_percentage_zero_vat.Size = new System.Drawing.Size(177, 15);
            this.lbl_percentage_zero_vat.TabIndex = 17;
            this.lbl_percentage_zero_vat.Text = StringTable.CachedString5282();
            // 
            // cb_percentage_zero_vat
            // 
            this.cb_percentage_zero_vat.FormattingEnabled = true;
            this.cb_percentage_zero_vat.Location = new System.Drawing.Point(205, 84);
            this.cb_percentage_zero_vat.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cb_percentage_zero_vat.MaxDropDownItems = 100;
            this.cb_percentage_zero_vat.Name = "cb_percentage_zero_vat";
            this.cb_percentage_zero_vat.Size = new System.Drawing.Size(349, 23);
            this.cb_percentage_zero_vat.TabIndex = 18;
            this.cb_percentage_zero_vat.DropDown += new System.EventHandler(this.DropDown_cb_percentage);
            // 
            // txt_jpk_markers
            // 
            this.txt_jpk_markers.AutoSize = true;
            this.txt_jpk_markers.Location = new System.Drawing.Point(202, 59);
            this.txt_jpk_markers.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txt_jpk_markers.Name = "txt_jpk_markers";
            this.txt_jpk_markers.Size = new System.Drawing.Size(67, 15);
            this.txt_jpk_markers.TabIndex = 16;
            this.txt_jpk_markers.TabStop = true;
            this.txt_jpk_markers.Text = "Brak";
            this.txt_jpk_markers.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_bl_CheckAll_link_lab);
            // 
            // lbl_jpk_markers
            // 
            this.lbl_jpk_markers.AutoSize = true;
            this.lbl_jpk_markers.Location = new System.Drawing.Point(7, 59);
            this.lbl_jpk_markers.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_jpk_markers.Name = "lbl_jpk_markers";
            this.lbl_jpk_markers.Size = new System.Drawing.Size(124, 15);
            this.lbl_jpk_markers.TabIndex = 15;
            this.lbl_jpk_markers.Text = StringTable.CachedString5284();
            // 
            // lbl_not_applicable
            // 
            this.lbl_not_applicable.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.lbl_not_applicable.Location = new System.Drawing.Point(562, 23);
            this.lbl_not_applicable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_not_applicable.Name = "lbl_not_applicable";
            this.lbl_not_applicable.Size = new System.Drawing.Size(359, 33);
            this.lbl_not_applicable.TabIndex = 14;
            this.lbl_not_applicable.Text = StringTable.CachedString5285();
            // 
            // panel_vat_ue
            // 
            this.panel_vat_ue.Controls.Add(this.link_nip_to_show);
            this.panel_vat_ue.Controls.Add(this.lbl_nip_to_show);
            this.panel_vat_ue.Location = new System.Drawing.Point(18, 432);
            this.panel_vat_ue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel_vat_ue.Name = "panel_vat_ue";
            this.panel_vat_ue.Size = new System.Drawing.Size(918, 29);
            this.panel_vat_ue.TabIndex = 11;
            // 
            // link_nip_to_show
            // 
            this.link_nip_to_show.AutoSize = true;
            this.link_nip_to_show.Location = new System.Drawing.Point(178, 7);
            this.link_nip_to_show.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.link_nip_to_show.Name = "link_nip_to_show";
            this.link_nip_to_show.Size = new System.Drawing.Size(61, 15);
            this.link_nip_to_show.TabIndex = 1;
            this.link_nip_to_show.TabStop = true;
            this.link_nip_to_show.Text = "Dowolny / Brak";
            this.link_nip_to_show.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_nip_to_show_LinkClicked);
            // 
            // lbl_nip_to_show
            // 
            this.lbl_nip_to_show.AutoSize = true;
            this.lbl_nip_to_show.Location = new System.Drawing.Point(4, 7);
            this.lbl_nip_to_show.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_nip_to_show.Name = "lbl_nip_to_show";
            this.lbl_nip_to_show.Size = new System.Drawing.Size(114, 15);
            this.lbl_nip_to_show.TabIndex = 0;
            this.lbl_nip_to_show.Text = StringTable.CachedString5288();
            // 
            // TaxRuleForm
            // 
            this.AcceptButton = this.btn_save;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(957, 786);
            this.Controls.Add(this.panel_vat_ue);
            this.Controls.Add(this.gb_actions);
            this.Controls.Add(this.gb_conditions);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_save);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::SubSync2.Properties.Resources.subsync;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.Name = "TaxRuleForm";
            this.Text = StringTable.CachedString5290();
            this.Load += new System.EventHandler(this.RefreshMenuInvoiceVats);
            this.cms_countries.ResumeLayout(false);
            this.gb_conditions.ResumeLayout(false);
            this.gb_conditions.PerformLayout();
            this.gb_buyers_countries.ResumeLayout(false);
            this.gb_buyers_countries.PerformLayout();
            this.gb_sellers_countries.ResumeLayout(false);
            this.gb_sellers_countries.PerformLayout();
            this.gb_actions.ResumeLayout(false);
            this.gb_actions.PerformLayout();
            this.panel_vat_ue.ResumeLayout(false);
            this.panel_vat_ue.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbl_type_of_transaction;
        private System.Windows.Forms.CheckedListBox list_country_sellers;
        private System.Windows.Forms.CheckedListBox list_country_buyers;
        private System.Windows.Forms.Label lbl_buyer_type;
        private System.Windows.Forms.ComboBox cb_buyer_type;
        private System.Windows.Forms.ComboBox cb_type_of_transvaction;
        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.ContextMenuStrip cms_countries;
        private System.Windows.Forms.ToolStripMenuItem tsmi_check_all;
        private System.Windows.Forms.ToolStripMenuItem tsmi_uncheck_all;
        private System.Windows.Forms.ToolStripMenuItem tsmi_check_eu;
        private System.Windows.Forms.ToolStripMenuItem tsmi_invert_selection;
        private System.Windows.Forms.GroupBox gb_conditions;
        private System.Windows.Forms.GroupBox gb_actions;
        private System.Windows.Forms.Label lbl_not_applicable;
        private System.Windows.Forms.Label lbl_vat_status;
        private System.Windows.Forms.ComboBox cb_vat_status;
        private System.Windows.Forms.Label lbl_jpk_markers;
        private System.Windows.Forms.LinkLabel txt_jpk_markers;
        private System.Windows.Forms.Label lbl_percentage_zero_vat;
        private System.Windows.Forms.ComboBox cb_percentage_zero_vat;
        private System.Windows.Forms.ComboBox cb_percentage_new_vat;
        private System.Windows.Forms.CheckBox chb_change_vat;
        private System.Windows.Forms.Label Label2;
        private System.Windows.Forms.GroupBox gb_sellers_countries;
        private System.Windows.Forms.GroupBox gb_buyers_countries;
        private LorbeTor.Controls.TextBox txt_sellers_countries;
        private LorbeTor.Controls.TextBox txt_buyers_countries;
        private System.Windows.Forms.ComboBox cb_vat_on_doc;
        private System.Windows.Forms.Label lbl_vat_on_doc;
        private System.Windows.Forms.Panel panel_vat_ue;
        private System.Windows.Forms.LinkLabel link_nip_to_show;
        private System.Windows.Forms.Label lbl_nip_to_show;
        private System.Windows.Forms.Label Label_percent_new_shipping_vat;
        private System.Windows.Forms.ComboBox cb_percentage_new_shipping_vat;
        private System.Windows.Forms.CheckBox chb_change_shipping_vat;
        private System.Windows.Forms.TextBox txt_NumberExtension;
        private System.Windows.Forms.CheckBox chb_NumberingExtension;
        private System.Windows.Forms.Label lbl_narrow_east_break;
        private System.Windows.Forms.ComboBox cb_register_in_KSeF;
        private System.Windows.Forms.Label lbl_register_in_KSeF;
    }
}
