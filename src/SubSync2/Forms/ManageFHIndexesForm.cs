/*
 * Dialog that runs one of two database operations through SqlSrv and reports how many rows were
 * affected. The IsNexo flag given to the constructor picks the SferaNexo or the SferaGT
 * implementation for both buttons. Each button writes a start entry to the log, runs its operation
 * inside a using block, then logs and shows the count and sets DialogResult to Yes or No, so the
 * caller can tell which operation ran. On failure the error is logged and shown, and the dialog
 * stays open.
 */
using SOLVONIX;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using static SubSync2.Properties.Resources;

namespace SubSync2.Forms
{
    public class ManageFHIndexesForm : Form
    {
        /// <summary>
        /// Fixed at construction. True routes both buttons to SferaNexo and false routes them to
        /// SferaGT.
        /// </summary>
        private bool IsNexo;

        private IContainer components = null;

        private Label lblOpis;
        private Button btnSfera;
        private Button btnGT;

        public ManageFHIndexesForm(bool is_nexo)
        {
            InitializeComponent();
            IsNexo = is_nexo;
        }

        private void btnSfera_Click(object sender, EventArgs e)
        {
            int RecordsProcessed = 0;

            EventLog.Write($"Wyzerowanie numeracji indeksów - początek, {nameof(IsNexo)}={IsNexo}", EventLog.EventType.Information);

            try
            {
                // The connection is disposed as soon as the operation returns, before the message
                // box is shown.
                using (SqlSrv SqlSrv = new SqlSrv())
                {
                    if (IsNexo)
                    {
                        RecordsProcessed = SferaNexo.EnsureSchema(SqlSrv);
                    }
                    else
                    {
                        RecordsProcessed = SferaGT.UpgradeSchema(SqlSrv);
                    }
                }

                string Message = $"Zmodyfikowano sekwencję numeracji indeksów wyrobów gotowych ({RecordsProcessed} pozycji).";

                EventLog.Write(Message, EventLog.EventType.Information);

                Helper.MessageBox(this, Message, null, MessageBoxIcon.Information, MessageBoxButtons.OK);

                // Yes marks the first button as the one that succeeded. Setting DialogResult also
                // closes the form when it was opened with ShowDialog.
                DialogResult = DialogResult.Yes;
            }
            catch (Exception e2)
            {
                // DialogResult is left unset here, so the dialog stays open and the user can try
                // again.
                EventLog.Write(e2, "Wyzerowanie numeracji indeksów - błąd");

                Helper.ErrorBox(this, e2);
            }
        }

        private void btnGT_Click(object sender, EventArgs e)
        {
            int RecordsProcessed = 0;

            EventLog.Write($"Wyzerowanie numeracji indeksówXL - początek, {nameof(IsNexo)}={IsNexo}", EventLog.EventType.Information);

            try
            {
                using (SqlSrv SqlSrv = new SqlSrv())
                {
                    if (IsNexo)
                    {
                        RecordsProcessed = SferaNexo.DropLegacyIndexes(SqlSrv);
                    }
                    else
                    {
                        RecordsProcessed = SferaGT.DropOldIndexes(SqlSrv);
                    }
                }

                string Message = $"Zmodyfikowano sekwencję numeracji indeksów wyrobów gotowych ({RecordsProcessed} pozycji).";

                EventLog.Write(Message, EventLog.EventType.Information);

                Helper.MessageBox(this, Message, null, MessageBoxIcon.Information, MessageBoxButtons.OK);

                // No tells the caller that this path ran, as opposed to the Yes set by
                // btnSfera_Click.
                DialogResult = DialogResult.No;
            }
            catch (Exception e2)
            {
                EventLog.Write(e2, "Wyzerowanie numeracji indeksówXL - błąd");

                Helper.ErrorBox(this, e2);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageFHIndexesForm));
            lblOpis = new Label();
            btnSfera = new Button();
            btnGT = new Button();
            SuspendLayout();
            // 
            // lblOpis
            // 
            lblOpis.Location = new System.Drawing.Point(12, 9);
            lblOpis.Name = "lblOpis";
            lblOpis.Size = new System.Drawing.Size(600, 61);
            lblOpis.TabIndex = 0;
            lblOpis.Text = resources.GetString("lblOpis.Text");
            // 
            // btnSfera
            // 
            btnSfera.Location = new System.Drawing.Point(93, 122);
            btnSfera.Name = "btnSfera";
            btnSfera.Size = new System.Drawing.Size(175, 23);
            btnSfera.TabIndex = 1;
            btnSfera.Text = "Ustaw numerację domyślnie";
            btnSfera.UseVisualStyleBackColor = true;
            btnSfera.Click += btnSfera_Click;
            // 
            // btnGT
            // 
            btnGT.Location = new System.Drawing.Point(341, 122);
            btnGT.Name = "btnGT";
            btnGT.Size = new System.Drawing.Size(175, 23);
            btnGT.TabIndex = 2;
            btnGT.Text = "Rozpocznij nową numerację";
            btnGT.UseVisualStyleBackColor = true;
            btnGT.Click += btnGT_Click;
            // 
            // ManageFHIndexesForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(624, 178);
            Controls.Add(btnGT);
            Controls.Add(btnSfera);
            Controls.Add(lblOpis);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            Name = "ManageFHIndexesForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "FIRMA Handlowa";
            ResumeLayout(false);
        }
    }
}
