/*
 * Lists the SQL Server sessions on the configured database in a grid and lets the user end the
 * selected sessions or all of them. Each load runs on a BackgroundWorker. Worker_DoWork calls
 * StartLoading to switch the bar to marquee, queries the sessions into the shared sessions field
 * and shows them through ShowSessions, which restarts the one-second timer. The timer counts
 * secondsLeft down and reloads at zero. Clicking the progress bar pauses or resumes that
 * countdown, and both kill handlers reload once they finish.
 */
using SOLVONIX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SubSync2.Properties;
using SubSync2.BLL;

namespace SubSync2.Forms
{
	public class DbConnectionListForm : Form
	{
		SortableBindingList<SessionInfo> sessions;
		Timer refreshTimer;
		/// <summary>
		/// Seconds between automatic reloads; this is also the progress bar's maximum.
		/// </summary>
		const int RefreshInterval = 30;
		int secondsLeft = RefreshInterval;
		int processId = Process.GetCurrentProcess().Id;
		DataGridView dgv;
		StatusStrip statusStrip;
		ToolStripProgressBar pbRefresh;
		DataGridViewTextBoxColumn colHost;
		DataGridViewTextBoxColumn colLoginName;
		DataGridViewTextBoxColumn colApplication;
		DataGridViewTextBoxColumn colHostProcess;
		ToolStripStatusLabel lblPid;
		ContextMenuStrip contextMenuStrip;
		ToolStripMenuItem killToolStripMenuItem;
		System.ComponentModel.IContainer components = null;
		ToolStripStatusLabel llblKillAll;

		public DbConnectionListForm()
		{
			InitializeComponent();
			lblPid.Text = "SubSync 2.16.2.1 ● PID=" + processId;

			// Adding the timer to components lets Dispose release it. It stays off until
			// ShowSessions enables it after a load.
			refreshTimer = new Timer(components);
			refreshTimer.Interval = 1000;
			refreshTimer.Tick += RefreshTimer_Tick;
		}

		/// <summary>
		/// Each tick lowers the count by one. Starting from 30, the thirtieth tick reaches 0 and
		/// reloads, and RefreshConnections then stops the timer and resets the count.
		/// </summary>
		private void RefreshTimer_Tick(object sender, EventArgs e)
		{
			this.BeginInvokeEx(() => UpdateProgress());

			secondsLeft--;
			if (secondsLeft == 0)
				RefreshConnections();
		}

		private void DbConnectionListForm_Load(object sender, EventArgs e)
		{
			RefreshConnections();
		}

		/// <summary>
		/// The timer is disabled before the worker starts, so no tick can start a second load while
		/// the query runs. Only ShowSessions turns it back on.
		/// </summary>
		private void RefreshConnections()
		{
			refreshTimer.Enabled = false;
			secondsLeft = RefreshInterval;
			BackgroundWorker bw = new BackgroundWorker();
			bw.DoWork += Worker_DoWork;
			bw.RunWorkerCompleted += Worker_RunWorkerCompleted;
			bw.RunWorkerAsync();
		}

		private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this.BeginInvokeEx(() => StopLoading());
		}

		/// <summary>
		/// Brackets a name and doubles each closing bracket, so "a]b" becomes "[a]]b]"; null gives
		/// "[]".
		/// </summary>
		private static string QuoteName(string name)
		{
			return "[" + (name ?? "").Replace("]", "]]") + "]";
		}

		/// <summary>
		/// Runs on the worker thread, so every grid or bar change goes through InvokeEx.
		/// </summary>
		private void Worker_DoWork(object sender, DoWorkEventArgs e)
		{
			this.InvokeEx(() => StartLoading());
			try
			{
				using (SqlSrv db = new SqlSrv())
				{
					var v = Sfera.ParsujWersje(SOLVONIX.Settings.GetString("db_version"));

					var q = "";
					// Both queries return the same five columns. The other branch returns a
					// constant 0 as HOSTPROCESS, so its rows show 0 in that column.
					if (v == WersjaSubiekta.NEXO)
						q = "SELECT p.HOST_NAME, p.LOGIN_NAME, p.PROGRAM_NAME, p.HOSTPROCESS, p.SPID FROM sys.sysprocesses p WHERE p.DBID = DB_ID(" + SqlSrv.Escape(SOLVONIX.Settings.GetString("db_name")) + ");";
					else
						q = "SELECT s.host_name AS HOST_NAME, s.login_name AS LOGIN_NAME, s.program_name AS PROGRAM_NAME, 0 AS HOSTPROCESS, c.session_id AS SPID " +
							" FROM " + QuoteName(SOLVONIX.Settings.GetString("db_name")) + ".sys.dm_exec_connections as c" +
							" JOIN " + QuoteName(SOLVONIX.Settings.GetString("db_name")) + ".sys.dm_exec_sessions as s ON c.session_id = s.session_id WHERE DB_NAME(s.database_id) = " + SqlSrv.Escape(SOLVONIX.Settings.GetString("db_name")) + ";";

					var res = db.Query(q);
					// Null columns become "" or 0. Rows are ordered by Host, the part after the
					// last '@'.
					sessions = new SortableBindingList<SessionInfo>(res.Select(d => new SessionInfo
					{
						_Host = SqlSrv.Coalesce(d["HOST_NAME"], "").Trim(),
						LoginName = SqlSrv.Coalesce(d["LOGIN_NAME"], "").Trim(),
						Application = SqlSrv.Coalesce(d["PROGRAM_NAME"], "").Trim(),
						HostProcess = SqlSrv.Coalesce(d["HOSTPROCESS"], 0),
						Spid = SqlSrv.Coalesce(d["SPID"], 0)
					}).OrderBy(d => d.Host));
				}

				if (sessions != null)
					this.InvokeEx(() => ShowSessions());
			}
			catch (Exception x)
			{
				// On failure ShowSessions is skipped, so the timer stays off until the bar is
				// clicked or a kill reloads the list.
				SOLVONIX.EventLog.Write(x);
				Helper.ErrorBox(this, x);
			}
		}

		/// <summary>
		/// Sends KILL for the SPID of each selected row over one connection. A failing SPID is
		/// logged with its number and the loop moves on. The finally block reloads even if the
		/// connection could not open.
		/// </summary>
		private void KillToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				List<string> errors = new List<string>();

				using (SqlSrv db = new SqlSrv())
				{
					foreach (DataGridViewRow row in dgv.SelectedRows)
					{
						var v = row.DataBoundItem as SessionInfo;
						try
						{
							db.Execute($"KILL {v.Spid}");
						}
						catch (Exception x)
						{
							SOLVONIX.EventLog.Write(x, $"Killing SPID: {v.Spid}");
							errors.Add($"{v.Spid}: {x.Message}");
						}
					}
				}
			}
			catch (Exception x)
			{
				Helper.ErrorBox(this, x);
			}
			finally
			{
				RefreshConnections();
			}
		}

		/// <summary>
		/// Pausing keeps secondsLeft, so resuming continues the countdown where it stopped.
		/// </summary>
		private void PbRefresh_Click(object sender, EventArgs e)
		{
			refreshTimer.Enabled = !refreshTimer.Enabled;
		}

		/// <summary>
		/// Does the same as the selected-row kill, but over every row in the grid.
		/// </summary>
		private void LlblKillAll_Click(object sender, EventArgs e)
		{
			try
			{
				List<string> errors = new List<string>();

				using (SqlSrv db = new SqlSrv())
				{
					foreach (DataGridViewRow row in dgv.Rows)
					{
						var v = row.DataBoundItem as SessionInfo;
						try
						{
							db.Execute($"KILL {v.Spid}");
						}
						catch (Exception x)
						{
							SOLVONIX.EventLog.Write(x, $"Killing SPID: {v.Spid}");
							errors.Add($"{v.Spid}: {x.Message}");
						}
					}
				}
			}
			catch (Exception x)
			{
				Helper.ErrorBox(this, x);
			}
			finally
			{
				RefreshConnections();
			}
		}

		/// <summary>
		/// The grid binds these properties by name through each column's DataPropertyName.
		/// </summary>
		class SessionInfo
		{
			public string _Host { get; set; }
			public string Host
			{
				// Returns the text after the last '@', so "x@PC1" gives "PC1"; a name without '@'
				// is returned whole.
				get { return _Host?.Split('@').Last(); }
				set { _Host = value; }
			}
			public string LoginName { get; set; }
			public string Application { get; set; }
			public int HostProcess { get; set; }
			public int Spid { get; set; }
		}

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
			this.components = new System.ComponentModel.Container();
			this.dgv = new System.Windows.Forms.DataGridView();
			this.colHost = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colLoginName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colApplication = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colHostProcess = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.killToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.pbRefresh = new System.Windows.Forms.ToolStripProgressBar();
			this.lblPid = new System.Windows.Forms.ToolStripStatusLabel();
			this.llblKillAll = new System.Windows.Forms.ToolStripStatusLabel();
			((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
			this.contextMenuStrip.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// dgv
			// 
			this.dgv.AllowUserToAddRows = false;
			this.dgv.AllowUserToDeleteRows = false;
			this.dgv.AllowUserToResizeRows = false;
			this.dgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colHost,
            this.colLoginName,
            this.colApplication,
            this.colHostProcess});
			this.dgv.ContextMenuStrip = this.contextMenuStrip;
			this.dgv.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgv.Location = new System.Drawing.Point(0, 0);
			this.dgv.Name = "dgv";
			this.dgv.ReadOnly = true;
			this.dgv.RowHeadersVisible = false;
			this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgv.Size = new System.Drawing.Size(1011, 561);
			this.dgv.TabIndex = 0;
			// 
			// Host
			// 
			this.colHost.DataPropertyName = "Host";
			this.colHost.FillWeight = 200F;
			this.colHost.HeaderText = "Station";
			this.colHost.Name = "Host";
			this.colHost.ReadOnly = true;
			// 
			// LoginName
			// 
			this.colLoginName.DataPropertyName = "LoginName";
			this.colLoginName.HeaderText = "Login";
			this.colLoginName.Name = "LoginName";
			this.colLoginName.ReadOnly = true;
			// 
			// Application
			// 
			this.colApplication.DataPropertyName = "Application";
			this.colApplication.FillWeight = 150F;
			this.colApplication.HeaderText = "Application";
			this.colApplication.Name = "Application";
			this.colApplication.ReadOnly = true;
			// 
			// HostProcess
			// 
			this.colHostProcess.DataPropertyName = "HostProcess";
			this.colHostProcess.HeaderText = "HostProcess";
			this.colHostProcess.Name = "HostProcess";
			this.colHostProcess.ReadOnly = true;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.killToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip1";
			this.contextMenuStrip.Size = new System.Drawing.Size(111, 26);
			// 
			// killToolStripMenuItem
			// 
			this.killToolStripMenuItem.Name = "killToolStripMenuItem";
			this.killToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
			this.killToolStripMenuItem.Text = "Zakończ";
			this.killToolStripMenuItem.Click += new System.EventHandler(this.KillToolStripMenuItem_Click);
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pbRefresh,
            this.lblPid,
            this.llblKillAll});
			this.statusStrip.Location = new System.Drawing.Point(0, 561);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new System.Drawing.Size(1011, 22);
			this.statusStrip.SizingGrip = false;
			this.statusStrip.TabIndex = 1;
			this.statusStrip.Text = "statusStrip";
			// 
			// pbRefresh
			// 
			this.pbRefresh.Name = "pbRefresh";
			this.pbRefresh.Size = new System.Drawing.Size(100, 16);
			this.pbRefresh.Click += new System.EventHandler(this.PbRefresh_Click);
			// 
			// lblPid
			// 
			this.lblPid.Name = "lblPid";
			this.lblPid.Size = new System.Drawing.Size(761, 17);
			this.lblPid.Spring = true;
			this.lblPid.Text = "lblPid";
			// 
			// llblKillAll
			// 
			this.llblKillAll.IsLink = true;
			this.llblKillAll.Name = "llblKillAll";
			this.llblKillAll.Size = new System.Drawing.Size(102, 17);
			this.llblKillAll.Text = "Zamknij wszystkie";
			this.llblKillAll.Click += new System.EventHandler(this.LlblKillAll_Click);
			// 
			// DbConnectionListForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1011, 583);
			this.Controls.Add(this.dgv);
			this.Controls.Add(this.statusStrip);
			this.Icon = Resources.subsync;
			this.Name = "DbConnectionListForm";
			this.Text = "Połączone stacje";
			this.Load += new System.EventHandler(this.DbConnectionListForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
			this.contextMenuStrip.ResumeLayout(false);
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private void UpdateProgress()
		{
			pbRefresh.Maximum = RefreshInterval;
			pbRefresh.Value = secondsLeft;
		}

		private void StopLoading()
		{
			pbRefresh.Style = ProgressBarStyle.Continuous;
		}

		/// <summary>
		/// Unbinds the old list before the reload. Turning off AutoGenerateColumns keeps the grid
		/// to the four designer columns, so _Host and Spid get no columns.
		/// </summary>
		private void StartLoading()
		{
			pbRefresh.Style = ProgressBarStyle.Marquee;
			dgv.DataSource = null;
			dgv.AutoGenerateColumns = false;
		}

		/// <summary>
		/// Binds the new list, resets the countdown and the bar, and restarts the timer.
		/// </summary>
		private void ShowSessions()
		{
			dgv.DataSource = sessions;
			secondsLeft = RefreshInterval;
			pbRefresh.Maximum = RefreshInterval;
			pbRefresh.Value = secondsLeft;
			refreshTimer.Enabled = true;
		}
		#endregion
	}
}
