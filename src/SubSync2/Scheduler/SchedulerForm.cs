/*
 * Shows the stored scheduled tasks in a grid, lets the user add, edit, duplicate and delete them
 * through TaskForm, and writes the grid back as JSON when OK is pressed. The grid is the working
 * copy: each row carries a task's description text and the ScheduledTask object itself in a hidden
 * column, and saving, validation and run-now all read tasks from those rows. Every change sets the
 * changed flag, whose setter reruns Validate. Validate expands each task into concrete times and
 * highlights pairs of rows whose times fall within 15 minutes of each other, and OK refuses to
 * save while such a clash is shown unless Alt is held. Run now launches the executable once per
 * matching config on a background worker while the form is locked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

using App.Resources2;
using ConfigLoader;
using SOLVONIX;
using SOLVONIX.Helpers;

namespace SubSync2.Scheduler
{
    public class SchedulerForm : Form
    {
        /// <summary>
        /// Holds the list deserialised on load only; saving and validation rebuild their own lists
        /// from the grid rows.
        /// </summary>
        private ScheduledTaskList tasks;
        /// <summary>
        /// Locks the form while a run-now background job is in progress and is unlocked by the
        /// completion handler.
        /// </summary>
        private FormLocker form_locker;

        public bool service_restart { get; private set; }

        /// <summary>
        /// Setting this flag, even to the same value, reruns Validate, so every add, edit,
        /// duplicate or delete immediately re-colours the grid and updates the error label.
        /// </summary>
        private bool changed
        {
            get
            {
                return _changed;
            }
            set
            {
                _changed = value;
                Validate();
            }
        }

        private bool _changed;
        private bool is_service_running;
        private bool is_admin;

        /// <summary>
        /// Static, so it is shared by every instance; Validate sets it to 10 or 500 before
        /// generating any occurrences, so the initial value is replaced before it is read.
        /// </summary>
        private static int tasks_to_check = 250;

        private IContainer components = null;
        private Button button_ok;
        private Button add_task;
        private DataGridView tasks_data_grid_view;
        private DataGridViewTextBoxColumn description_column;
        private DataGridViewTextBoxColumn task_column;
        private ContextMenuStrip context_text_box;
        private Button button_cancel;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem duplicateToolStripMenuItem;
        private TableLayoutPanel table_layout_panel;
        private Label harmonogram_error_label;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem runNowToolStripMenuItem;

        public SchedulerForm(bool is_service_running, bool is_admin)
        {
            InitializeComponent();

            this.is_admin = is_admin;
            this.is_service_running = is_service_running;
            this.service_restart = false;
            this.form_locker = new FormLocker(this);

            // The error label stays hidden until Validate finds at least one clashing pair of
            // tasks.
            this.harmonogram_error_label.Visible = false;
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SchedulerForm_Load(object sender, EventArgs e)
        {
            tasks = new ScheduledTaskList();

            try
            {
                // The empty list assigned above remains if deserialising throws. In that case the
                // grid stays empty, the error is logged and OK is disabled, so the empty grid
                // cannot overwrite the stored tasks.
                tasks = ScheduledTaskList.Deserialize();
                 
                foreach (ScheduledTask task in tasks.TaskList)
                {
                    // Cell order matches the column order of description first, then the hidden
                    // task column that the other handlers read back by name.
                    tasks_data_grid_view.Rows.Add(new object[] { task.ToString(), task });
                }

                // Colours clashes for the loaded tasks without setting changed, so merely opening
                // the form does not count as a change.
                Validate();
            }
            catch (Exception ex_)
            {
                EventLog.Write(ex_, Globalizacja.Get_msgerror_wait_description());
                button_ok.Enabled = false;
            }
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            // Holding Alt while pressing OK saves even when a clash is shown.
            if (harmonogram_error_label.Visible && !Control.ModifierKeys.HasFlag(Keys.Alt))
            {
                Helper.MessageBox(this, Globalizacja.Get_plaese_fix_your_harmonogram_first(), null, MessageBoxIcon.Information);
                return;
            }

            try
            {
                // This local list shadows the field and is built in grid order, so the saved order
                // is the order shown.
                ScheduledTaskList tasks = new ScheduledTaskList();
                foreach (DataGridViewRow row in tasks_data_grid_view.Rows)
                {
                    tasks.Add((ScheduledTask)row.Cells[ScheduledTask.GRID_COLUMN_TASK].Value);
                }

                // If serialising throws, the catch shows the error and the form stays open with
                // the grid intact.
                tasks.Serialize(ScheduledTaskList.SerializedFileFormat.JSON);

                // The restart notice is shown only when something was changed and the caller
                // reported the service as running.
                if (changed)
                {
                    if (is_service_running)
                    {
                        Helper.MessageBox(this, Globalizacja.Get_service_restarting_info(), Globalizacja.Get_service_restarting_info_caption(), MessageBoxIcon.Information);
                    }
                }

                Close();
            }
            catch (Exception ex_)
            {
                Helper.ErrorBox(this, ex_);
            }
        }

        private void add_task_Click(object sender, EventArgs e)
        {
            TaskForm taskForm = new TaskForm(null);
            DialogResult result = taskForm.ShowDialog(this);

            if (result == DialogResult.OK)
            {
                if (taskForm.task != null)
                {
                    tasks_data_grid_view.Rows.Add(new object[] { taskForm.task.ToString(), taskForm.task });
                    // Nothing is added when the dialog is cancelled or returns no task, so changed
                    // stays as it was.
                    changed = true;
                }
            }
        }

        private void remove_task_Click(object sender, EventArgs e)
        {
            if (tasks_data_grid_view.SelectedRows.Count > 0)
            {
                // MultiSelect is false in InitializeComponent, so at most one row is removed here.
                foreach (DataGridViewRow row in tasks_data_grid_view.SelectedRows)
                {
                    tasks_data_grid_view.Rows.Remove(row);
                    changed = true;
                }
            }
        }

        private void edit_task_Click(object sender, EventArgs e)
        {
            if (tasks_data_grid_view.SelectedRows.Count > 0)
            {
                DataGridViewRow row = tasks_data_grid_view.SelectedRows[0];

                // The hidden column's value is the ScheduledTask object itself, so the cast
                // recovers the task without parsing text.
                ScheduledTask task = (ScheduledTask)row.Cells[ScheduledTask.GRID_COLUMN_TASK].Value;

                TaskForm taskForm = new TaskForm(task);
                DialogResult result = taskForm.ShowDialog(this);

                if (result == DialogResult.OK)
                {
                    if (taskForm.task != null)
                    {
                        // Both cells are replaced, keeping the visible description in step with
                        // the stored task.
                        row.Cells[ScheduledTask.GRID_COLUMN_TASK].Value = taskForm.task;
                        row.Cells[ScheduledTask.GRID_COLUMN_DESCRIPTION].Value = taskForm.task.ToString();
                        changed = true;
                    }
                }
            }
        }

        private void duplicate_task_Click(object sender, EventArgs e)
        {
            if (tasks_data_grid_view.SelectedRows.Count > 0)
            {
                DataGridViewRow row = tasks_data_grid_view.SelectedRows[0];

                ScheduledTask task = (ScheduledTask)row.Cells[ScheduledTask.GRID_COLUMN_TASK].Value;  // Read current task

                int newRowIndex = tasks_data_grid_view.Rows.AddCopy(row.Index);                      // Add a copy of this row next to current row

                row.Selected = false;                                                                // Unselect current row
                row = tasks_data_grid_view.Rows[newRowIndex];                                        // Swith to newly created row
                row.Selected = true;                                                                 // Select it 

                // The dialog starts from the original task's values; the copied row is removed
                // again when the dialog is cancelled or returns no task, so abandoning the
                // duplicate leaves the grid as before.
                TaskForm taskForm = new TaskForm(task);
                DialogResult result = taskForm.ShowDialog(this);

                if (result == DialogResult.OK)
                {
                    if (taskForm.task != null)
                    {
                        row.Cells[ScheduledTask.GRID_COLUMN_TASK].Value = taskForm.task;
                        row.Cells[ScheduledTask.GRID_COLUMN_DESCRIPTION].Value = taskForm.task.ToString();
                        changed = true;
                    }
                    else 
                        tasks_data_grid_view.Rows.Remove(row);
                }
                else
                    tasks_data_grid_view.Rows.Remove(row);
            }
        }


        // Validate and refresh form 
        private bool Validate()
        {
            // Two occurrences strictly less than this many minutes apart count as a clash.
            const int allowed_minutes_delta = 15;                                               // How much overlapping window is allowed

            // DayOfWeek counts Sunday as 0, so on a Wednesday (3) this adds -3+1 = -2 days and
            // lands on Monday, while on a Sunday it adds +1 and lands on the following Monday.
            DateTime startOfWeek = DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek + 1);  // Find start of week day (monday)
                                                                                                // Define list of erroneous rows 
            List<Tuple<int, ScheduledTask, int, ScheduledTask>> alerted_rows = new List<Tuple<int, ScheduledTask, int, ScheduledTask>>();

            // Helper list containing all the tasks 
            List<ScheduledTask> tasks = new List<ScheduledTask>();

            harmonogram_error_label.Text = Globalizacja.Get_harmonogram_diff_info();
            harmonogram_error_label.Visible = false;

            // Set default row coloring, add all the tasks in tasks list
            foreach (DataGridViewRow row in tasks_data_grid_view.Rows)
            {
                // Resetting to white first lets rows whose clash was resolved lose their
                // highlight.
                row.DefaultCellStyle.BackColor = Color.White;

                tasks.Add((ScheduledTask)row.Cells[ScheduledTask.GRID_COLUMN_TASK].Value);
            }

            // Set how many schedules will be generated
            if(tasks.Count > 200)
            {
                tasks_to_check = 10;                                                            // Take 10*7=70 first occurences for each task
            }
            else
            {
                tasks_to_check = 500;                                                           // Take 500*7=3500 first occurences for each task
            }

            // For each first task
            for (int i = 0; i < tasks.Count; i++)
            {
                // For each next task
                for (int j = i + 1; j < tasks.Count; j++)
                {
                    // Each unordered pair is checked once because j starts after i; a task is
                    // never compared with itself.
                    ScheduledTask task1 = tasks.ElementAt(i), task2 = tasks.ElementAt(j);

                    // Generate subsequent occurences of tasks
                    IEnumerable<DateTime> task1_occurences = GenerateTaskOccurences(task1, startOfWeek);
                    IEnumerable<DateTime> task2_occurences = GenerateTaskOccurences(task2, startOfWeek);

                    // Any() stops at the first occurrence of task1 that has an occurrence of task2
                    // within the allowed delta. With 500 weeks, a task set for every day at one
                    // hour yields 3500 times, so a clashless pair can cost up to 3500 by 3500
                    // comparisons.
                    var result = from date1 in task1_occurences
                                 where task2_occurences.Where(date2 => IsOutOfRange(date2, date1, TimeSpan.FromMinutes(allowed_minutes_delta))).Any()
                                 select true;

                    if (result.Any())
                    {
                        alerted_rows.Add(new Tuple<int, ScheduledTask, int, ScheduledTask>(i, task1, j, task2));
                    }
                }
            }

            // Indices match grid rows because the helper list was built in row order in this same
            // call; a row in several pairs is simply coloured again.
            foreach (Tuple<int, ScheduledTask, int, ScheduledTask> tuple in alerted_rows)
            {
                Color color = Color.Salmon;

                DataGridViewRow row1 = tasks_data_grid_view.Rows[tuple.Item1];
                DataGridViewRow row2 = tasks_data_grid_view.Rows[tuple.Item3];

                row1.DefaultCellStyle.BackColor = color;
                row2.DefaultCellStyle.BackColor = color;
            }

            if (alerted_rows.Any())
            {
                harmonogram_error_label.Text = Globalizacja.Get_harmonogram_diff_error();
                harmonogram_error_label.Visible = true;
            }

            // Returns true when any clash was found; the label and row colours are the visible
            // result.
            return alerted_rows.Any();
        }

        // Checks if times are within specified range
        private bool IsOutOfRange(DateTime dt1, DateTime dt2, TimeSpan timeSpan)
        {
            // Returns true when the two times are strictly less than the span apart, in either
            // order: with 15 minutes, 10:00 and 10:14 give 840 < 900 and clash, while 10:00 and
            // 10:15 give 900 and do not.
            return Math.Abs((dt2 - dt1).TotalSeconds) < timeSpan.TotalSeconds;
        }

        // Generates occurences of given task
        private IEnumerable<DateTime> GenerateTaskOccurences(ScheduledTask task, DateTime startOfWeek)
        {
            List<DateTime> occurences = new List<DateTime>();

            // A fixed-time task contributes its single stored date and time, so it clashes only
            // with occurrences near that exact moment.
            if (task.scheduleType == ScheduledTask.ScheduleType.Określona_godzina)
            {
                occurences.Add(task.specifiedTime);
            }
            else if (task.scheduleType == ScheduledTask.ScheduleType.Harmonogram)
            {
                for (int i = 0; i < tasks_to_check; i++)
                {
                    DateTime week = startOfWeek.AddDays(i * 7);
                    // Each listed hour is combined with every flagged weekday of week i.
                    var times = task.GetHours();

                    foreach (TimeSpan time in times)
                    {
                        // Each weekday flag is tested on its own, so a task flagged for Monday and
                        // Friday with two hours yields four occurrences per week.
                        if ((task.daysOfWeek & ScheduledTask.DaysOfWeek.Poniedziałek) == ScheduledTask.DaysOfWeek.Poniedziałek)
                            occurences.Add(week.AddDays(0).Add(time));
                        if ((task.daysOfWeek & ScheduledTask.DaysOfWeek.Wtorek) == ScheduledTask.DaysOfWeek.Wtorek)
                            occurences.Add(week.AddDays(1).Add(time));
                        if ((task.daysOfWeek & ScheduledTask.DaysOfWeek.Środa) == ScheduledTask.DaysOfWeek.Środa)
                            occurences.Add(week.AddDays(2).Add(time));
                        if ((task.daysOfWeek & ScheduledTask.DaysOfWeek.Czwartek) == ScheduledTask.DaysOfWeek.Czwartek)
                            occurences.Add(week.AddDays(3).Add(time));
                        if ((task.daysOfWeek & ScheduledTask.DaysOfWeek.Piątek) == ScheduledTask.DaysOfWeek.Piątek)
                            occurences.Add(week.AddDays(4).Add(time));
                        if ((task.daysOfWeek & ScheduledTask.DaysOfWeek.Sobota) == ScheduledTask.DaysOfWeek.Sobota)
                            occurences.Add(week.AddDays(5).Add(time));
                        if ((task.daysOfWeek & ScheduledTask.DaysOfWeek.Niedziela) == ScheduledTask.DaysOfWeek.Niedziela)
                            occurences.Add(week.AddDays(6).Add(time));
                    }
                }
            }
            else if (task.scheduleType == ScheduledTask.ScheduleType.Interwał)
            {
                // Starts from midnight of each of the seven days of this week and steps
                // tasks_to_check times by the interval. With a 90-minute interval and 500 steps,
                // the points from Monday run from 01:30 to 750 hours later, and those from later
                // days overlap them.
                for (int i = 0; i < 7; i++)
                {
                    DateTime week = startOfWeek.AddDays(i);
                    for (int j = 0; j < tasks_to_check; j++)
                    {
                        // interval is a nullable value, so reading Value on an interval task
                        // without an interval throws InvalidOperationException.
                        week = week.AddMinutes(task.interval.Value);
                        occurences.Add(week);
                    }
                }
            }


            return occurences;
        }            

        private void tasks_data_grid_view_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // With full-row selection the double-clicked row is the selected one, so the edit
            // handler works on it.
            edit_task_Click(sender, e);
        }

        private void context_text_box_Opening(object sender, CancelEventArgs e)
        {
            // Edit, duplicate and run now act on exactly one row, while delete is enabled for any
            // selection.
            bool is_any_row_select_single = tasks_data_grid_view.SelectedRows.Count == 1;
            bool is_any_row_select = tasks_data_grid_view.SelectedRows.Count >= 1;

            duplicateToolStripMenuItem.Enabled = is_any_row_select_single;
            runNowToolStripMenuItem.Enabled = is_any_row_select_single;
            editToolStripMenuItem.Enabled = is_any_row_select_single;
            deleteToolStripMenuItem.Enabled = is_any_row_select;
        }

        private void runNowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tasks_data_grid_view.SelectedRows.Count != 1)
                return;

            try
            {
                IEnumerable<ConfigLoader.ConfigLoader.ConfigItem> configs = ConfigLoader.ConfigLoader.GetConfigs(false);
                string thisDir = EventLog.GetAssemblyDir();
                string thisExe = EventLog.GetAssemblyLocation();
                DataGridViewRow row = tasks_data_grid_view.SelectedRows[0];
                ScheduledTask task = (ScheduledTask)row.Cells[ScheduledTask.GRID_COLUMN_TASK].Value;

                EventLog.Write("About to run SubsyncNow with task:" + task.ToString(), EventLog.EventType.Information);
 
                // Run command line with instructions
                var cmdLineArgs = task.GetCmdLineArgs();
                List<string> configsToUpdate = new List<string>();

                // When the task names its own configs, only those whose directory equals the
                // executable's directory are kept; paths are made absolute, stripped of trailing
                // separators and compared case-insensitively, so a config under "C:\App\" matches
                // a base of "c:\app". If none match, the list stays empty and the no-config
                // message is shown, without falling back to all configs.
                if (task.onlySpecifiedConfigs != null && task.onlySpecifiedConfigs.Any())
                {
                    foreach (var path in task.onlySpecifiedConfigs)
                    {
                        var taskConfigDir = Path.GetDirectoryName(path);

                        var normBaseDir = Path.GetFullPath(thisDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                        var normConfigDir = Path.GetFullPath(taskConfigDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

                        var isSameDir = string.Equals(normBaseDir, normConfigDir, StringComparison.OrdinalIgnoreCase);

                        if (isSameDir)
                        {
                            configsToUpdate.Add(path);
                        }
                    }
                }
                else if (configs.Any())
                {
                    foreach (var config in configs)
                    {
                        configsToUpdate.Add(config.path);
                    }
                }

                if(configsToUpdate.Any())
                {
                    // The confirmation lists every config path that will be processed, one per
                    // line; anything but OK aborts before any work starts.
                    var res = Helper.MessageBox(this, Globalizacja.Get_run_task_warning() + string.Join(Environment.NewLine, configsToUpdate), Globalizacja.Get_run_task_warning_caption(), MessageBoxIcon.Question, MessageBoxButtons.OKCancel);
                    
                    if (res != DialogResult.OK)
                        return;

                    BackgroundWorker backgroundWorker = new BackgroundWorker();
                    backgroundWorker.DoWork += (sender_, e_) => 
                    {
                        // Configs run one after another on the worker thread; an exception from
                        // one stops the remaining ones and arrives in the completion handler as
                        // e.Error.
                        foreach (string config in configsToUpdate)
                        {
                            Helper.PsExec(thisExe, cmdLineArgs + " \"" + config + "\"", true);
                        }
                    };

                    backgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;

                    // Lock form and free it after task has been completed
                    form_locker.LockForm();
                    backgroundWorker.RunWorkerAsync();
                }
                else
                {                
                    Helper.MessageBox(this, Globalizacja.Get_no_config(), null, MessageBoxIcon.Information);
                }
            }
            catch(Exception ex)
            {
                EventLog.Write(ex);
                Helper.ErrorBox(this, ex);
            }
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Unlocking comes first so the form is usable again before the result or error box is
            // shown.
            form_locker.UnlockForm();

            if (e.Error != null)
            {
                EventLog.Write(e.Error);
                Helper.ErrorBox(this, e.Error);
            }
            else
            {
                Helper.MessageBox(this, Globalizacja.Get_run_task_completed_summary(), null, MessageBoxIcon.Information);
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

        /// <summary>
        /// Lays the form out in a 4-column table: the grid fills the first row across all columns,
        /// and the second row holds the add button, the clash label, OK and Cancel. Enter triggers
        /// OK and Escape triggers Cancel through AcceptButton and CancelButton, and the task column
        /// is hidden while keeping the ScheduledTask object for each row.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SchedulerForm));
            this.button_ok = new Button();
            this.add_task = new Button();
            this.tasks_data_grid_view = new DataGridView();
            this.description_column = new DataGridViewTextBoxColumn();
            this.task_column = new DataGridViewTextBoxColumn();
            this.context_text_box = new ContextMenuStrip(this.components);
            this.editToolStripMenuItem = new ToolStripMenuItem();
            this.deleteToolStripMenuItem = new ToolStripMenuItem();
            this.duplicateToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.runNowToolStripMenuItem = new ToolStripMenuItem();
            this.button_cancel = new Button();
            this.table_layout_panel = new TableLayoutPanel();
            this.harmonogram_error_label = new Label();
            ((ISupportInitialize)this.tasks_data_grid_view).BeginInit();
            this.context_text_box.SuspendLayout();
            this.table_layout_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_ok
            // 
            this.button_ok.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button_ok.Location = new Point(728, 438);
            this.button_ok.Name = StringTable.agX();
            this.button_ok.Size = new Size(75, 23);
            this.button_ok.TabIndex = 0;
            this.button_ok.Text = StringTable.agx();
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new EventHandler(this.button_ok_Click);
            // 
            // add_task
            // 
            this.add_task.Image = SubSync2.Properties.Resources.Add;
            this.add_task.ImageAlign = ContentAlignment.MiddleLeft;
            this.add_task.Location = new Point(3, 438);
            this.add_task.Name = StringTable.agY();
            this.add_task.Size = new Size(129, 23);
            this.add_task.TabIndex = 1;
            this.add_task.Text = StringTable.agy();
            this.add_task.UseVisualStyleBackColor = true;
            this.add_task.Click += new EventHandler(this.add_task_Click);
            // 
            // tasks_data_grid_view
            // 
            this.tasks_data_grid_view.AllowUserToAddRows = false;
            this.tasks_data_grid_view.AllowUserToDeleteRows = false;
            this.tasks_data_grid_view.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.tasks_data_grid_view.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tasks_data_grid_view.Columns.AddRange(new DataGridViewColumn[] { this.description_column, this.task_column });
            this.table_layout_panel.SetColumnSpan(this.tasks_data_grid_view, 4);
            this.tasks_data_grid_view.ContextMenuStrip = this.context_text_box;
            this.tasks_data_grid_view.Dock = DockStyle.Fill;
            this.tasks_data_grid_view.Location = new Point(3, 3);
            this.tasks_data_grid_view.MultiSelect = false;
            this.tasks_data_grid_view.Name = StringTable.agZ();
            this.tasks_data_grid_view.ReadOnly = true;
            this.tasks_data_grid_view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.tasks_data_grid_view.Size = new Size(885, 429);
            this.tasks_data_grid_view.TabIndex = 2;
            this.tasks_data_grid_view.CellDoubleClick += new DataGridViewCellEventHandler(this.tasks_data_grid_view_CellDoubleClick);
            // 
            // description_column
            // 
            this.description_column.HeaderText = StringTable.agz();
            this.description_column.Name = ScheduledTask.GRID_COLUMN_DESCRIPTION;
            this.description_column.ReadOnly = true;
            // 
            // task_column
            // 
            this.task_column.HeaderText = ScheduledTask.GRID_COLUMN_TASK;
            this.task_column.Name = ScheduledTask.GRID_COLUMN_TASK;
            this.task_column.ReadOnly = true;
            this.task_column.Visible = false;
            // 
            // context_text_box
            // 
            this.context_text_box.Items.AddRange(new ToolStripItem[] { this.editToolStripMenuItem, this.deleteToolStripMenuItem, this.duplicateToolStripMenuItem, this.toolStripSeparator1, this.runNowToolStripMenuItem });
            this.context_text_box.Name = StringTable.agK();
            this.context_text_box.Size = new Size(210, 98);
            this.context_text_box.Opening += new CancelEventHandler(this.context_text_box_Opening);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = StringTable.aHA();
            this.editToolStripMenuItem.ShortcutKeys = Keys.F4;
            this.editToolStripMenuItem.Size = new Size(209, 22);
            this.editToolStripMenuItem.Text = StringTable.aHa();
            this.editToolStripMenuItem.Click += new EventHandler(this.edit_task_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = StringTable.acI();
            this.deleteToolStripMenuItem.ShortcutKeys = Keys.Delete;
            this.deleteToolStripMenuItem.Size = new Size(209, 22);
            this.deleteToolStripMenuItem.Text = StringTable.aci();
            this.deleteToolStripMenuItem.Click += new EventHandler(this.remove_task_Click);
            // 
            // duplicateToolStripMenuItem
            // 
            this.duplicateToolStripMenuItem.Name = StringTable.aHB();
            this.duplicateToolStripMenuItem.ShortcutKeys = Keys.Alt | Keys.D;
            this.duplicateToolStripMenuItem.Size = new Size(209, 22);
            this.duplicateToolStripMenuItem.Text = StringTable.aHb();
            this.duplicateToolStripMenuItem.Click += new EventHandler(this.duplicate_task_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = StringTable.aDj();
            this.toolStripSeparator1.Size = new Size(206, 6);
            // 
            // runNowToolStripMenuItem
            // 
            this.runNowToolStripMenuItem.Image = SubSync2.Properties.Resources.UacIcon;
            this.runNowToolStripMenuItem.Name = StringTable.aHC();
            this.runNowToolStripMenuItem.Size = new Size(209, 22);
            this.runNowToolStripMenuItem.Text = StringTable.aHc();
            this.runNowToolStripMenuItem.Click += new EventHandler(this.runNowToolStripMenuItem_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button_cancel.DialogResult = DialogResult.Cancel;
            this.button_cancel.Location = new Point(813, 438);
            this.button_cancel.Name = StringTable.aHD();
            this.button_cancel.Size = new Size(75, 23);
            this.button_cancel.TabIndex = 4;
            this.button_cancel.Text = StringTable.agJ();
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
            // 
            // table_layout_panel
            // 
            this.table_layout_panel.ColumnCount = 4;
            this.table_layout_panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
            this.table_layout_panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.table_layout_panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 85F));
            this.table_layout_panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 85F));
            this.table_layout_panel.Controls.Add(this.add_task, 0, 1);
            this.table_layout_panel.Controls.Add(this.button_ok, 2, 1);
            this.table_layout_panel.Controls.Add(this.button_cancel, 3, 1);
            this.table_layout_panel.Controls.Add(this.tasks_data_grid_view, 0, 0);
            this.table_layout_panel.Controls.Add(this.harmonogram_error_label, 1, 1);
            this.table_layout_panel.Dock = DockStyle.Fill;
            this.table_layout_panel.Location = new Point(0, 0);
            this.table_layout_panel.Name = StringTable.aHd();
            this.table_layout_panel.RowCount = 2;
            this.table_layout_panel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.table_layout_panel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.table_layout_panel.Size = new Size(891, 465);
            this.table_layout_panel.TabIndex = 5;
            // 
            // harmonogram_error_label
            // 
            this.harmonogram_error_label.Anchor = AnchorStyles.Left;
            this.harmonogram_error_label.AutoSize = true;
            this.harmonogram_error_label.ForeColor = Color.OrangeRed;
            this.harmonogram_error_label.Location = new Point(143, 443);
            this.harmonogram_error_label.Name = StringTable.agG();
            this.harmonogram_error_label.Size = new Size(0, 13);
            this.harmonogram_error_label.TabIndex = 5;
            // 
            // SchedulerForm
            // 
            this.AcceptButton = this.button_ok;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new Size(891, 465);
            this.Controls.Add(this.table_layout_panel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject(StringTable.aHE());
            this.Name = StringTable.aHe();
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringTable.aHF();
            this.Load += new EventHandler(this.SchedulerForm_Load);
            ((ISupportInitialize)this.tasks_data_grid_view).EndInit();
            this.context_text_box.ResumeLayout(false);
            this.table_layout_panel.ResumeLayout(false);
            this.table_layout_panel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
