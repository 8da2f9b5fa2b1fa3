using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SOLVONIX;
using SubSync2.Scheduler;
using Xunit;

namespace SubSync2.Tests
{
    /// <summary>
    /// The schedule window, on the task list file beside the program. Forms need a display: run
    /// under xvfb-run.
    /// </summary>
    [Collection("ScheduledTasksFile")]
    public class SchedulerFormTests : IDisposable
    {
        private readonly string taskFile = Path.Combine(EventLog.GetAssemblyDir(), "scheduledTasksList.json");

        public void Dispose()
        {
            File.Delete(taskFile);
        }

        [Fact]
        public void Ok_LeavesATaskListItCouldNotRead()
        {
            var saved = new ScheduledTaskList();
            saved.Add(new ScheduledTask { scheduleType = ScheduledTask.ScheduleType.Interwał, interval = 15 });
            saved.Serialize();
            // The file cut short, as an interrupted write leaves it.
            string cut = File.ReadAllText(taskFile);
            cut = cut.Substring(0, cut.Length / 2);
            File.WriteAllText(taskFile, cut);

            using (var form = new SchedulerForm(false, true))
            {
                form.Show();
                Application.DoEvents();
                // The user's click on OK.
                ((Button)typeof(SchedulerForm).GetField("button_ok", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).PerformClick();
            }

            Assert.Equal(cut, File.ReadAllText(taskFile));
        }
    }
}
