using System;
using System.Windows.Forms;

namespace LorbeTor
{
    /// <summary>
    /// Small search window over a text box: each "Znajdź" selects the next occurrence of the
    /// phrase after the current selection, wrapping to the start, ignoring case.
    /// </summary>
    public class SearchTbForm : Form
    {
        public TextBoxBase searchTextBox;

        private TextBox textBoxPhrase;
        private Button buttonFind;

        public SearchTbForm()
        {
            InitializeComponent();
        }

        private void buttonFind_Click(object sender, EventArgs e)
        {
            string phrase = textBoxPhrase.Text;
            if (searchTextBox == null || string.IsNullOrEmpty(phrase))
                return;

            string text = searchTextBox.Text;
            int start = Math.Min(searchTextBox.SelectionStart + searchTextBox.SelectionLength, text.Length);
            int index = text.IndexOf(phrase, start, StringComparison.CurrentCultureIgnoreCase);
            if (index < 0)
                index = text.IndexOf(phrase, 0, StringComparison.CurrentCultureIgnoreCase);

            if (index < 0)
            {
                MsgBox.Show(this, "Nie znaleziono: " + phrase, Text, MessageBoxIcon.Information);
                return;
            }

            searchTextBox.Select(index, phrase.Length);
            searchTextBox.ScrollToCaret();
            searchTextBox.Focus();
        }

        private void InitializeComponent()
        {
            this.textBoxPhrase = new System.Windows.Forms.TextBox();
            this.buttonFind = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxPhrase
            // 
            this.textBoxPhrase.Location = new System.Drawing.Point(12, 12);
            this.textBoxPhrase.Name = "textBoxPhrase";
            this.textBoxPhrase.Size = new System.Drawing.Size(260, 20);
            this.textBoxPhrase.TabIndex = 0;
            // 
            // buttonFind
            // 
            this.buttonFind.Location = new System.Drawing.Point(278, 10);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(75, 23);
            this.buttonFind.TabIndex = 1;
            this.buttonFind.Text = "Znajdź";
            this.buttonFind.UseVisualStyleBackColor = true;
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            // 
            // SearchTbForm
            // 
            this.AcceptButton = this.buttonFind;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(365, 45);
            this.Controls.Add(this.buttonFind);
            this.Controls.Add(this.textBoxPhrase);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SearchTbForm";
            this.ShowInTaskbar = false;
            this.Text = "Szukaj";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
