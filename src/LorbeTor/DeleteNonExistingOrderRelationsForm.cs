/*
 * Runs the removal of links between documents and orders that no longer exist, on a background
 * thread, and shows progress in a label. The button disables the controls and raises
 * DeleteRelations_Run off the UI thread, passing the shop-check flag. The subscriber does the work
 * and may call ReportProgress from any thread, since the label is updated on the UI thread. On
 * success the form closes with OK. If the handler throws, the error is shown and the controls are
 * enabled again.
 */
namespace LorbeTor
{
   using System;
   using System.Windows.Forms;

   public class DeleteNonExistingOrderRelationsForm : Form
   {
      public event EventHandler<bool> DeleteRelations_Run;

      private System.ComponentModel.IContainer components = null;
      private Label label1;
      private CheckBox chkShopOrders;
      private Button buttonRunRelationsDelete;
      private Label lblProgress;

      public DeleteNonExistingOrderRelationsForm()
      {
         InitializeComponent();
      }

      private void chkShopOrders_CheckedChanged(object sender, EventArgs e)
      {
         // Ticking asks for confirmation, and any answer but OK unticks the box. Unticking raises
         // this handler again with Checked false, so no second prompt appears.
         if (chkShopOrders.Checked && DialogResult.OK != MsgBox.Show(this, "Sprawdzenie zamówień po stronie sklepu może zająć nawet kilka godzin i być obciążające dla sklepu.", null, MessageBoxIcon.Warning, MessageBoxButtons.OKCancel))
         {
            chkShopOrders.Checked = false;
         }
      }

      private void buttonRunRelationsDelete_Click(object sender, EventArgs e)
      {
         System.ComponentModel.BackgroundWorker backgroundWorker = new System.ComponentModel.BackgroundWorker();
         backgroundWorker.DoWork += backgroundWorker_DoWork;
         backgroundWorker.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;
         chkShopOrders.Enabled = false;
         buttonRunRelationsDelete.Enabled = false;
         // The checkbox state is captured now, so it is fixed for the whole run.
         backgroundWorker.RunWorkerAsync(chkShopOrders.Checked);
      }

      private void backgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
      {
         this.RunOnUiThread(() =>
         {
            // Result is true only when the handler returned without throwing. Otherwise it stays
            // null and the form reopens for another try.
            if ((e.Result is bool) && (bool)e.Result)
            {
               MsgBox.Show(this, "Operacja zakończona", null, MessageBoxIcon.Information);
               this.DialogResult = DialogResult.OK;
               this.Close();
            }
            else
            {
               chkShopOrders.Enabled = true;
               buttonRunRelationsDelete.Enabled = true;
               lblProgress.Visible = false;
            }
         });
      }

      private void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
      {
         try
         {
            DeleteRelations_Run?.Invoke(this, (bool)e.Argument);
            e.Result = true;
         }
         catch (Exception ex)
         {
            // Catching here leaves Result unset, which the completion handler treats as failure.
            MsgBox.Show(this, ex.Message, "Błąd", MessageBoxIcon.Error);
         }
      }

      public void ReportProgress(int current, int total, string description)
      {
         this.RunOnUiThread(() =>
         {
            if (!lblProgress.Visible) lblProgress.Visible = true;

            int percent = 0;
            if (total > 0)
            {
               // Decimal division avoids integer truncation before scaling. For example, 1 of 3
               // gives 33 and 3 of 3 gives 100.
               percent = (int)(((decimal)current / (decimal)total) * 100);
            }
            string text = $"{description}: {current} z {total} ({percent}%)";
            // With both values zero there is no count to show, so only the description with an
            // ellipsis appears.
            if (current == total && total == 0)
            {
               text = description + "...";
            }
            // Skips the assignment when the text has not changed.
            if (lblProgress.Text != text) lblProgress.Text = text;
         });
      }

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
         this.label1 = new System.Windows.Forms.Label();
         this.chkShopOrders = new System.Windows.Forms.CheckBox();
         this.buttonRunRelationsDelete = new System.Windows.Forms.Button();
         this.lblProgress = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // label1
         // 
         this.label1.Location = new System.Drawing.Point(12, 9);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(489, 39);
         this.label1.TabIndex = 0;
         this.label1.Text = "Ta funkcja pozwala usunąć powiązania pomiędzy dokumentami a zamówieniami, które już nie istnieją (np. zamówienie lub dokument został usunięty).";
         // 
         // chkShopOrders
         // 
         this.chkShopOrders.AutoSize = true;
         this.chkShopOrders.Location = new System.Drawing.Point(15, 51);
         this.chkShopOrders.Name = "checkBoxCheckShopOrders";
         this.chkShopOrders.Size = new System.Drawing.Size(237, 17);
         this.chkShopOrders.TabIndex = 1;
         this.chkShopOrders.Text = "Sprawdź także zamówienia po stronie sklepu";
         this.chkShopOrders.UseVisualStyleBackColor = true;
         this.chkShopOrders.CheckedChanged += new System.EventHandler(this.chkShopOrders_CheckedChanged);
         // 
         // buttonRunRelationsDelete
         // 
         this.buttonRunRelationsDelete.Location = new System.Drawing.Point(118, 148);
         this.buttonRunRelationsDelete.Name = "button1";
         this.buttonRunRelationsDelete.Size = new System.Drawing.Size(285, 23);
         this.buttonRunRelationsDelete.TabIndex = 2;
         this.buttonRunRelationsDelete.Text = "Uruchom usuwanie nieistniejących powiązań";
         this.buttonRunRelationsDelete.UseVisualStyleBackColor = true;
         this.buttonRunRelationsDelete.Click += new System.EventHandler(this.buttonRunRelationsDelete_Click);
         // 
         // lblProgress
         // 
         this.lblProgress.AutoSize = true;
         this.lblProgress.Location = new System.Drawing.Point(12, 95);
         this.lblProgress.Name = "label2";
         this.lblProgress.Size = new System.Drawing.Size(35, 13);
         this.lblProgress.TabIndex = 3;
         this.lblProgress.Text = "label2";
         this.lblProgress.Visible = false;
         // 
         // DeleteNonExistingOrderRelationsForm
         // 
         this.AcceptButton = this.buttonRunRelationsDelete;
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(513, 183);
         this.Controls.Add(this.lblProgress);
         this.Controls.Add(this.buttonRunRelationsDelete);
         this.Controls.Add(this.chkShopOrders);
         this.Controls.Add(this.label1);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "DeleteNonExistingOrderRelationsForm";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "Usuwanie nieistniejących powiązań zamówień";
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
