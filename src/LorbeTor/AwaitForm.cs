using System;
using System.Threading;
using System.Windows.Forms;

namespace LorbeTor
{
    /// <summary>
    /// Wait window. Shown with Show it only tells the user to wait; RunAsyncAction runs Action on
    /// a worker thread while the window is shown modally, and closes it when the work ends.
    /// </summary>
    public class AwaitForm : Form
    {
        public event System.Action Action;
        /// <summary>
        /// Raised on the calling thread, after the window closed, when Action threw.
        /// </summary>
        public event EventHandler<Exception> Error;

        /// <summary>
        /// With aborting supported the window has an abort button; closing the window then stops
        /// the work and RunAsyncAction returns without raising Error.
        /// </summary>
        public bool SupportsAborting { get; set; } = true;

        private bool finished = true;

        private Label labelText;
        private ProgressBar progressBar;
        private Button buttonAbort;

        public AwaitForm(string text)
        {
            InitializeComponent();
            labelText.Text = text;
        }

        public void RunAsyncAction(IWin32Window owner)
        {
            Exception error = null;
            bool aborted = false;
            finished = false;
            var worker = new Thread(() =>
            {
                try
                {
                    Action?.Invoke();
                }
                catch (ThreadAbortException)
                {
                    Thread.ResetAbort();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    if (!aborted)
                        BeginInvoke(new System.Action(() =>
                        {
                            finished = true;
                            Close();
                        }));
                }
            });
            worker.IsBackground = true;

            EventHandler start = (s, e) => worker.Start();
            Shown += start;
            buttonAbort.Visible = SupportsAborting;
            ShowDialog(owner);
            Shown -= start;

            if (!finished)
            {
                // Closed by the user before the work ended: the work is stopped.
                aborted = true;
                worker.Abort();
                finished = true;
                return;
            }

            if (error != null)
            {
                Error?.Invoke(this, error);
            }
        }

        private void AwaitForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!finished && !SupportsAborting && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }

        private void buttonAbort_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.labelText = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelText
            // 
            this.labelText.Location = new System.Drawing.Point(12, 9);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(336, 34);
            this.labelText.TabIndex = 0;
            this.labelText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 46);
            this.progressBar.MarqueeAnimationSpeed = 30;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(336, 18);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 1;
            // 
            // buttonAbort
            // 
            this.buttonAbort.Location = new System.Drawing.Point(273, 72);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(75, 23);
            this.buttonAbort.TabIndex = 2;
            this.buttonAbort.Text = "Przerwij";
            this.buttonAbort.UseVisualStyleBackColor = true;
            this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
            // 
            // AwaitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 104);
            this.ControlBox = false;
            this.Controls.Add(this.buttonAbort);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AwaitForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Proszę czekać";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AwaitForm_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
