/*
 * Edits one integer value read from SOLVONIX.Sfera.wyroznikMapowaniaKategorii. Load shows the
 * current value, or a default string when none is set, and records in nowa whether it was unset.
 * On confirm, the text is parsed as an integer. Then, inside one database transaction, up to two
 * groups of statements run, each group after a Yes/No prompt: one group when no earlier value
 * existed, another when a stored setting equals a fixed string. After the commit the new value is
 * saved to settings, the user is informed and the application restarts.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using SOLVONIX;
using System.ComponentModel;
using LorbeTor.Helpers;
using App.Resources2;

namespace SubSync2.Forms
{
    public class WyroznikMapowaniaKategoriiForm : Form
    {
        /// <summary>
        /// True when no value existed at load time; it decides whether the first prompt and its
        /// statements run.
        /// </summary>
        private bool nowa = false;

        private IContainer components = null;
        private Button buttonZatwierdz;
        private Button buttonAnuluj;
        private Label label1;
        private TextBox textBox1;
        private Label label2;

        public WyroznikMapowaniaKategoriiForm()
        {
            InitializeComponent();
        }

        private void WyroznikMapowaniaKategoriiForm_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void WyroznikMapowaniaKategoriiForm_Load(object sender, EventArgs e)
        {
            textBox1.Text = SOLVONIX.Sfera.wyroznikMapowaniaKategorii?.ToString() ?? StringTable.TextItem21();
            // Taken from HasValue rather than the text, so a default string shown in the box never
            // counts as an existing value.
            nowa = !SOLVONIX.Sfera.wyroznikMapowaniaKategorii.HasValue;
            textBox1.SelectAll();
        }

        private void buttonAnuluj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonZatwierdz_Click(object sender, EventArgs e)
        {
            // Used when the box is empty, and it is the same string that Load shows when no value
            // is set.
            string wyroznik = StringTable.TextItem21();
            try
            {
                // Convert.ToInt32 followed by ToString normalises the input, for example " +042"
                // becomes "42". Non-numeric text throws FormatException, and a value outside the
                // int range throws OverflowException, which reaches the general handler.
                if (textBox1.Text.Length > 0)
                    wyroznik = Convert.ToInt32(textBox1.Text).ToString();

                using (var sqlSrv = new SqlSrv())
                {
                    sqlSrv.BeginTransaction();
                    try
                    {
                        // Answering No skips these statements, but the value is still saved and
                        // the application still restarts.
                        if (nowa)
                        {
                            DialogResult result = Helper.MessageBox(this, StringTable.CachedString5387() + wyroznik + StringTable.CachedString5388(), null, MessageBoxIcon.Question, MessageBoxButtons.YesNo);

                            if(result == DialogResult.Yes)
                            {
                                // Each statement runs only if ObjectExists finds its table, so a
                                // missing table is skipped silently.
                                if(sqlSrv.ObjectExists(StringTable.CachedString5389(), SqlSrv.DbObjectType.U))
                                    sqlSrv.Execute(StringTable.CachedString5390() +  wyroznik + StringTable.CachedString5391());

                                if (sqlSrv.ObjectExists(StringTable.CachedString5392(), SqlSrv.DbObjectType.U))
                                    sqlSrv.Execute(StringTable.CachedString5393() + wyroznik + StringTable.CachedString5391());
                            }
                               
                        }

                        if (Settings.GetString(StringTable.sh()) == StringTable.sI())
                        {
                            // This is the previously loaded value. When it is present, the
                            // statements embed it; when it is absent, they use a fixed fragment
                            // instead.
                            int? wyroznikPozycji = SOLVONIX.Sfera.wyroznikMapowaniaKategorii;

                            DialogResult result = Helper.MessageBox(this, StringTable.CachedString5394(), null, MessageBoxIcon.Question, MessageBoxButtons.YesNo);

                            if (result == DialogResult.Yes)
                            {
                                if(sqlSrv.ObjectExists(StringTable.CachedString5395(), SqlSrv.DbObjectType.U))
                                    sqlSrv.Execute($"""{StringTable.CachedString5396()}{wyroznik}{StringTable.CachedString5397()}{(wyroznikPozycji.HasValue ? $"{StringTable.VG()}{wyroznikPozycji.Value}{StringTable.TextItem20()}" : StringTable.Ug())}{StringTable.ux()}""");
                                
                                if (sqlSrv.ObjectExists(StringTable.CachedString5398(), SqlSrv.DbObjectType.U))
                                    sqlSrv.Execute($"""{StringTable.CachedString5399()}{wyroznik}{StringTable.CachedString5397()}{(wyroznikPozycji.HasValue ? $"{StringTable.vJ()}{wyroznikPozycji.Value}{StringTable.TextItem20()}" : StringTable.Ug())}{StringTable.ux()}""");
                                
                                if(sqlSrv.ObjectExists(StringTable.CachedString5400(), SqlSrv.DbObjectType.U))
                                    sqlSrv.Execute( StringTable.CachedString5401() + wyroznik + StringTable.CachedString5402() + (wyroznikPozycji.HasValue ? $"{StringTable.VG()}{wyroznikPozycji.Value}{StringTable.TextItem20()}" : StringTable.Ug()) + StringTable.ux());
                                
                                if (sqlSrv.ObjectExists(StringTable.CachedString5403(), SqlSrv.DbObjectType.U))
                                    sqlSrv.Execute(StringTable.CachedString5404() + wyroznik + StringTable.CachedString5402() + (wyroznikPozycji.HasValue ? $"{StringTable.vJ()}{wyroznikPozycji.Value}{StringTable.TextItem20()}" : StringTable.Ug()) + StringTable.ux());
                            }
                        }

                        // If any statement throws, the catch rolls back and rethrows, so nothing
                        // below it runs: the setting is not saved and the application is not
                        // restarted.
                        sqlSrv.Commit();
                    }
                    catch
                    {
                        sqlSrv.Rollback();
                        throw;
                    }
                }

                

                // Written only after a successful commit, so the setting and the database changes
                // stay in step.
                Settings.Set(StringTable.UN(), wyroznik);

                Helper.MessageBox(this, StringTable.CachedString5405(), null, MessageBoxIcon.Information, MessageBoxButtons.OK);
                
                ApplicationHelper.RestartApp();
            }
            catch (FormatException)
            {
                // Keeps the dialog open with the text selected for another try.
                Helper.MessageBox(this, StringTable.CachedString5406(), null, MessageBoxIcon.Information, MessageBoxButtons.OK);
                textBox1.SelectAll();
            }
            catch (Exception ex)
            {
                // Catches database failures and OverflowException from parsing; the dialog stays
                // open.
                Helper.ErrorBox(this, ex);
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WyroznikMapowaniaKategoriiForm));
            buttonZatwierdz = new Button();
            buttonAnuluj = new Button();
            label1 = new Label();
            textBox1 = new TextBox();
            label2 = new Label();
            SuspendLayout();
            // 
            // buttonZatwierdz
            // 
            buttonZatwierdz.Location = new System.Drawing.Point(290, 161);
            buttonZatwierdz.Name = StringTable.agI();
            buttonZatwierdz.Size = new System.Drawing.Size(75, 23);
            buttonZatwierdz.TabIndex = 0;
            buttonZatwierdz.Text = StringTable.aeN();
            buttonZatwierdz.UseVisualStyleBackColor = true;
            buttonZatwierdz.Click += new EventHandler(buttonZatwierdz_Click);
            // 
            // buttonAnuluj
            // 
            buttonAnuluj.DialogResult = DialogResult.Cancel;
            buttonAnuluj.Location = new System.Drawing.Point(372, 161);
            buttonAnuluj.Name = StringTable.agi();
            buttonAnuluj.Size = new System.Drawing.Size(75, 23);
            buttonAnuluj.TabIndex = 1;
            buttonAnuluj.Text = StringTable.agJ();
            buttonAnuluj.UseVisualStyleBackColor = true;
            buttonAnuluj.Click += new EventHandler(buttonAnuluj_Click);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 9);
            label1.Name = StringTable.agG();
            label1.Size = new System.Drawing.Size(304, 91);
            label1.TabIndex = 2;
            label1.Text = resources.GetString(StringTable.auL());
            // 
            // textBox1
            // 
            textBox1.Location = new System.Drawing.Point(82, 121);
            textBox1.Name = StringTable.CachedString5407();
            textBox1.Size = new System.Drawing.Size(365, 20);
            textBox1.TabIndex = 3;
            textBox1.KeyPress += new KeyPressEventHandler(WyroznikMapowaniaKategoriiForm_KeyPress);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 124);
            label2.Name = StringTable.aHU();
            label2.Size = new System.Drawing.Size(54, 13);
            label2.TabIndex = 4;
            label2.Text = StringTable.CachedString5408();
            // 
            // WyroznikMapowaniaKategoriiForm
            // 
            AcceptButton = buttonZatwierdz;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonAnuluj;
            ClientSize = new System.Drawing.Size(459, 196);
            Controls.Add(label2);
            Controls.Add(textBox1);
            Controls.Add(label1);
            Controls.Add(buttonAnuluj);
            Controls.Add(buttonZatwierdz);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = StringTable.CachedString5409();
            StartPosition = FormStartPosition.CenterParent;
            Text = StringTable.CachedString5410();
            Load += new EventHandler(WyroznikMapowaniaKategoriiForm_Load);
            ResumeLayout(false);
            PerformLayout();
        }

    }
}
