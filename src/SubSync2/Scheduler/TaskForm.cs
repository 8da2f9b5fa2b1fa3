/*
 * Edits a ScheduledTask in a dialog: when to run it (weekly days and hours, one date and time, or
 * a repeat interval), which operating modes to run and which configurations to use. The
 * constructor fills the mode list, and TaskForm_Load fills the config list and copies the task's
 * values into the controls. buttonOK_Click checks the input through validate and writes it back
 * into the same task object, which the caller reads through the public field. Hours are edited in
 * a separate dialog opened from the link. They are written to the task as soon as that dialog
 * returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SOLVONIX;
using static SOLVONIX.RtExtensions;

namespace SubSync2.Scheduler
{
  public partial class TaskForm : Form
  {
    public ScheduledTask task;

    public TaskForm(ScheduledTask task)
    {
      InitializeComponent();
      // Sets a start time for a new task or a task of another type; TaskForm_Load overwrites it
      // for a one-time task.
      dateTimePicker1.Value = DateTime.Now;

      // The field is set to a real object here, so later code can write to it without creating
      // one.
      if (task == null) { task = new ScheduledTask(); }
      this.task = task;

      updateHourLink();

      // The list holds plain enum names. Checking items on load and parsing the choice on OK both
      // depend on these strings matching the OperatingMode names exactly. Modes are then removed
      // by license feature, by setting, and when no scheduler plugin methods exist.
      var items = Enum.GetNames(typeof(StartupConditionsData.OperatingMode)).Where(d => d != SubSync2.StartupConditionsData.OperatingMode.Zdjecia.ToString()).ToList();

      // Usuwanie objętych licencją
      if (!Program.Licensing.HasFeature(SOLVONIX.License.Features.SubiektNumeryDokumentowSprzedazy))
      {
        items.Remove(SubSync2.StartupConditionsData.OperatingMode.NumeryDokumentowSprzedazy.ToString());
      }
      if (!Program.Licensing.HasFeature(SOLVONIX.License.Features.nexoNumeryPrzesylek))
      {
        items.Remove(SubSync2.StartupConditionsData.OperatingMode.NumeryPrzesylek.ToString());
      }
      if (!Program.Licensing.HasFeature(SOLVONIX.License.Features.ERPIntergrations))
      {
        items.Remove(SubSync2.StartupConditionsData.OperatingMode.ImportTowarow_ERP.ToString());
        items.Remove(SubSync2.StartupConditionsData.OperatingMode.AktualizacjaTowarow_ERP.ToString());
      }
      if (!Program.Licensing.HasFeature(SOLVONIX.License.Features.ExportOrders))
      {
        items.Remove(SubSync2.StartupConditionsData.OperatingMode.EksportZamowien.ToString());
      }
      // Usuwanie opcjonalnych
      if (!SOLVONIX.Settings.GetBool("atrybuty"))
      {
        items.Remove(SubSync2.StartupConditionsData.OperatingMode.Atrybuty.ToString());
      }
      if (!SOLVONIX.Settings.GetBool("exportNewGoods"))
      {
        items.Remove(SubSync2.StartupConditionsData.OperatingMode.EksportTowarow_Nowe.ToString());
      }
      if (!SOLVONIX.RtExtensions.GetSchedulerMethods().Any())
      {
        items.Remove(SubSync2.StartupConditionsData.OperatingMode.Plugin.ToString());
      }


      checkedListBox1.Items.AddRange(items.ToArray());
    }

    private void TaskForm_Load(object sender, EventArgs e)
    {
      // ustawianie konfiguracji

      try
      {
        // Configs from the default location come first; each additional location is added after
        // them.
        var configs = ConfigLoader.ConfigLoader.GetConfigs(false).ToList();
        var locations = ConfigLoader.ConfigLoader.GetAdditionalLocations(true);
        if (locations != null && locations.Any())
        {
          foreach (var l in locations)
          {
            try
            {
              // A location that fails to load is skipped, so the other locations still load.
              configs.AddRange(ConfigLoader.ConfigLoader.GetConfigs(false, l));
            }
            catch { }
          }
          // Drops repeats as judged by ConfigItem's own equality, for configs found in more than
          // one location.
          configs = configs.Distinct().ToList();
        }

        if (task != null)
        {

          // All three buttons are assigned, so the one matching scheduleType ends up checked.
          radioButtonWeek.Checked = task.scheduleType == ScheduledTask.ScheduleType.Harmonogram;
          radioButtonHours.Checked = task.scheduleType == ScheduledTask.ScheduleType.Określona_godzina;
          radioButtonInterval.Checked = task.scheduleType == ScheduledTask.ScheduleType.Interwał;

          if (task.scheduleType == ScheduledTask.ScheduleType.Harmonogram)
          {
            monday.Checked = task.daysOfWeek.HasFlag(ScheduledTask.DaysOfWeek.Poniedziałek);
            tuesday.Checked = task.daysOfWeek.HasFlag(ScheduledTask.DaysOfWeek.Wtorek);
            wednesday.Checked = task.daysOfWeek.HasFlag(ScheduledTask.DaysOfWeek.Środa);
            thursday.Checked = task.daysOfWeek.HasFlag(ScheduledTask.DaysOfWeek.Czwartek);
            friday.Checked = task.daysOfWeek.HasFlag(ScheduledTask.DaysOfWeek.Piątek);
            saturday.Checked = task.daysOfWeek.HasFlag(ScheduledTask.DaysOfWeek.Sobota);
            sunday.Checked = task.daysOfWeek.HasFlag(ScheduledTask.DaysOfWeek.Niedziela);
          }
          else if (task.scheduleType == ScheduledTask.ScheduleType.Określona_godzina)
          {
            this.dateTimePicker1.Value = task.specifiedTime;
          }
          else if (task.scheduleType == ScheduledTask.ScheduleType.Interwał)
          {
            try
            {
              // A null interval becomes 60. NumericUpDown throws when a value is outside 5 to
              // 9999, and the catch then keeps the control's current value.
              numericUpDown1.Value = task.interval ?? 60;
            }
            catch { }
          }

          string acitonString = task.aciton.ToString();
          if (!string.IsNullOrEmpty(acitonString))
          {
            // Splitting on both ',' and ' ' turns "Atrybuty, Plugin" into "Atrybuty", "" and
            // "Plugin". The empty entry matches no list item.
            string[] actionSplit = acitonString.Split(", ".ToCharArray());

            for (int x = 0; x < checkedListBox1.Items.Count; x++)
            {
              if (actionSplit.Contains(checkedListBox1.Items[x]))
              {
                checkedListBox1.SetItemChecked(x, true);
              }
            }
          }

          // Called directly because assigning Checked raises no event when the value doesn't
          // change; the tab must still match the chosen type.
          radioButtonSchedule_CheckedChanged(null, null);
        }

        // i follows the index of the item just added, so SetItemChecked hits the same config.
        var i = 0;
        var anyChecked = false;
        foreach (var c in configs)
        {
          listBoxConfigs.Items.Add(c);
          if (task?.onlySpecifiedConfigs != null)
          {

            // Configs are matched by path. If no stored path is found, no item is checked and the
            // form falls back to all configurations.
            if (task.onlySpecifiedConfigs.Contains(c.path))
            {
              listBoxConfigs.SetItemChecked(i, true);
              anyChecked = true;
            }
          }
          i++;
        }
        radioButtonAllConfigs.Checked = !anyChecked;
        radioButtonOnlyConfigs.Checked = anyChecked;

      }
      catch (Exception ex)
      {
        // Any load failure shows the message and closes the dialog with Abort.
        SOLVONIX.Helper.MessageBox(this, ex.Message, icon: MessageBoxIcon.Information);
        DialogResult = DialogResult.Abort;
        Close();
        return;
      }

      // Runs directly so the list's Enabled state matches the radio buttons even if no
      // CheckedChanged fired.
      radioButtonOnlyConfigs_checkedChanged(null, null);


      // ostrzeżenie przy zaznaczeniu trybu zdjęć
      checkedListBox1.ItemCheck += checkedListBox1_ItemCheck;
    }

    private void radioButtonSchedule_CheckedChanged(object sender, EventArgs e)
    {
      if (radioButtonWeek.Checked)
      {
        tabControl1.SelectedTab = tabPageWeek;
      }
      else if (radioButtonHours.Checked)
      {
        tabControl1.SelectedTab = tabPageHour;
      }
      else if (radioButtonInterval.Checked)
      {
        tabControl1.SelectedTab = tabPageInterval;
      }
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
      // Leaves the task's fields unchanged, except hours already stored from the hour dialog.
      DialogResult = DialogResult.Cancel;
      Close();
    }

    private void buttonOK_Click(object sender, EventArgs e)
    {
      // If validation fails, nothing is written and the dialog stays open.
      if (validate())
      {
        if (radioButtonWeek.Checked)
        {
          // The flags are cleared first and then built up. Monday plus Friday gives Poniedziałek |
          // Piątek. Fields of the other schedule types keep their earlier values.
          task.daysOfWeek = 0;
          task.scheduleType = ScheduledTask.ScheduleType.Harmonogram;
          if (monday.Checked) task.daysOfWeek |= ScheduledTask.DaysOfWeek.Poniedziałek;
          if (tuesday.Checked) task.daysOfWeek |= ScheduledTask.DaysOfWeek.Wtorek;
          if (wednesday.Checked) task.daysOfWeek |= ScheduledTask.DaysOfWeek.Środa;
          if (thursday.Checked) task.daysOfWeek |= ScheduledTask.DaysOfWeek.Czwartek;
          if (friday.Checked) task.daysOfWeek |= ScheduledTask.DaysOfWeek.Piątek;
          if (saturday.Checked) task.daysOfWeek |= ScheduledTask.DaysOfWeek.Sobota;
          if (sunday.Checked) task.daysOfWeek |= ScheduledTask.DaysOfWeek.Niedziela;
        }
        else if (radioButtonHours.Checked)
        {
          task.scheduleType = ScheduledTask.ScheduleType.Określona_godzina;
          task.specifiedTime = dateTimePicker1.Value;
        }
        else if (radioButtonInterval.Checked)
        {
          task.scheduleType = ScheduledTask.ScheduleType.Interwał;
          task.interval = (int)numericUpDown1.Value;
        }

        if (radioButtonOnlyConfigs.Checked)
        {
          // Stores the paths of the checked configs. A null value stands for all configurations.
          task.onlySpecifiedConfigs = listBoxConfigs.CheckedItems.Cast<ConfigLoader.ConfigLoader.ConfigItem>().Select(c => c.path).ToArray();
        }
        else
        {
          task.onlySpecifiedConfigs = null;
        }

        List<string> actions = new List<string>();
        foreach (object item in checkedListBox1.CheckedItems)
        {
          actions.Add(item.ToString());
        }
        // Enum.Parse reads a comma-separated list of names as the combined flags. "Atrybuty,
        // Plugin" gives both values ORed. validate ensures at least one name.
        task.aciton = (StartupConditionsData.OperatingMode)Enum.Parse(typeof(StartupConditionsData.OperatingMode), string.Join(", ", actions));

        DialogResult = DialogResult.OK;
        Close();
      }
    }

    void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
    {
      // ItemCheck fires before the state changes, so the new state comes from e.NewValue.
      string item = checkedListBox1.Items[e.Index].ToString();
      if (e.NewValue == CheckState.Checked && item == SubSync2.StartupConditionsData.OperatingMode.Zdjecia.ToString())
      {
        SOLVONIX.Helper.MessageBox(this, Define.MESSAGE_SCHEDULE_SELECT_PHOTOS, icon: MessageBoxIcon.Warning);
      }
    }

    /// <summary>
    /// Collects every problem and shows them together in one message box. Returns true only when
    /// the list is empty.
    /// </summary>
    bool validate()
    {
      List<string> errors = new List<string>();

      if (radioButtonWeek.Checked)
      {
        if (!monday.Checked && !tuesday.Checked && !wednesday.Checked && !thursday.Checked && !friday.Checked && !saturday.Checked && !sunday.Checked)
        {
          errors.Add("wybierz dni tygodnia");
        }
        // Weekly hours are not on this form; they come from the hour dialog into task.hours.
        if (task.hours == null || !task.hours.Any())
        {
          errors.Add("wybierz czas narastania");
        }
      }

      if (checkedListBox1.CheckedItems.Count < 1)
      {
        errors.Add("wybierz tryb uruchomienia");
      }

      if (radioButtonOnlyConfigs.Checked)
      {
        if (listBoxConfigs.CheckedItems.Count < 1)
        {
          errors.Add("wybierz konfigurację");
        }
      }


      if (errors.Count > 0)
      {
        SOLVONIX.Helper.MessageBox(this, string.Join(Define.NEWLINE, errors), "Nie można utworzyć harmonogramu", MessageBoxIcon.Information);
      }

      return errors.Count == 0;
    }
    private void checkedListBox1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    void radioButtonOnlyConfigs_checkedChanged(object sender, EventArgs e)
    {
      // Items stay checked while the list is disabled, but on OK they are ignored because
      // onlySpecifiedConfigs is set to null.
      listBoxConfigs.Enabled = radioButtonOnlyConfigs.Checked;
    }

    /// <summary>
    /// Called from the constructor and after the hour dialog returns OK.
    /// </summary>
    void updateHourLink()
    {
      // With no task or no hours the link shows the same "not chosen" text as the task list;
      // an empty text would leave a link of no size that the user can't click.
      linkLabel1.Text = ScheduledTask.TimeSpansAsString(task?.GetHours() ?? new TimeSpan[] { }, "-- nie wybrano --");
    }
    private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // The dialog starts with the task's current hours.
      HourInputform hourInputForm = new HourInputform(task.GetHours());
      if (hourInputForm.ShowDialog(this) == DialogResult.OK)
      {
        task.hours = hourInputForm.hours.ToArray();
        updateHourLink();
      }
    }

    private void listBoxConfigs_KeyPress(object sender, KeyPressEventArgs e)
    {
      checkAndUpdateCommandLine();
    }

    private void listBoxConfigs_KeyUp(object sender, KeyEventArgs e)
    {
      checkAndUpdateCommandLine();
    }

    void checkAndUpdateCommandLine()
    {

    }
  }
}
