/*
 * Edits a saved list of items, each pairing a status and a payment choice with a flag, as rows of
 * three combo boxes in a grid. The constructor fills the combo columns' data sources. Form_Load
 * reads the stored FlagMapping from SOLVONIX.Settings and adds one row per usable item. OK checks
 * that every row has all three cells set, rebuilds the whole mapping from the grid and writes it
 * back under the same settings key. Cancel closes the form with DialogResult.Cancel and saves
 * nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using SubSync2.Properties;

using SOLVONIX;

using App.Resources2;

namespace SubSync2.Forms
{
    public class FlagMappingForm : Form
    {
        /// <summary>
        /// Set on load, then replaced by a new instance on OK, so edits never change the loaded
        /// object.
        /// </summary>
        private FlagMapping mapping;

        /// <summary>
        /// The status and payment lists start with an AnyID entry ahead of the caller's items. The
        /// flag list has no such entry.
        /// </summary>
        private List<IdNamePair> statuses;
        private List<IdNamePair> payments;
        private List<IdNamePair> flags;

        private Button btnOK;
        private Button btnCancel;
        private DataGridView dgvMapping;
        private DataGridViewComboBoxColumn colStatus;
        private DataGridViewComboBoxColumn colPayment;
        private DataGridViewComboBoxColumn colFlag;
        private DataGridViewLinkColumn colDelete;
        private IContainer components = null;

        public FlagMappingForm(IEnumerable<IdNamePair> statuses, IEnumerable<IdNamePair> payments, IEnumerable<IdNamePair> flags)
        {
            InitializeComponent();

            this.statuses = new List<IdNamePair>();
            this.statuses.Add(new IdNamePair(FlagMapping.FlagMappingItem.AnyID, StringTable.ZD()));
            this.statuses.AddRange(statuses);

            this.payments = new List<IdNamePair>();
            this.payments.Add(new IdNamePair(FlagMapping.FlagMappingItem.AnyID, StringTable.aUh()));
            this.payments.AddRange(payments);

            this.flags = new List<IdNamePair>(flags);

            // Each column is bound to its list, so a cell's Value holds an item's value member,
            // which the OK handler matches back against id.
            colStatus.MaxDropDownItems = 80;
            colStatus.DataSource = this.statuses;
            colStatus.ValueMember = StringTable.aUI();
            colStatus.DisplayMember = StringTable.uC();

            colPayment.MaxDropDownItems = 80;
            colPayment.DataSource = this.payments;
            colPayment.ValueMember = StringTable.aUI();
            colPayment.DisplayMember = StringTable.uC();

            colFlag.MaxDropDownItems = 80;
            colFlag.DataSource = this.flags;
            colFlag.ValueMember = StringTable.aUI();
            colFlag.DisplayMember = StringTable.uC();
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // A null result means nothing usable is stored, so an empty mapping is used instead.
            mapping = SOLVONIX.Settings.GetObject<FlagMapping>(StringTable.Um());

            if (mapping == null)
            {
                mapping = new FlagMapping();
            }

            foreach (FlagMapping.FlagMappingItem item in mapping.items)
            {
                // Items whose status, payment or flag is not found in the current lists get no
                // row. Pressing OK then leaves them out of the saved mapping.
                if (statuses.Contains(item.status) && payments.Contains(item.payment) && flags.Contains(item.flag))
                {
                    dgvMapping.Rows.Add(new object[] { item.status.id, item.payment.id, item.flag.id });
                }
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            if(VerifyData())
            {
                List<FlagMapping.FlagMappingItem> itemsToSave = new List<FlagMapping.FlagMappingItem>();
                // Count - 1 skips the grid's trailing new-row placeholder.
                for (int i = 0; i < dgvMapping.Rows.Count - 1; i++)
                {
                    DataGridViewRow row = dgvMapping.Rows[i];
                    FlagMapping.FlagMappingItem item = new FlagMapping.FlagMappingItem();

                    // Cell values are matched to ids ignoring case. A value with no match gives
                    // null, and that row is dropped from the save without a message.
                    item.status = statuses.Where(x => string.Compare(x.id, row.Cells[colStatus.Index].Value?.ToString(), true) == 0).FirstOrDefault();
                    item.payment = payments.Where(x => string.Compare(x.id, row.Cells[colPayment.Index].Value?.ToString(), true) == 0).FirstOrDefault();
                    item.flag = flags.Where(x => string.Compare(x.id, row.Cells[colFlag.Index].Value?.ToString(), true) == 0).FirstOrDefault();

                    if (item.status != null && item.payment != null && item.flag != null)
                    {
                        itemsToSave.Add(item);
                    }
                }

                mapping = new FlagMapping();
                mapping.items = itemsToSave.ToArray();
                SOLVONIX.Settings.Set(StringTable.Um(), mapping);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private bool VerifyData()
        {
            List<string> errors = new List<string>();

            // Each row with empty cells adds one line listing its missing columns. Rows are
            // numbered from 1, so index 0 is reported as row 1.
            for (int i = 0; i < dgvMapping.Rows.Count - 1; i++)
            {
                List<string> errorsOnRow = new List<string>();

                DataGridViewRow row = dgvMapping.Rows[i];

                if (row.Cells[colStatus.Index].Value == null)
                {
                    errorsOnRow.Add(StringTable.aUi());
                }

                if (row.Cells[colPayment.Index].Value == null)
                {
                    errorsOnRow.Add(StringTable.aUJ());
                }

                if (row.Cells[colFlag.Index].Value == null)
                {
                    errorsOnRow.Add(StringTable.aUj());
                }

                if (errorsOnRow.Any())
                {
                    errors.Add(StringTable.aUK() + (i + 1) + StringTable.aUk() + string.Join(StringTable.rQ(), errorsOnRow));
                }
            }

            if(errors.Any())
            {
                // All row messages are shown together, and the form stays open.
                Helper.MessageBox(this, string.Join(StringTable.TextItem9(), errors), StringTable.aUL(), MessageBoxIcon.Information, MessageBoxButtons.OK);
                return false;
            }

            return true;
        }

        private void dgvMapping_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Every row, not only the added ones, gets its delete link text set again. This also
            // covers the new-row placeholder.
            foreach (DataGridViewRow row in dgvMapping.Rows)
            {
                row.Cells[colDelete.Index].Value = StringTable.aci();
            }
        }

        private void dgvMapping_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == colDelete.Index)
            {
                // A negative RowIndex is the header row.
                if (e.RowIndex >= 0)
                {
                    try
                    {
                        // Any exception from RemoveAt is ignored and the row stays.
                        dgvMapping.Rows.RemoveAt(e.RowIndex);
                    }
                    catch { }
                }
            }
        }

        private void dgvMapping_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // This keeps the grid from throwing when a cell's value is not found in its column's
            // data source.
            e.ThrowException = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnCancel's DialogResult and the form's CancelButton close the dialog without any code.
        /// btnOK only closes it through OKButton_Click once VerifyData passes.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.dgvMapping = new DataGridView();
            this.colStatus = new DataGridViewComboBoxColumn();
            this.colPayment = new DataGridViewComboBoxColumn();
            this.colFlag = new DataGridViewComboBoxColumn();
            this.colDelete = new DataGridViewLinkColumn();
            ((ISupportInitialize)(this.dgvMapping)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(672, 373);
            this.btnOK.Name = StringTable.agI();
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = StringTable.aeN();
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(753, 373);
            this.btnCancel.Name = StringTable.agi();
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = StringTable.agJ();
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // dgvMapping
            // 
            this.dgvMapping.AllowUserToResizeRows = false;
            this.dgvMapping.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvMapping.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMapping.Columns.AddRange(new DataGridViewColumn[] { this.colStatus, this.colPayment, this.colFlag, this.colDelete});
            this.dgvMapping.Location = new System.Drawing.Point(12, 12);
            this.dgvMapping.Name = StringTable.aUl();
            this.dgvMapping.Size = new System.Drawing.Size(816, 355);
            this.dgvMapping.TabIndex = 2;
            this.dgvMapping.CellContentClick += new DataGridViewCellEventHandler(this.dgvMapping_CellContentClick);
            this.dgvMapping.DataError += new DataGridViewDataErrorEventHandler(this.dgvMapping_DataError);
            this.dgvMapping.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgvMapping_RowsAdded);
            // 
            // colStatus
            // 
            this.colStatus.HeaderText = StringTable.xt();
            this.colStatus.Name = StringTable.aTb();
            // 
            // colPayment
            // 
            this.colPayment.HeaderText = StringTable.aUM();
            this.colPayment.Name = StringTable.aUm();
            // 
            // colFlag
            // 
            this.colFlag.HeaderText = StringTable.aUN();
            this.colFlag.Name = StringTable.aUn();
            // 
            // colDelete
            // 
            this.colDelete.HeaderText = StringTable.TextItem21();
            this.colDelete.Name = StringTable.aUO();
            this.colDelete.ReadOnly = true;
            this.colDelete.Resizable = DataGridViewTriState.True;
            this.colDelete.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // FlagMappingForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(840, 407);
            this.Controls.Add(this.dgvMapping);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = Resources.subsync;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.aUo();
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringTable.aUP();
            this.Load += new EventHandler(this.Form_Load);
            ((ISupportInitialize)(this.dgvMapping)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
