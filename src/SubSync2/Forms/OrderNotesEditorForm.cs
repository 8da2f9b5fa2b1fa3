using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Broker.BrokerTypes;

namespace SubSync2.Forms
{
    /// <summary>
    /// Data of OrderNotesEditorForm.ReplaceTags: the order whose values fill the templates, and
    /// the templates, which the handler replaces with the filled text.
    /// </summary>
    public class OrderNotesTagsEventArgs : EventArgs
    {
        public Order Order { get; set; }
        public string NotesTemplate { get; set; }
        public string CustomerTemplate { get; set; }
    }

    /// <summary>
    /// Edits a document-notes template: the text with the fields of the ERP and of the shop that
    /// can be put into it, and a preview of the text filled for an order. In customer mode the
    /// template is the customer's one.
    /// </summary>
    public class OrderNotesEditorForm : Form
    {
        /// <summary>
        /// Raised for the preview; the handler fills the templates in the event data.
        /// </summary>
        public event EventHandler<OrderNotesTagsEventArgs> ReplaceTags;

        /// <summary>
        /// The edited template text.
        /// </summary>
        public string notes;

        private readonly bool customerMode;
        private TextBox notesTextBox;
        private ListBox fieldsListBox;
        private TextBox previewTextBox;
        private Button insertButton;
        private Button previewButton;
        private Button okButton;
        private Button cancelButton;

        public OrderNotesEditorForm(string notes, bool customerMode, IEnumerable<IdNamePair> availableFields, IEnumerable<IdNamePair> platformTags)
        {
            InitializeComponent();
            this.notes = notes;
            this.customerMode = customerMode;
            notesTextBox.Text = notes;
            fieldsListBox.Items.AddRange((availableFields ?? new IdNamePair[0]).Concat(platformTags ?? new IdNamePair[0]).ToArray());
            Text = customerMode ? "Szablon danych klienta" : "Szablon uwag dokumentu";
        }

        private void insertButton_Click(object sender, EventArgs e)
        {
            if (fieldsListBox.SelectedItem is IdNamePair field)
            {
                string tag = field.id.StartsWith("{") ? field.id : "{" + field.id + "}";
                notesTextBox.SelectedText = tag;
                notesTextBox.Focus();
            }
        }

        private void previewButton_Click(object sender, EventArgs e)
        {
            try
            {
                OrderNotesTagsEventArgs args = new OrderNotesTagsEventArgs { Order = new Order() };
                if (customerMode) args.CustomerTemplate = notesTextBox.Text;
                else args.NotesTemplate = notesTextBox.Text;
                ReplaceTags?.Invoke(this, args);
                previewTextBox.Text = customerMode ? args.CustomerTemplate : args.NotesTemplate;
            }
            catch (Exception ex)
            {
                SOLVONIX.Helper.ErrorBox(this, ex);
            }
        }

        private void OrderNotesEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            notes = notesTextBox.Text;
        }

        private void InitializeComponent()
        {
            this.notesTextBox = new TextBox();
            this.fieldsListBox = new ListBox();
            this.previewTextBox = new TextBox();
            this.insertButton = new Button();
            this.previewButton = new Button();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // notesTextBox
            // 
            this.notesTextBox.Location = new System.Drawing.Point(12, 12);
            this.notesTextBox.Multiline = true;
            this.notesTextBox.Name = "notesTextBox";
            this.notesTextBox.ScrollBars = ScrollBars.Vertical;
            this.notesTextBox.Size = new System.Drawing.Size(360, 150);
            this.notesTextBox.TabIndex = 0;
            // 
            // fieldsListBox
            // 
            this.fieldsListBox.Location = new System.Drawing.Point(384, 12);
            this.fieldsListBox.Name = "fieldsListBox";
            this.fieldsListBox.Size = new System.Drawing.Size(240, 264);
            this.fieldsListBox.TabIndex = 1;
            this.fieldsListBox.DoubleClick += new EventHandler(this.insertButton_Click);
            // 
            // previewTextBox
            // 
            this.previewTextBox.Location = new System.Drawing.Point(12, 199);
            this.previewTextBox.Multiline = true;
            this.previewTextBox.Name = "previewTextBox";
            this.previewTextBox.ReadOnly = true;
            this.previewTextBox.ScrollBars = ScrollBars.Vertical;
            this.previewTextBox.Size = new System.Drawing.Size(360, 77);
            this.previewTextBox.TabIndex = 4;
            // 
            // insertButton
            // 
            this.insertButton.Location = new System.Drawing.Point(12, 168);
            this.insertButton.Name = "insertButton";
            this.insertButton.Size = new System.Drawing.Size(120, 25);
            this.insertButton.TabIndex = 2;
            this.insertButton.Text = "Wstaw pole";
            this.insertButton.UseVisualStyleBackColor = true;
            this.insertButton.Click += new EventHandler(this.insertButton_Click);
            // 
            // previewButton
            // 
            this.previewButton.Location = new System.Drawing.Point(138, 168);
            this.previewButton.Name = "previewButton";
            this.previewButton.Size = new System.Drawing.Size(120, 25);
            this.previewButton.TabIndex = 3;
            this.previewButton.Text = "Podgląd";
            this.previewButton.UseVisualStyleBackColor = true;
            this.previewButton.Click += new EventHandler(this.previewButton_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(468, 288);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(549, 288);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "Anuluj";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // OrderNotesEditorForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(636, 325);
            this.Controls.Add(this.notesTextBox);
            this.Controls.Add(this.fieldsListBox);
            this.Controls.Add(this.previewTextBox);
            this.Controls.Add(this.insertButton);
            this.Controls.Add(this.previewButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OrderNotesEditorForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormClosing += new FormClosingEventHandler(this.OrderNotesEditorForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
