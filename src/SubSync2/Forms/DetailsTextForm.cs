/*
 * Shows the given text read-only in a multiline box with both scrollbars. A checkbox above the box
 * toggles word wrap, and wrapping starts on because the checkbox is created checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SOLVONIX;
using SubSync2.Properties;

namespace SubSync2.Forms
{
	public class DetailsTextForm : Form
	{
		TextBox tbText;
		Panel panelTop;
		CheckBox chkWordWrap;
		System.ComponentModel.IContainer components = null;

		public DetailsTextForm(string text)
		{
			InitializeComponent();
			tbText.Text = text;
		}

		/// <summary>
		/// Keeps the box's wrapping in step with the checkbox on every change.
		/// </summary>
		private void ChkWordWrap_CheckedChanged(object sender, EventArgs e)
		{
			tbText.WordWrap = chkWordWrap.Checked;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tbText = new System.Windows.Forms.TextBox();
			this.panelTop = new System.Windows.Forms.Panel();
			this.chkWordWrap = new System.Windows.Forms.CheckBox();
			this.panelTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbText
			// 
			this.tbText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbText.Location = new System.Drawing.Point(0, 37);
			this.tbText.Multiline = true;
			this.tbText.Name = "tbText";
			this.tbText.ReadOnly = true;
			this.tbText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbText.Size = new System.Drawing.Size(727, 404);
			this.tbText.TabIndex = 0;
			// 
			// panelTop
			// 
			this.panelTop.Controls.Add(this.chkWordWrap);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(727, 37);
			this.panelTop.TabIndex = 1;
			// 
			// chkWordWrap
			// 
			this.chkWordWrap.AutoSize = true;
			this.chkWordWrap.Checked = true;
			this.chkWordWrap.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkWordWrap.Location = new System.Drawing.Point(12, 12);
			this.chkWordWrap.Name = "chkWordWrap";
			this.chkWordWrap.Size = new System.Drawing.Size(97, 17);
			this.chkWordWrap.TabIndex = 0;
			this.chkWordWrap.Text = "Zawijaj tekst";
			this.chkWordWrap.UseVisualStyleBackColor = true;
			this.chkWordWrap.CheckedChanged += new System.EventHandler(this.ChkWordWrap_CheckedChanged);
			// 
			// DetailsTextForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(727, 441);
			this.Controls.Add(this.tbText);
			this.Controls.Add(this.panelTop);
			this.Icon = Resources.subsync;
			this.Name = "DetailsTextForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Szczegóły";
			this.panelTop.ResumeLayout(false);
			this.panelTop.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
