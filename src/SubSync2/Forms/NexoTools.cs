/*
 * Tools dialog for the Firma Handlowa program's binaries directory. It shows the current directory
 * and can delete it, move it to a new folder, or run a reset script in the background. Every
 * action first requires administrator rights and that no process named by
 * Resources.NexoProcessName is running. FormLocker, built around the status-strip progress bar,
 * locks the form during the clean-up and reset actions. The reset runs on a BackgroundWorker that
 * updates the status label through BeginInvokeEx and watches the process count before deleting its
 * script. With DefaultAction.KatalogBinariow the dialog goes straight to choosing a directory and
 * closes itself with OK once that succeeds.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SOLVONIX;
using SOLVONIX.Helpers;
using LorbeTor.Helpers;
using static SubSync2.Properties.Resources;
using EventLog = SOLVONIX.EventLog;

namespace SubSync2.Forms
{
    public class NexoTools : Form
    {
        /// <summary>
        /// KatalogBinariow makes NexoTools_Load start the directory change at once, and a
        /// successful change then closes the dialog with OK. None leaves the dialog open and
        /// refreshes the shown path instead.
        /// </summary>
        public enum DefaultAction
        {
            None = 0,
            KatalogBinariow = 1
        }

        /// <summary>
        /// Created over progressBar in each constructor. It is locked for the clean-up and reset
        /// actions and released in a finally block or in worker_RunWorkerCompleted.
        /// </summary>
        private FormLocker FormLocker;

        /// <summary>
        /// Set only by the first constructor; the second leaves it null.
        /// </summary>
        private MainForm ParentForm;

        private DefaultAction m_defaultAction;

        private IContainer components = null;

        private Label lblOpis;
        private TextBox txtKatalogBinariow;
        private Label lblOpis2;
        private Button btnGost;
        private Button btnClean;
        private Button btnBackupReinstall;
        private FolderBrowserDialog foldDialog;
        private StatusStrip statusStripMain;
        private ToolStripProgressBar progressBar;
        private ToolStripStatusLabel statusLabel;

        /// <summary>
        /// defaultAction is only stored here and acted on later in NexoTools_Load.
        /// </summary>
        public NexoTools(MainForm parentForm, DefaultAction defaultAction = DefaultAction.None)
        {
            InitializeComponent();
            this.m_defaultAction = defaultAction;
            this.FormLocker = new FormLocker(this, progressBar);
            this.ParentForm = parentForm;
        }

        /// <summary>
        /// Same setup as the other constructor, but without a MainForm.
        /// </summary>
        public NexoTools(DefaultAction defaultAction)
        {
            InitializeComponent();
            this.m_defaultAction = defaultAction;
            this.FormLocker = new FormLocker(this, progressBar);
        }

        /// <summary>
        /// A failure while reading the directory is shown to the user, but it does not stop the
        /// default action below from running.
        /// </summary>
        private void NexoTools_Load(object sender, EventArgs e)
        {
            try
            {
                txtKatalogBinariow.Text = NexoDllImport.GetBinariesDir();
            }
            catch (Exception ex)
            {
                Helper.ErrorBox(this, ex);
            }

            // btnKatalogBinariow_Click calls back into this method only when the action is None,
            // so this call cannot recurse.
            if (m_defaultAction == DefaultAction.KatalogBinariow)
            {
                btnKatalogBinariow_Click(sender, e);
            }
        }

        /// <summary>
        /// Returns true only when no process with the configured name is running. Otherwise it
        /// tells the user to close the program and returns false.
        /// </summary>
        private bool IsClosenedFirmaHandlowa()
        {
            var processes = Process.GetProcessesByName(Properties.Resources.NexoProcessName);
            if (processes.Any())
            {
                Helper.MessageBox(this, "Firma Handlowa jest uruchomiona. Zakończ program przed operacją.", null, MessageBoxIcon.Information, MessageBoxButtons.OK);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false whenever the process is not elevated, whether or not the user chose to
        /// relaunch through ApplicationHelper.ElevateApp. The calling action therefore always stops
        /// in that case.
        /// </summary>
        private bool CheckIfAdministrator()
        {
            bool isAdmin = Helper.IsAdministrator();
            if (!isAdmin)
            {
                DialogResult dialogResult = Helper.MessageBox(this, "Operacja wymaga uruchomienia programu z prawami administratora. Uruchomić administrowanie ponownie?", null, MessageBoxIcon.Exclamation, MessageBoxButtons.OKCancel);
                if (dialogResult == DialogResult.OK)
                {
                    ApplicationHelper.ElevateApp();
                    return false;
                }
                return false;
            }
            return true;
        }

        private void btnClean_Click(object sender, EventArgs e)
        {
            // The lock is taken before the checks, so the early return and the cancel path still
            // pass through the finally block that unlocks the form.
            FormLocker.LockForm();
            try
            {
                if (!CheckIfAdministrator() || !IsClosenedFirmaHandlowa()) return;
                DialogResult dialogResult = Helper.MessageBox(this, "Na pewno kontynuować (nie będzie możliwości cofnięcia zmian)?", null, MessageBoxIcon.Question, MessageBoxButtons.YesNo);
                if (dialogResult != DialogResult.Yes)
                {
                    // Declining is turned into an exception. It ends in the catch block below,
                    // where it is logged and shown like an error.
                    throw new OperationCanceledException();
                }
                EventLog.Write("Rozpoczynam czyszczenie programu FH z: " + txtKatalogBinariow.Text + ".", EventLog.EventType.Information);
                // Deletes the directory shown in the text box together with all its contents.
                Directory.Delete(txtKatalogBinariow.Text, recursive: true);
                Helper.MessageBox(this, "Program został wyczyszczony. Zainstaluj program FH ponownie.", null, MessageBoxIcon.Information, MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, "Błąd kasowania programu Firma Handlowa");
                Helper.ErrorBox(this, ex);
            }
            finally
            {
                FormLocker.UnlockForm();
            }
        }

        private void btnKatalogBinariow_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckIfAdministrator() || !IsClosenedFirmaHandlowa()) return;
                if (Directory.Exists(txtKatalogBinariow.Text))
                {
                    foldDialog.SelectedPath = txtKatalogBinariow.Text;
                }
                DialogResult dialogResult = foldDialog.ShowDialog(this);
                if (dialogResult == DialogResult.OK && !string.IsNullOrEmpty(foldDialog.SelectedPath))
                {
                    if (foldDialog.SelectedPath.StartsWith(Environment.SpecialFolder.LocalApplicationData.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        throw new Exception(Properties.Resources.NexoTools_btnKatalogBinariow_Click_Wybrany_katalog_znajduje_się_w_katalogu_folderów_serwisowych__wybierz_katalog_w_którym_chcesz_przechowywać_pliki_aplikacji);
                    }
                    if (!Directory.Exists(foldDialog.SelectedPath))
                    {
                        Directory.CreateDirectory(foldDialog.SelectedPath);
                    }
                    else
                    {
                        // Each subdirectory path is reduced to a bare name by replacing the
                        // selected path and trimming backslashes, so it can be matched against the
                        // two allowed names below.
                        var directories = Directory.GetDirectories(foldDialog.SelectedPath).Select(i => i.Replace(foldDialog.SelectedPath, Properties.Resources.e).Trim('\\'));
                        var files = Directory.GetFiles(foldDialog.SelectedPath);
                        // An existing folder is accepted only if it holds no files and every
                        // subfolder is one of the two resource names. For example, a single
                        // subfolder matching R_R_R_R gives 1 on both sides and passes, and an
                        // empty folder gives 0 and 0 and passes. Any other subfolder makes the
                        // left count larger, so the folder is rejected.
                        if (!files.Any() && directories.Count() == (directories.Contains(Properties.Resources.R_R_R_R, StringComparer.OrdinalIgnoreCase) ? 1 : 0) + (directories.Contains(Properties.Resources.CheckForUpdatesHelper_Offline, StringComparer.OrdinalIgnoreCase) ? 1 : 0))
                        {
                        }
                        else
                        {
                            throw new Exception(Properties.Resources.v);
                        }
                    }
                    EventLog.Write("Ustawiam nowy katalog binariów programu Firma Handlowa: " + foldDialog.SelectedPath + '.', EventLog.EventType.Information);
                    // The two backup commands run against the new folder before SetBinariesDir
                    // records it. An exception there leaves the stored directory unchanged.
                    BackupReinstallProgram(foldDialog.SelectedPath);
                    NexoDllImport.SetBinariesDir(foldDialog.SelectedPath);
                    if (m_defaultAction == DefaultAction.None)
                    {
                        // Reloads the text box from NexoDllImport. Passing null is harmless here
                        // because NexoTools_Load only forwards e to this handler in
                        // KatalogBinariow mode, and this line runs only in None mode.
                        NexoTools_Load(this, null);
                    }
                    Helper.MessageBox(this, "Program został wyczyszczony. Zainstaluj program FH ponownie.", null, MessageBoxIcon.Information, MessageBoxButtons.OK);
                    if (m_defaultAction == DefaultAction.KatalogBinariow)
                    {
                        base.DialogResult = DialogResult.OK;
                        Close();
                    }
                }
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, "Błąd ustawiania nowego katalogu binariów programu Firma Handlowa");
                Helper.ErrorBox(this, ex);
            }
        }

        /// <summary>
        /// Runs two cmd invocations one after another, hidden, waiting for each to exit. Each
        /// command line is built from a resource format string with the directory as {0}.
        /// </summary>
        private void BackupReinstallProgram(string catalogBinaries)
        {
            ProcessStartHelper.StartHiddenAndWaitForExit("cmd", string.Format(Properties.Resources.NexoTools_BackupReinstallProgram__0__viewer_backup, catalogBinaries));
            ProcessStartHelper.StartHiddenAndWaitForExit("cmd", string.Format(Properties.Resources.NexoTools_BackupReinstallProgram__0__UAC_backup, catalogBinaries));
        }

        private void btnBackupReinstall_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckIfAdministrator() || !IsClosenedFirmaHandlowa()) return;
                DialogResult dialogResult = Helper.MessageBox(this, "Na pewno kontynuować (zostanie przywrócony domyślny program)?", null, MessageBoxIcon.Question, MessageBoxButtons.YesNo);
                if (dialogResult != DialogResult.Yes)
                {
                    throw new OperationCanceledException();
                }
                // The form is locked only after the checks and the confirmation pass;
                // worker_RunWorkerCompleted unlocks it.
                FormLocker.LockForm();
                var worker = new BackgroundWorker();
                worker.DoWork += worker_DoWork;
                worker.RunWorkerCompleted += worker_RunWorkerCompleted;
                worker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, "Błąd przywracania programu Firma Handlowa");
                Helper.ErrorBox(this, ex);
            }
        }

        /// <summary>
        /// Runs after worker_DoWork finishes. Because DoWork catches its own errors, this handler
        /// only unlocks the form and clears the status text.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            FormLocker.UnlockForm();
            this.BeginInvokeEx(() => { statusLabel.Text = Properties.Resources.e; });
        }

        /// <summary>
        /// Runs on the worker thread, so status label updates go through BeginInvokeEx. The script
        /// is written from resources into the assembly directory, run with Helper.PsExec, and
        /// deleted only after WaitToClosedProcess returns.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                EventLog.Write("Rozpoczynam przywracanie programu Firma Handlowa.", EventLog.EventType.Information);
                string fileGost = Path.Combine(EventLog.GetAssemblyDir(), "cleanNexo.bat");
                File.WriteAllText(fileGost, Properties.Resources.NexoClean);
                Helper.MessageBox(this, "Za chwilę zresetowany zostanie program Firma Handlowa (sprawdź pasek statusu postępu - nie odbieraj tej operacji błędem, że aplikacja przestała odpowiadać).", null, MessageBoxIcon.Information, MessageBoxButtons.OK);
                // The baseline is counted before the script starts, so a program it starts at
                // once is still seen as new.
                int processCount = Process.GetProcessesByName(Properties.Resources.NexoProcessName).Count();
                Helper.PsExec(fileGost, Properties.Resources.e, false);
                this.BeginInvokeEx(() => { statusLabel.Text = Properties.Resources.sss; });
                // Blocks this worker thread, not the UI thread, until a new program process has
                // appeared and then exited.
                WaitToClosedProcess(processCount);
                File.Delete(fileGost);
                this.BeginInvokeEx(() => { statusLabel.Text = Properties.Resources.e; });
                Helper.MessageBox(this, "Program Firma Handlowa został pomyślnie zresetowany.", null, MessageBoxIcon.Information, MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, "Błąd przywracania programu Firma Handlowa");
                Helper.ErrorBox(this, ex);
            }
        }

        /// <summary>
        /// Takes the process count from before the script started as a baseline. It first waits
        /// for the count to rise above it, then for it to fall back. If no extra process ever
        /// appears, the loop keeps waiting. Polls every 500 ms.
        /// </summary>
        private void WaitToClosedProcess(int processCount)
        {
            bool someOneProcessExist = false;
            while (true)
            {
                int currentProcessCount = Process.GetProcessesByName(Properties.Resources.NexoProcessName).Count();
                if (currentProcessCount > processCount)
                {
                    someOneProcessExist = true;
                }
                // For example, with a baseline of 1, a count of 2 sets the flag and a later count
                // of 1 ends the loop.
                if (currentProcessCount <= processCount && someOneProcessExist)
                {
                    break;
                }
                System.Threading.Thread.Sleep(500);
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
            lblOpis = new Label();
            txtKatalogBinariow = new TextBox();
            lblOpis2 = new Label();
            btnClean = new Button();
            btnBackupReinstall = new Button();
            btnGost = new Button();
            foldDialog = new FolderBrowserDialog();
            statusStripMain = new StatusStrip();
            progressBar = new ToolStripProgressBar();
            statusLabel = new ToolStripStatusLabel();
            statusStripMain.SuspendLayout();
            SuspendLayout();
            // 
            // lblOpis
            // 
            lblOpis.AutoSize = true;
            lblOpis.Location = new System.Drawing.Point(12, 14);
            lblOpis.Name = "lblOpis";
            lblOpis.Size = new System.Drawing.Size(88, 13);
            lblOpis.TabIndex = 0;
            lblOpis.Text = Properties.Resources.CurrentDirectory;
            // 
            // txtKatalogBinariow
            // 
            txtKatalogBinariow.Location = new System.Drawing.Point(106, 11);
            txtKatalogBinariow.Name = "txtKatalogBinariow";
            txtKatalogBinariow.ReadOnly = true;
            txtKatalogBinariow.Size = new System.Drawing.Size(404, 20);
            txtKatalogBinariow.TabIndex = 1;
            // 
            // lblOpis2
            // 
            lblOpis2.AutoSize = true;
            lblOpis2.Location = new System.Drawing.Point(12, 48);
            lblOpis2.Name = "lblOpis2";
            lblOpis2.Size = new System.Drawing.Size(322, 13);
            lblOpis2.TabIndex = 2;
            lblOpis2.Text = Properties.Resources.TakeOptionToMakePropperBackupReinstallProgram;
            // 
            // btnClean
            // 
            btnClean.Location = new System.Drawing.Point(153, 102);
            btnClean.Name = "btnClean";
            btnClean.Size = new System.Drawing.Size(244, 23);
            btnClean.TabIndex = 3;
            btnClean.Text = Properties.Resources.FullClean;
            btnClean.UseVisualStyleBackColor = true;
            btnClean.Click += btnClean_Click;
            // 
            // btnBackupReinstall
            // 
            btnBackupReinstall.Location = new System.Drawing.Point(153, 131);
            btnBackupReinstall.Name = "btnBackupReinstall";
            btnBackupReinstall.Size = new System.Drawing.Size(244, 23);
            btnBackupReinstall.TabIndex = 4;
            btnBackupReinstall.Text = Properties.Resources.BackupAndReinstall;
            btnBackupReinstall.UseVisualStyleBackColor = true;
            btnBackupReinstall.Click += btnBackupReinstall_Click;
            // 
            // btnGost
            // 
            btnGost.Location = new System.Drawing.Point(153, 73);
            btnGost.Name = "btnGost";
            btnGost.Size = new System.Drawing.Size(244, 23);
            btnGost.TabIndex = 5;
            btnGost.Text = Properties.Resources.ChangeDirectoryOfProgram;
            btnGost.UseVisualStyleBackColor = true;
            btnGost.Click += btnKatalogBinariow_Click;
            // 
            // foldDialog
            // 
            foldDialog.Description = Properties.Resources.SelectCatalogProgram;
            foldDialog.RootFolder = Environment.SpecialFolder.MyComputer;
            // 
            // statusStripMain
            // 
            statusStripMain.Items.AddRange(new ToolStripItem[] { progressBar, statusLabel });
            statusStripMain.Location = new System.Drawing.Point(0, 202);
            statusStripMain.Name = "statusStripMain";
            statusStripMain.Size = new System.Drawing.Size(522, 22);
            statusStripMain.SizingGrip = false;
            statusStripMain.TabIndex = 6;
            statusStripMain.Text = "statusStripMain";
            // 
            // progressBar
            // 
            progressBar.Name = "progressBar";
            progressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // statusLabel
            // 
            statusLabel.Name = "statusLabel";
            statusLabel.Size = new System.Drawing.Size(405, 17);
            statusLabel.Spring = true;
            // 
            // NexoTools
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(522, 224);
            Controls.Add(statusStripMain);
            Controls.Add(btnGost);
            Controls.Add(btnBackupReinstall);
            Controls.Add(btnClean);
            Controls.Add(lblOpis2);
            Controls.Add(txtKatalogBinariow);
            Controls.Add(lblOpis);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "NexoTools";
            StartPosition = FormStartPosition.CenterParent;
            Text = "FH";
            Load += NexoTools_Load;
            statusStripMain.ResumeLayout(false);
            statusStripMain.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
