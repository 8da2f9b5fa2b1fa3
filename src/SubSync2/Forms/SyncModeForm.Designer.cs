namespace SubSync2.Forms
{
    partial class SyncModeForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyncModeForm));
            this.zakresBtn = new System.Windows.Forms.Button();
            this.checkedListBoxMod1 = new SubSync2.Forms.SyncModeForm.CheckedListBoxMod();
            this.dontShowCB = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // zakresBtn
            //
            this.zakresBtn.Enabled = false;
            this.zakresBtn.Location = new System.Drawing.Point(12, 242);
            this.zakresBtn.Name = "zakresBtn";
            this.zakresBtn.Size = new System.Drawing.Size(338, 35);
            this.zakresBtn.TabIndex = 2;
            this.zakresBtn.Text = "OK";
            this.zakresBtn.UseVisualStyleBackColor = true;
            this.zakresBtn.Click += new System.EventHandler(this.zakresBtn_Click);
            // 
            // checkedListBoxMod1
            // 
            this.checkedListBoxMod1.CheckOnClick = true;
            this.checkedListBoxMod1.FormattingEnabled = true;
            this.checkedListBoxMod1.Location = new System.Drawing.Point(12, 12);
            this.checkedListBoxMod1.Name = "checkedListBoxMod1";
            this.checkedListBoxMod1.Size = new System.Drawing.Size(338, 199);
            this.checkedListBoxMod1.TabIndex = 0;
            this.checkedListBoxMod1.SelectedIndexChanged += new System.EventHandler(this.checkedListBoxMod1_SelectedIndexChanged);
            // 
            // dontShowCB
            // 
            this.dontShowCB.AutoSize = true;
            this.dontShowCB.Location = new System.Drawing.Point(12, 219);
            this.dontShowCB.Name = "dontShowCB";
            this.dontShowCB.Size = new System.Drawing.Size(174, 17);
            this.dontShowCB.TabIndex = 1;
            this.dontShowCB.Text = "Zapamiętaj wybór i nie wyświetlaj";
            this.dontShowCB.UseVisualStyleBackColor = true;
            this.dontShowCB.CheckedChanged += new System.EventHandler(this.dontShowCB_CheckedChanged);
            // 
            // SyncModeForm
            // 
            this.AcceptButton = this.zakresBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(368, 289);
            this.Controls.Add(this.dontShowCB);
            this.Controls.Add(this.checkedListBoxMod1);
            this.Controls.Add(this.zakresBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SyncModeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zakres";
            this.Load += new System.EventHandler(this.SyncModeForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button zakresBtn;
        private CheckedListBoxMod checkedListBoxMod1;
        private System.Windows.Forms.CheckBox dontShowCB;
    }
}
