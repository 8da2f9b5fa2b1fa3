using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using App.Resources2;

namespace SubSync2.Forms
{
	public class CustomerExportModeForm : Form
	{
		public enum TrybEksportuKontrahentow
		{
			None,
			SendEmails,
			Overwrite,
			ExportDiscount = 4,
			ExportCurrency = 8
		}

		public TrybEksportuKontrahentow trybEksportu = TrybEksportuKontrahentow.None;

		private Button buttonOk;

		private CheckedListBox checkedListBoxModes;

		private IContainer components = null;

		public CustomerExportModeForm()
		{
			InitializeComponent();
			List<ExportModeItem> list = new List<ExportModeItem>();
			list.Add(new ExportModeItem(TrybEksportuKontrahentow.SendEmails, StringTable.ModeSendEmailsText()));
			list.Add(new ExportModeItem(TrybEksportuKontrahentow.Overwrite, StringTable.ModeOverwriteText()));
			if (SOLVONIX.Settings.GetBool(StringTable.ExportCurrencySettingKey()))
			{
				list.Add(new ExportModeItem(TrybEksportuKontrahentow.ExportCurrency, StringTable.ModeExportCurrencyText()));
			}
			if (SOLVONIX.Settings.GetBool(StringTable.ExportDiscountSettingKey()))
			{
				list.Add(new ExportModeItem(TrybEksportuKontrahentow.ExportDiscount, StringTable.ModeExportDiscountText()));
			}
			checkedListBoxModes.Items.AddRange(list.ToArray());
			TrybEksportuKontrahentow trybEksportuKontrahentow = SOLVONIX.Settings.GetEnum<TrybEksportuKontrahentow>(StringTable.ExportModeSettingKey(), default(TrybEksportuKontrahentow));
			for (int i = 0; i < checkedListBoxModes.Items.Count; i++)
			{
				ExportModeItem item = (ExportModeItem)checkedListBoxModes.Items[i];
				if (trybEksportuKontrahentow.HasFlag(item.type))
				{
					checkedListBoxModes.SetItemChecked(i, value: true);
				}
			}
			UpdateControls(null, null);
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			trybEksportu = TrybEksportuKontrahentow.None;
			for (int i = 0; i < checkedListBoxModes.Items.Count; i++)
			{
				if (checkedListBoxModes.GetItemChecked(i))
				{
					ExportModeItem item = (ExportModeItem)checkedListBoxModes.Items[i];
					trybEksportu |= item.type;
				}
			}
			SOLVONIX.Settings.Set(StringTable.ExportModeSettingKey(), trybEksportu);
			base.DialogResult = DialogResult.OK;
			Close();
		}

		private void UpdateControls(object sender, EventArgs e)
		{
		}

		private void OnFormLoad(object sender, EventArgs e)
		{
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubSync2.Forms.CustomerExportModeForm));
			this.buttonOk = new System.Windows.Forms.Button();
			this.checkedListBoxModes = new System.Windows.Forms.CheckedListBox();
			this.SuspendLayout();
			// 
			// buttonOk
			// 
			this.buttonOk.Location = new System.Drawing.Point(12, 242);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(338, 35);
			this.buttonOk.TabIndex = 2;
			this.buttonOk.Text = "&OK";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.OnOkClick);
			// 
			// checkedListBoxModes
			// 
			this.checkedListBoxModes.CheckOnClick = true;
			this.checkedListBoxModes.FormattingEnabled = true;
			this.checkedListBoxModes.Location = new System.Drawing.Point(12, 12);
			this.checkedListBoxModes.Name = "checkedListBoxXMLBasicCustomerDataElements";
			this.checkedListBoxModes.Size = new System.Drawing.Size(338, 214);
			this.checkedListBoxModes.TabIndex = 3;
			// 
			// CustomersExportModeForm
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(368, 289);
			this.Controls.Add(this.checkedListBoxModes);
			this.Controls.Add(this.buttonOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CustomersExportModeForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Wybierz operację";
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Cached item informations for list box
		/// </summary>
		private class ExportModeItem
		{
			private TrybEksportuKontrahentow _type;

			private string _displayName;

			private bool _readOnly;

			public TrybEksportuKontrahentow type
			{
				get
				{
					return _type;
				}
				set
				{
					_type = value;
				}
			}

			public string displayName
			{
				get
				{
					return _displayName;
				}
				set
				{
					_displayName = value;
				}
			}

			public bool readOnly
			{
				get
				{
					return _readOnly;
				}
				set
				{
					_readOnly = value;
				}
			}

			public ExportModeItem(TrybEksportuKontrahentow itemType, string itemDisplayName = null, bool itemReadOnly = false)
			{
				type = itemType;
				displayName = itemDisplayName;
				readOnly = itemReadOnly;
			}

			public override string ToString()
			{
				return displayName;
			}
		}
	}
}
