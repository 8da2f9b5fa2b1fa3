using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace SubSync2.Scheduler
{
	partial class HourInputform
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
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public class TimeSpanTS
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private TimeSpan _tS;
			public TimeSpanTS(TimeSpan tS)
			{
				Time = tS;
			}
			
			public TimeSpan Time 
			{
				get => _tS; set => _tS = value;
			}
			public override string ToString()
			{
				return Time.ToString(@"hh\:mm");
			}
		}

		#region Kod generowany przez Projektanta składników

		/// <summary>
		/// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
		/// jej zawartości w edytorze kodu.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();

			this.dtpNewHour = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.btnAddHour = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lbHours = new System.Windows.Forms.ListBox();
			this.contextMenu = new ContextMenuStrip(components);
			this.bDelete = new ToolStripMenuItem();
			this.contextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// dtpNewHour
			// 
			this.dtpNewHour.CustomFormat = "HH:mm";
			this.dtpNewHour.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpNewHour.Location = new System.Drawing.Point(79, 12);
			this.dtpNewHour.Name = "dtpNewHour";
			this.dtpNewHour.ShowUpDown = true;
			this.dtpNewHour.Size = new System.Drawing.Size(81, 20);
			this.dtpNewHour.TabIndex = 10;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(13, 15);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(49, 13);
			this.label2.TabIndex = 9;
			this.label2.Text = "Nowa god.";
			// 
			// btnAddHour
			// 
			this.btnAddHour.Location = new System.Drawing.Point(175, 10);
			this.btnAddHour.Name = "btnAddHour";
			this.btnAddHour.Size = new System.Drawing.Size(75, 23);
			this.btnAddHour.TabIndex = 11;
			this.btnAddHour.Text = "&Dodaj";
			this.btnAddHour.UseVisualStyleBackColor = true;
			this.btnAddHour.Click += new System.EventHandler(this.btnAddHour_Click);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(94, 390);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 12;
			this.btnOk.Text = "&Zapisz";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(175, 390);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "&Anuluj";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lbHours
			// 
			this.lbHours.ContextMenuStrip = this.contextMenu;
			this.lbHours.FormattingEnabled = true;
			this.lbHours.Location = new System.Drawing.Point(16, 38);
			this.lbHours.Name = "lbHours";
			this.lbHours.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
			this.lbHours.Size = new System.Drawing.Size(234, 342);
			this.lbHours.TabIndex = 14;
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new ToolStripItem[] 
											{
												this.bDelete
											});
			contextMenu.Name = "contextMenu";
			contextMenu.Size = new System.Drawing.Size(126, 26);
			contextMenu.Opening += new CancelEventHandler(this.contextMenu_Opening);
			// 
			// bDelete
			// 
			this.bDelete.Name = "bDelete";
			this.bDelete.ShortcutKeys = Keys.Delete;
			this.bDelete.Size = new System.Drawing.Size(180, 22);
			this.bDelete.Text = "Usuń";
			this.bDelete.Click += new System.EventHandler(this.bDelete_Click);
			// 
			// HourInputform
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(262, 425);
			this.Controls.Add(this.lbHours);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnAddHour);
			this.Controls.Add(this.dtpNewHour);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "HourInputform";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Godziny";
			this.Load += new System.EventHandler(this.FrmInputHour_Load);
			this.contextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.DateTimePicker dtpNewHour;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnAddHour;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ListBox lbHours;
		private ContextMenuStrip contextMenu;
		private ToolStripMenuItem bDelete;
	}
}
