using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SOLVONIX;
using SubSync2.Scheduler;
using Xunit;

namespace SubSync2.Tests
{
    /// <summary>
    /// The service's schedule, read from scheduledTasksList.json beside the program, and its runs
    /// of the program. A shell script named SubSync2.exe, in a folder of its own, stands for the
    /// program: a task's config path names that folder, and the script notes its arguments there.
    /// </summary>
    [Collection("ScheduledTasksFile")]
    public class SubSyncServiceTests : IDisposable
    {
        private static readonly Type ServiceType = typeof(SubSyncService.SubSyncService);
        private readonly string taskFile = Path.Combine(EventLog.GetAssemblyDir(), "scheduledTasksList.json");
        private readonly string folder = Path.Combine(Path.GetTempPath(), "subsyncservice-" + Guid.NewGuid().ToString("N"));
        private readonly SubSyncService.SubSyncService service = new SubSyncService.SubSyncService();

        public SubSyncServiceTests()
        {
            Directory.CreateDirectory(folder);
            string program = Path.Combine(folder, "SubSync2.exe");
            File.WriteAllText(program, "#!/bin/sh\nprintf '%s\\n' \"$@\" -- >> \"$(dirname \"$0\")/runs.txt\"\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + program + "\"").WaitForExit();
        }

        public void Dispose()
        {
            (ServiceType.GetField("subsyncProcessTimer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(service) as IDisposable)?.Dispose();
            foreach (var timer in (List<System.Timers.Timer>)ServiceType.GetField("intervalTimers", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(service))
                timer.Dispose();
            File.Delete(taskFile);
            Directory.Delete(folder, true);
        }

        private string Config(string name) => Path.Combine(folder, name + ".config");

        private static ScheduledTask Task(ScheduledTask.ScheduleType kind, string config, StartupConditionsData.OperatingMode mode = StartupConditionsData.OperatingMode.StanyMagazynowe)
        {
            return new ScheduledTask { scheduleType = kind, aciton = mode, onlySpecifiedConfigs = new[] { config } };
        }

        private void Call(string method, params object[] args)
        {
            ServiceType.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, args);
        }

        /// <summary>
        /// The arguments of each run of the stand-in, in order.
        /// </summary>
        private List<string[]> Runs()
        {
            string log = Path.Combine(folder, "runs.txt");
            if (!File.Exists(log))
                return new List<string[]>();
            return string.Join("\n", File.ReadAllLines(log)).Split(new[] { "--" }, StringSplitOptions.RemoveEmptyEntries)
                .Select(run => run.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)).ToList();
        }

        [Fact]
        public void Start_ReadsTheTaskListFromItsFile_AndTimesIntervalTasks()
        {
            var saved = new ScheduledTaskList();
            saved.Add(new ScheduledTask { scheduleType = ScheduledTask.ScheduleType.Interwał, interval = 15, aciton = StartupConditionsData.OperatingMode.Zdjecia });
            saved.Add(new ScheduledTask { scheduleType = ScheduledTask.ScheduleType.Określona_godzina, specifiedTime = new DateTime(2000, 1, 1, 12, 0, 0) });
            saved.Add(new ScheduledTask { scheduleType = ScheduledTask.ScheduleType.Harmonogram, hours = new[] { new TimeSpan(8, 30, 0) } });
            saved.Serialize();

            service.TestStart(new string[0]);

            var read = (ScheduledTaskList)ServiceType.GetField("taskList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(service);
            Assert.Equal(new List<ScheduledTask.ScheduleType> { ScheduledTask.ScheduleType.Interwał, ScheduledTask.ScheduleType.Określona_godzina, ScheduledTask.ScheduleType.Harmonogram }, read.TaskList.Select(t => t.scheduleType).ToList());
            Assert.Equal(StartupConditionsData.OperatingMode.Zdjecia, read.TaskList[0].aciton);
            Assert.Equal(new[] { new TimeSpan(8, 30, 0) }, read.TaskList[2].GetHours());
            // Only the interval task gets a timer of its own: every 15 minutes from the start.
            var timer = Assert.Single((List<System.Timers.Timer>)ServiceType.GetField("intervalTimers", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(service));
            Assert.Equal(15 * 60 * 1000, timer.Interval);
            Assert.True(timer.Enabled && timer.AutoReset);
        }

        [Fact]
        public void Start_ReadsTheHoursOfATaskListSavedAsXml()
        {
            var days = ScheduledTask.DaysOfWeek.Poniedziałek | ScheduledTask.DaysOfWeek.Środa;
            var saved = new ScheduledTaskList();
            saved.Add(new ScheduledTask { scheduleType = ScheduledTask.ScheduleType.Harmonogram, daysOfWeek = days, hours = new[] { new TimeSpan(8, 30, 0), new TimeSpan(16, 0, 0) } });
            saved.Serialize(ScheduledTaskList.SerializedFileFormat.XML);
            try
            {
                service.TestStart(new string[0]);

                var read = (ScheduledTaskList)ServiceType.GetField("taskList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(service);
                ScheduledTask task = Assert.Single(read.TaskList);
                Assert.Equal(days, task.daysOfWeek);
                Assert.Equal(new[] { new TimeSpan(8, 30, 0), new TimeSpan(16, 0, 0) }, task.GetHours());
            }
            finally
            {
                File.Delete(Path.ChangeExtension(taskFile, ".sub2"));
            }
        }

        [Fact]
        public void Start_IntervalTaskWithoutMinutes_Throws()
        {
            var saved = new ScheduledTaskList();
            saved.Add(new ScheduledTask { scheduleType = ScheduledTask.ScheduleType.Interwał, interval = null });
            saved.Serialize();

            Assert.Throws<ArgumentOutOfRangeException>(() => service.TestStart(new string[0]));
        }

        [Fact]
        public void MinuteTick_RunsTheFixedTimeAndWeeklyTasksDueNow()
        {
            // The tick compares whole minutes; stay clear of a minute's end.
            if (DateTime.Now.Second >= 50)
                System.Threading.Thread.Sleep((61 - DateTime.Now.Second) * 1000);
            DateTime now = DateTime.Now;
            var today = (ScheduledTask.DaysOfWeek)(1 << (((int)now.DayOfWeek + 6) % 7));
            var otherDays = (ScheduledTask.DaysOfWeek)127 & ~today;
            var hour = new TimeSpan(now.Hour, now.Minute, 0);

            var list = new ScheduledTaskList();
            var fixedNow = Task(ScheduledTask.ScheduleType.Określona_godzina, Config("fixed-now"));
            fixedNow.specifiedTime = now;
            var fixedLater = Task(ScheduledTask.ScheduleType.Określona_godzina, Config("fixed-later"));
            fixedLater.specifiedTime = now.AddMinutes(1);
            var weeklyToday = Task(ScheduledTask.ScheduleType.Harmonogram, Config("weekly-today"));
            weeklyToday.hours = new[] { hour };
            weeklyToday.daysOfWeek = today;
            var weeklyOtherDays = Task(ScheduledTask.ScheduleType.Harmonogram, Config("weekly-other-days"));
            weeklyOtherDays.hours = new[] { hour };
            weeklyOtherDays.daysOfWeek = otherDays;
            var interval = Task(ScheduledTask.ScheduleType.Interwał, Config("interval"));
            interval.interval = 1;
            foreach (var task in new[] { fixedNow, fixedLater, weeklyToday, weeklyOtherDays, interval })
                list.Add(task);
            ServiceType.GetField("taskList", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(service, list);

            Call("TaskTimer_Elapsed", null, null);

            Assert.Equal(new[] { "/config=" + Config("fixed-now"), "/config=" + Config("weekly-today") }, Runs().Select(run => run.Last()));
        }

        [Fact]
        public void RunTask_StartsTheProgramInTheConfigsFolder_WithTheTaskArguments()
        {
            var task = Task(ScheduledTask.ScheduleType.Interwał, Config("klient"), StartupConditionsData.OperatingMode.Atrybuty | StartupConditionsData.OperatingMode.Plugin);

            Call("RunTask", task);

            string[] args = Assert.Single(Runs());
            Assert.Equal(new[] { "/Atrybuty,", "/Plugin", "/config=" + Config("klient") }, args);
            // The program reads back what the service sent.
            var conditions = StartupConditionsData.Parse(args);
            Assert.Equal(StartupConditionsData.OperatingMode.Atrybuty | StartupConditionsData.OperatingMode.Plugin, conditions.operatingMode);
            Assert.Equal(Config("klient"), conditions.config);
        }

        [Fact]
        public void RunTask_ProgramMissing_IsLoggedAndNothingRuns()
        {
            string empty = Path.Combine(folder, "empty");
            Directory.CreateDirectory(empty);
            string log = EventLog.GetLogPath();
            int logged = File.Exists(log) ? File.ReadAllText(log).Length : 0;

            Call("RunTask", Task(ScheduledTask.ScheduleType.Interwał, Path.Combine(empty, "klient.config")));

            Assert.Contains("Uruchamianie procesu nie powiodło się", File.ReadAllText(log).Substring(logged));
            Assert.Empty(Runs());
        }
    }
}
