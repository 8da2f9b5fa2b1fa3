/*
 * Lets the user pick one database entry from a grid that shows only verified entries unless the
 * show-all box is ticked. The constructor stores the entries and the name to preselect. Load binds
 * the grid and selects any row whose name matches that name, ignoring case. OK or a double-click
 * returns the single selected row through SelectedDatabaseEntry and closes the form with
 * DialogResult.OK.
 */
namespace LorbeTor
{
   using SOLVONIX;
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Windows.Forms;

   public class DbSelectForm : Form
   {
      public DatabaseEntry SelectedDatabaseEntry { get; private set; }

      private bool m_ShowAll;
      private IEnumerable<DatabaseEntry> m_DatabaseEntries;
      private string m_SelectedDbName;

      private System.ComponentModel.IContainer components = null;
      private Button buttonOk;
      private DataGridView dataGridView1;
      private CheckBox checkBoxShowAll;
      private DataGridViewTextBoxColumn DbName;
      private DataGridViewTextBoxColumn DbVersion;
      private DataGridViewTextBoxColumn DbConent;

      /// <summary>
      /// Builds a new sortable list on every read, so each rebind follows the current m_ShowAll.
      /// When it is false, entries with is_verified false are left out.
      /// </summary>
      private SOLVONIX.SortableBindingList<DatabaseEntry> sbl_databaseEntries => m_ShowAll
         ? new SOLVONIX.SortableBindingList<DatabaseEntry>(m_DatabaseEntries)
         : new SOLVONIX.SortableBindingList<DatabaseEntry>(m_DatabaseEntries.Where(x => x.is_verified));

      public DbSelectForm(IEnumerable<DatabaseEntry> databaseEntries, string server_name, string selected_db_name)
      {
         InitializeComponent();
         // Stays null unless OK runs with exactly one row selected, so a cancelled dialog yields
         // null.
         SelectedDatabaseEntry = null;

         this.Text += ": " + server_name;

         m_DatabaseEntries = databaseEntries;
         m_SelectedDbName = selected_db_name;

      }

      private void DbSelectForm_Load(object sender, EventArgs e)
      {
         // Columns come from the designer's DataPropertyName bindings, and auto-generation would
         // add a column for each property.
         dataGridView1.AutoGenerateColumns = false;
         dataGridView1.DataSource = sbl_databaseEntries;

         // Drops the grid's default selection, so OK stays disabled unless a row matches. A
         // matching entry that is unverified is filtered out, so nothing gets selected.
         dataGridView1.ClearSelection();
         if (!string.IsNullOrEmpty(m_SelectedDbName))
         {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
               DatabaseEntry entry = row.DataBoundItem as DatabaseEntry;
               if (0 == string.Compare(entry.db_name, m_SelectedDbName, true))
               {
                  row.Selected = true;
               }
            }
         }
      }

      private void checkBoxShowAll_CheckedChanged(object sender, EventArgs e)
      {
         m_ShowAll = checkBoxShowAll.Checked;
         // Detaching first makes the grid rebind to the newly built list. Any current selection is
         // lost.
         dataGridView1.DataSource = null;
         dataGridView1.AutoGenerateColumns = false;
         dataGridView1.DataSource = sbl_databaseEntries;
      }

      private void dataGridView1_SelectionChanged(object sender, EventArgs e)
      {
         buttonOk.Enabled = dataGridView1.SelectedRows.Count == 1;
      }

      private void buttonOk_Click(object sender, EventArgs e)
      {
         if (dataGridView1.SelectedRows.Count == 1)
         {
            SelectedDatabaseEntry = (DatabaseEntry)dataGridView1.SelectedRows[0].DataBoundItem;
            this.DialogResult = DialogResult.OK;
            this.Close();
         }
      }


      private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
      {
         // Takes the OK path, which does nothing unless exactly one row is selected.
         buttonOk_Click(null, null);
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
         this.buttonOk = new System.Windows.Forms.Button();
         this.dataGridView1 = new System.Windows.Forms.DataGridView();
         this.DbName = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.DbVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.DbConent = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.checkBoxShowAll = new System.Windows.Forms.CheckBox();
         ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
         this.SuspendLayout();
         // 
         // buttonOk
         // 
         this.buttonOk.Enabled = false;
         this.buttonOk.Location = new System.Drawing.Point(529, 340);
         this.buttonOk.Name = "buttonOk";
         this.buttonOk.Size = new System.Drawing.Size(75, 23);
         this.buttonOk.TabIndex = 0;
         this.buttonOk.Text = "OK";
         this.buttonOk.UseVisualStyleBackColor = true;
         this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
         // 
         // dataGridView1
         // 
         this.dataGridView1.AllowUserToAddRows = false;
         this.dataGridView1.AllowUserToDeleteRows = false;
         this.dataGridView1.AllowUserToResizeRows = false;
         this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DbName,
            this.DbVersion,
            this.DbConent});
         this.dataGridView1.Location = new System.Drawing.Point(12, 12);
         this.dataGridView1.MultiSelect = false;
         this.dataGridView1.Name = "dataGridView1";
         this.dataGridView1.ReadOnly = true;
         this.dataGridView1.RowHeadersVisible = false;
         this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
         this.dataGridView1.Size = new System.Drawing.Size(592, 322);
         this.dataGridView1.TabIndex = 1;
         this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
         this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
         // 
         // DbName
         // 
         this.DbName.DataPropertyName = "db_name";
         this.DbName.HeaderText = "Nazwa bazy danych";
         this.DbName.Name = "DbName";
         this.DbName.ReadOnly = true;
         this.DbName.Width = 147;
         // 
         // DbVersion
         // 
         this.DbVersion.DataPropertyName = "db_version";
         this.DbVersion.HeaderText = "Wersja";
         this.DbVersion.Name = "DbVersion";
         this.DbVersion.ReadOnly = true;
         this.DbVersion.Width = 148;
         // 
         // DbConent
         // 
         this.DbConent.DataPropertyName = "db_content";
         this.DbConent.FillWeight = 200F;
         this.DbConent.HeaderText = "Firma";
         this.DbConent.Name = "DbConent";
         this.DbConent.ReadOnly = true;
         this.DbConent.Width = 294;
         // 
         // checkBoxShowAll
         // 
         this.checkBoxShowAll.AutoSize = true;
         this.checkBoxShowAll.Location = new System.Drawing.Point(12, 346);
         this.checkBoxShowAll.Name = "checkBoxShowAll";
         this.checkBoxShowAll.Size = new System.Drawing.Size(189, 17);
         this.checkBoxShowAll.TabIndex = 2;
         this.checkBoxShowAll.Text = "Pokaż wszystkie bazy na serwerze";
         this.checkBoxShowAll.UseVisualStyleBackColor = true;
         this.checkBoxShowAll.CheckedChanged += new System.EventHandler(this.checkBoxShowAll_CheckedChanged);
         // 
         // DbSelectForm
         // 
         this.AcceptButton = this.buttonOk;
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(616, 375);
         this.Controls.Add(this.checkBoxShowAll);
         this.Controls.Add(this.dataGridView1);
         this.Controls.Add(this.buttonOk);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.Icon = LorbeTor.Properties.Resources.solvonix;
         this.MaximizeBox = false;
         this.Name = "DbSelectForm";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "Wybór bazy danych";
         this.Load += new System.EventHandler(this.DbSelectForm_Load);
         ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
