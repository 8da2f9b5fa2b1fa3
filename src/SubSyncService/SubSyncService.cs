/*
 * Runs a Windows service that starts SubSync2.exe with a scheduled task's command-line arguments,
 * once for each configuration file or location, and watches the helper processes named in
 * ChildProcessNames. A one-minute timer checks fixed-time and weekly-schedule tasks, and each
 * interval task gets its own timer; all of them lead to RunTask on thread-pool threads. RunTask
 * hands each run to RunSubsyncProcess, which blocks until the child exits. startLock, isStarting
 * and subsyncProcess let only one SubSync2 process run at a time, and a previous one whose log has
 * been silent for longer than the task timeout is killed. TaskTimeout and MultiClientMode are read
 * from the service's registry key once, in the constructor, while the other registry values are
 * re-read at each use.
 */
using CliWrap;
using ConfigLoader;
using Microsoft.Win32;
using SOLVONIX;
using SubSync2.Scheduler;
using SubSyncService.Helpers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;

namespace SubSyncService
{
    public class SubSyncService : ServiceBase
    {
        /// <summary>
        /// Fires every taskInterval so TaskTimer_Elapsed can compare the current minute with
        /// fixed-time and scheduled tasks.
        /// </summary>
        private System.Timers.Timer subsyncProcessTimer;
        /// <summary>
        /// Holds one auto-resetting timer for each interval task, for the lifetime of the service.
        /// </summary>
        private System.Collections.Generic.List<System.Timers.Timer> intervalTimers;

        private const int taskInterval = 60 * 1000; // 1 minute as milliseconds
        /// <summary>
        /// Image names of helper processes. Those found before a run are recorded, and any new ones
        /// are killed afterwards; outside multi-client mode, the ones found before the run are
        /// killed outright.
        /// </summary>
        private static string[] ChildProcessNames = ["Subiekt.exe", "InsLauncher.exe", "Sugestie.exe", "Navireo.exe"];
        private TimeSpan maxProcessLiveTime = new(10, 0, 0);
        /// <summary>
        /// Age limit for the previous process's last log write. GetSettings replaces this default
        /// with the registry value.
        /// </summary>
        private TimeSpan taskTimeout = TimeSpan.FromMinutes(30);

        /// <summary>
        /// The SubSync2 process of the current run, or null. Other timer threads read it in
        /// EnsureProcessCanStart, and OnStop reads it, while the running thread waits on it.
        /// </summary>
        private Process subsyncProcess;
        private bool startupDelay;
        private ScheduledTaskList taskList;
        private List<ConfigLoader.ConfigLoader.ConfigItem> configurations;
        /// <summary>
        /// Only used to name the running task in the warning written by EnsureProcessCanStart.
        /// </summary>
        private ScheduledTask currentTask;
        /// <summary>
        /// True from the check in RunSubsyncProcess until the process has started, so a second
        /// trigger in that window is refused.
        /// </summary>
        private bool isStarting;
        private readonly object startLock = new();
        /// <summary>
        /// When false, every helper process found before a run is killed first. When true, helpers
        /// that are already running are left alone.
        /// </summary>
        private bool multiClientMode;

        /// <summary>
        /// Any exception while reading settings or configurations goes to Die, which logs it and
        /// calls Helper.ExitApp.
        /// </summary>
        public SubSyncService()
        {
            try
            {
                ServiceName = "SubSyncService";
                CanStop = true;
                CanPauseAndContinue = false;
                AutoLog = true;

                intervalTimers = new List<System.Timers.Timer>();
                startupDelay = false;
                subsyncProcess = null;
                currentTask = null;
                isStarting = false;
                taskList = new ScheduledTaskList();
                configurations = new List<ConfigLoader.ConfigLoader.ConfigItem>();

                GetSettings();
                GetConfigs();
            }
            catch (Exception ex)
            {
                Die("Inicjalizacja usługi nie powiodła się: " + ex.Message);
            }
        }

        /// <summary>
        /// Example: TaskTimeout 45 gives 45 minutes. A value of 0, a negative value, a missing key
        /// or a non-numeric value leaves timeout_min at 0 or less, so 30 minutes are used. A
        /// conversion error also skips reading MultiClientMode, which then stays false.
        /// </summary>
        private void GetSettings()
        {
            int timeout_min = 0;
            try
            {
                using (RegistryKey Parameters = Registry.LocalMachine.OpenSubKey(
                    @"SYSTEM\CurrentControlSet\Services\SubSyncService", false))
                {
                    if (Parameters != null)
                    {
                        timeout_min = Convert.ToInt32(Parameters.GetValue("TaskTimeout", 30));
                        multiClientMode = Convert.ToInt32(Parameters.GetValue("MultiClientMode", 0)) > 0;
                    }
                }
            }
            catch { }

            if (timeout_min <= 0) { timeout_min = 30; }
            taskTimeout = TimeSpan.FromMinutes(timeout_min);
        }

        /// <summary>
        /// Read on every RunTask call, so a registry change applies to the next run; a limit of 0
        /// turns the repeated run off. Non-numeric text fails TryParse, which sets the value to 0,
        /// so a bad limit becomes 0 and a bad timeout becomes 60 minutes.
        /// </summary>
        private void GetAktualizacjaZwrotnaLimits(out int limit, out int timeout)
        {
            limit = 0;
            timeout = 60;
            try
            {
                using (RegistryKey Parameters = Registry.LocalMachine.OpenSubKey(
                    @"SYSTEM\CurrentControlSet\Services\SubSyncService", false))
                {
                    if (Parameters != null)
                    {
                        _ = int.TryParse(Parameters.GetValue("AktualizacjaZwrotnaLimit", "0")?.ToString(), out limit);
                        _ = int.TryParse(Parameters.GetValue("AktualizacjaZwrotnaTimeout", "60")?.ToString(), out timeout);
                    }
                }
            }
            catch { }

            if (limit < 0) limit = 0;
            if (timeout <= 0) timeout = 60;
        }

        /// <summary>
        /// Killing is on unless the KillOrphanedProcesses value is present and 0 or less. A missing
        /// key or an unreadable value also gives true.
        /// </summary>
        private bool KillOrphanedProcesses()
        {
            try
            {
                using (RegistryKey Parameters = Registry.LocalMachine.OpenSubKey(
                    @"SYSTEM\CurrentControlSet\Services\SubSyncService", false))
                {
                    if (Parameters != null)
                        return Convert.ToInt32(Parameters.GetValue("KillOrphanedProcesses", 1)) > 0;
                }
            }
            catch { }
            return true;
        }

        /// <summary>
        /// Logs the message as an error, then calls Helper.ExitApp with the unhandled-error reason.
        /// </summary>
        private void Die(string message)
        {
            SOLVONIX.EventLog.Write(message, SOLVONIX.EventLog.EventType.Error);
            Helper.ExitApp(Helper.ExitAppReason.UnhandledError);
        }

        /// <summary>
        /// Exposes the protected OnStart so the service can be started outside the service control
        /// manager.
        /// </summary>
        public void TestStart(string[] args)
        {
            OnStart(args);
        }

        /// <summary>
        /// Loads the configurations found in each location from GetLocations and skips locations
        /// that return null. An exception is logged and leaves the list holding whatever was added
        /// before it.
        /// </summary>
        private void GetConfigs()
        {
            try
            {
                var list = GetLocations();
                this.configurations = new List<ConfigLoader.ConfigLoader.ConfigItem>();
                foreach (var item in list)
                {
                    var tmp = ConfigLoader.ConfigLoader.GetConfigs(true, item);
                    if (tmp != null)
                    {
                        this.configurations.AddRange(tmp);
                    }
                }
                if (this.configurations != null)
                {
                    SOLVONIX.EventLog.Write($"Configurations = {string.Join(", ", this.configurations.Select(c => c.path))}");
                }
            }
            catch (Exception ex)
            {
                SOLVONIX.EventLog.Write(ex);
            }
        }

        /// <summary>
        /// The application base directory always comes first. AdditionalLocations is a
        /// semicolon-separated list, and blank entries and paths that are not existing directories
        /// are dropped from it. Example: "D:\A;;D:\Gone" with only D:\A present adds D:\A. Distinct
        /// compares exact strings, so "D:\A" and "d:\a\" are both kept.
        /// </summary>
        private IEnumerable<string> GetLocations()
        {
            List<string> locations = new()
            {
                AppDomain.CurrentDomain.BaseDirectory
            };
            try
            {
                RegistryKey Parameters = Registry.LocalMachine.OpenSubKey(
                    @"SYSTEM\CurrentControlSet\Services\SubSyncService");
                if (Parameters != null)
                {
                    string addLocations = Parameters.GetValue("AdditionalLocations", null)?.ToString();
                    if (!string.IsNullOrEmpty(addLocations))
                    {
                        // This query is deferred, so the directory checks run once for the log
                        // line and again when AddRange copies the results.
                        IEnumerable<string> locationsEnum = addLocations
                            .Split(';')
                            .Where(loc => !string.IsNullOrWhiteSpace(loc) && Directory.Exists(loc));
                        SOLVONIX.EventLog.Write("Additional locations = " + string.Join(";", locationsEnum));
                        locations.AddRange(locationsEnum);
                        locations = [.. locations.Distinct()];
                    }
                    Parameters.Close();
                }
            }
            catch (Exception ex)
            {
                SOLVONIX.EventLog.Write(ex, "GetLocations");
            }
            return locations;
        }

        /// <summary>
        /// Builds the interval timers from the loaded schedule before the minute timer is started.
        /// An exception thrown while creating them leaves OnStart before the minute timer exists.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            SOLVONIX.EventLog.TryLogMaintenance();

            SOLVONIX.EventLog.Write("SubSyncService START", SOLVONIX.EventLog.EventType.Information);
            SOLVONIX.EventLog.Write($"TaskTimeout = '{taskTimeout}'", SOLVONIX.EventLog.EventType.Information);

            try
            {
                // A failure here, such as no write access to the key or a quota value that is not
                // a DWORD, is only logged, so the service still starts.
                CheckGDUAndUserQuota();
            }
            catch (Exception ex)
            {
                SOLVONIX.EventLog.Write(ex, nameof(CheckGDUAndUserQuota));
            }

            try
            {
                taskList = ScheduledTaskList.Deserialize();
                // A missing or empty schedule is replaced by an empty list, so the loops below and
                // in TaskTimer_Elapsed have a list to iterate.
                if (taskList?.TaskList?.Any() == true)
                {
                    SOLVONIX.EventLog.Write($"TaskList:\r\n{string.Join("\r\n", taskList.TaskList)}", SOLVONIX.EventLog.EventType.Information);
                }
                else
                {
                    SOLVONIX.EventLog.Write("TaskList EMPTY", SOLVONIX.EventLog.EventType.Information);
                    taskList = new ScheduledTaskList();
                    taskList.TaskList = new List<ScheduledTask>();
                }
            }
            catch (Exception ex)
            {
                SOLVONIX.EventLog.Write(ex, "Deserializacja harmonogramu");
            }

            foreach (var task in taskList.TaskList)
            {
                if (task.scheduleType == ScheduledTask.ScheduleType.Interwał)
                {
                    // The interval is in minutes: 5 gives 5 * 1000 * 60 = 300000 ms. A null, zero
                    // or negative interval gives a value under 1 and throws out of OnStart, so the
                    // remaining interval timers and the minute timer are not created.
                    int time = ((task.interval ?? 0) * 1000) * 60;
                    if (time < 1)
                        throw new ArgumentOutOfRangeException("interval < 1");
                    var timer = new System.Timers.Timer();
                    timer.AutoReset = true;
                    timer.Interval = time;
                    var taskCopy = task;
                    // Elapsed runs on a thread-pool thread. With AutoReset on, it fires again even
                    // while an earlier RunTask is still waiting, and EnsureProcessCanStart decides
                    // whether an overlapping run may start.
                    timer.Elapsed += (s, e) => RunTask(taskCopy);
                    timer.Enabled = true;
                    this.intervalTimers.Add(timer);
                }
            }

            subsyncProcessTimer = new System.Timers.Timer(taskInterval);
            subsyncProcessTimer.Elapsed += TaskTimer_Elapsed;
            subsyncProcessTimer.AutoReset = true;
            subsyncProcessTimer.Enabled = true;

            _ = Task.Run(async () =>
            {
                if (!startupDelay)
                {
                    startupDelay = true;
                    await Task.Delay(taskInterval);
                }
            });
        }

        /// <summary>
        /// Runs once a minute with now truncated to the minute, so a fixed-time task matches only
        /// when its specifiedTime, date included, falls in the current minute. For a scheduled task
        /// only the time of day is compared. At 14:30:45 on a Monday, diff is 14:30:00, and the
        /// task runs if GetHours contains exactly that value and HasDayOfWeek accepts Monday.
        /// </summary>
        private void TaskTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            DateTime now = RoundDown(DateTime.Now);
            DateTime today = DateTime.Now.Date;

            foreach (var task in this.taskList.TaskList)
            {
                if (task.scheduleType == ScheduledTask.ScheduleType.Określona_godzina)
                {
                    if (RoundDown(task.specifiedTime) == now)
                        RunTask(task);
                }
                else if (task.scheduleType == ScheduledTask.ScheduleType.Harmonogram)
                {
                    TimeSpan diff = now - today;
                    if (task.GetHours().Contains(diff) && task.HasDayOfWeek(now.DayOfWeek))
                        RunTask(task);
                }
            }
        }

        /// <summary>
        /// Builds the command line once, then starts SubSync2 for each target in turn, and each
        /// call blocks until its process exits. The targets are the task's own config paths if it
        /// lists any, otherwise every loaded configuration, otherwise every location without a
        /// /config argument.
        /// </summary>
        private void RunTask(ScheduledTask task)
        {
            SOLVONIX.EventLog.Write("Uruchamianie: " + task.ToString());
            try
            {
                this.currentTask = task;

                string arguments = task.GetCmdLineArgs();
                GetAktualizacjaZwrotnaLimits(out int azLimit, out int azTimeout);
                bool isAzSetup = false;
                // Only StanyMagazynowe (feedback) tasks get the limit argument, and they are then
                // repeated until the timeout or until nothing is left to send.
                if (azLimit > 0 && task.aciton == SubSync2.StartupConditionsData.OperatingMode.StanyMagazynowe)
                {
                    isAzSetup = true;
                    arguments += $" /AktualizacjaZwrotnaLimit={azLimit}";
                }

                // The check comes after the limit is appended. The exception is logged by the
                // catch below, and no process is started.
                if (arguments == string.Empty)
                    throw new Exception("Błąd wewnętrzny: arguments == string.Empty");

                if (task.onlySpecifiedConfigs != null && task.onlySpecifiedConfigs.Any())
                {
                    foreach (var item in task.onlySpecifiedConfigs)
                    {
                        // SubSync2.exe is started from the config file's directory:
                        // /config="C:\S\a.xml" runs C:\S\SubSync2.exe.
                        string location = System.IO.Path.GetDirectoryName(item);
                        if (isAzSetup)
                            RunSubsyncProcessInLoop($"{arguments} /config=\"{item}\"", location, azTimeout);
                        else
                            RunSubsyncProcess($"{arguments} /config=\"{item}\"", location);
                    }
                }
                else if (this.configurations.Any())
                {
                    foreach (var config in this.configurations)
                    {
                        string location = System.IO.Path.GetDirectoryName(config.path);
                        if (isAzSetup)
                            RunSubsyncProcessInLoop($"{arguments} /config=\"{config.path}\"", location, azTimeout);
                        else
                            RunSubsyncProcess($"{arguments} /config=\"{config.path}\"", location);
                    }
                }
                else
                {
                    foreach (var location in GetLocations())
                    {
                        if (isAzSetup)
                            RunSubsyncProcessInLoop(arguments, location, azTimeout);
                        else
                            RunSubsyncProcess(arguments, location);
                    }
                }
                // Not reached when an exception leaves the try, so currentTask then keeps naming
                // this task.
                this.currentTask = null;
            }
            catch (Exception ex)
            {
                SOLVONIX.EventLog.Write(ex);
            }
        }

        /// <summary>
        /// Called under startLock. It returns true when nothing is running, when the previous
        /// process has exited or cannot be queried, or when that process was killed because its log
        /// had gone silent. It returns false while a start is in progress, or when a live process
        /// wrote its log less than taskTimeout ago. With a 30-minute timeout, a last write 45
        /// minutes ago kills the process, and one 10 minutes ago refuses the new run. With no log
        /// file the age stays zero, so a live process is not killed and the run is refused.
        /// </summary>
        private bool EnsureProcessCanStart()
        {
            if (isStarting)
            {
                SOLVONIX.EventLog.Write("Nie można teraz uruchomić tego zadania");
                return false;
            }

            if (subsyncProcess != null)
            {
                try
                {
                    if (!subsyncProcess.HasExited)
                    {
                        // The log is expected next to the executable, as SubSync2.exe.log.txt.
                        string logFilePath = subsyncProcess.StartInfo.FileName + ".log.txt";
                        TimeSpan timePassedFromLastLog = TimeSpan.Zero;
                        bool kill = false;
                        if (File.Exists(logFilePath))
                        {
                            timePassedFromLastLog = DateTime.Now - File.GetLastWriteTime(logFilePath);
                        }
                        string message = $"Poprzedni proces #{subsyncProcess.Id} ({this.currentTask}) jeszcze nie zakończył się.";
                        if (timePassedFromLastLog != TimeSpan.Zero)
                        {
                            message += $" Ostatni zapis do logu ('{logFilePath}'): {Math.Floor(timePassedFromLastLog.TotalMinutes)} min temu.";
                            if (timePassedFromLastLog >= this.taskTimeout)
                            {
                                kill = true;
                                message += $" Próba zamknięcia #{subsyncProcess.Id}.";
                            }
                            else
                            {
                                message += $" Nowe zadanie nie zostanie uruchomione.";
                            }
                        }
                        SOLVONIX.EventLog.Write(message, SOLVONIX.EventLog.EventType.Warning);
                        if (kill)
                        {
                            this.KillSubsyncProcess();
                            return true;
                        }
                        return false;
                    }
                }
                catch (InvalidOperationException iex)
                {
                    // HasExited throws this exception, for example, when no process is associated
                    // with the object. The stored object is then dropped and the run may go ahead.
                    SOLVONIX.EventLog.Write(iex);
                    try { this.subsyncProcess.Dispose(); this.subsyncProcess = null; } catch { }
                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// When KillOrphanedProcesses allows it, helper children are found through the parent's
        /// process id before the parent is killed. A failure there is logged, and the parent is
        /// still killed. InvalidOperationException is swallowed. Any other failure is rethrown with
        /// only its message; since EnsureProcessCanStart runs outside the try in RunSubsyncProcess,
        /// it ends up in the catch of RunTask.
        /// </summary>
        private void KillSubsyncProcess()
        {
            try
            {
                if (this.subsyncProcess != null && this.KillOrphanedProcesses())
                {
                    try
                    {
                        SOLVONIX.EventLog.Write("Próba zamknięcia.");
                        var childs = this.subsyncProcess.GetChildProcesses(ChildProcessNames);
                        if (childs.Any())
                        {
                            KillChildProcesses(childs.Select(p => p.Id));
                        }
                    }
                    catch (Exception ex)
                    {
                        SOLVONIX.EventLog.Write(ex, nameof(KillOrphanedProcesses));
                    }
                }
                this.subsyncProcess?.Kill();
                // Waits until the process has ended before the reference is disposed and cleared.
                this.subsyncProcess?.WaitForExit();
                SOLVONIX.EventLog.Write("Proces został zamknięty.");
                try { this.subsyncProcess.Dispose(); this.subsyncProcess = null; } catch { }
            }
            catch (InvalidOperationException) { }
            catch (Exception ex)
            {
                throw new Exception("Zamknięcie procesu nie powiodło się: " + ex.Message);
            }
        }

        /// <summary>
        /// Custom control codes sent to the service are accepted and ignored.
        /// </summary>
        protected override void OnCustomCommand(int command)
        {
        }

        /// <summary>
        /// The lock makes the check in EnsureProcessCanStart and the setting of isStarting a single
        /// step, so two timer threads cannot both pass it. The calling thread then blocks until
        /// SubSync2 exits, waits 10 s more and cleans up any helper processes left by this run.
        /// </summary>
        private void RunSubsyncProcess(string arguments, string location)
        {
            lock (startLock)
            {
                if (!EnsureProcessCanStart())
                    return;
                this.isStarting = true;
            }

            // An empty location, which GetDirectoryName returns for a bare file name, falls back
            // to the service's base directory.
            if (string.IsNullOrEmpty(location)) { location = System.AppDomain.CurrentDomain.BaseDirectory; }

            // Takes a snapshot, before the run, of the helper process ids that
            // ProcessHelper.TryGetProcesses reports for "SYSTEM".
            List<int> subiekt_pids_start = [];
            foreach (var pn in ChildProcessNames)
                subiekt_pids_start.AddRange(ProcessHelper.TryGetProcesses(pn, "SYSTEM"));

            // Outside multi-client mode, the existing helpers are killed and the snapshot is
            // emptied, so every helper found after the run counts as new.
            if (!multiClientMode)
            {
                KillChildProcesses(subiekt_pids_start);
                subiekt_pids_start = [];
            }

            string exe = System.IO.Path.Combine(location, "SubSync2.exe");

            SOLVONIX.EventLog.Write("Uruchamianie: \"" + exe + "\" " + arguments);

            try
            {
                this.isStarting = true;
                subsyncProcess = new Process();
                subsyncProcess.StartInfo = new ProcessStartInfo(exe, arguments);
                subsyncProcess.StartInfo.CreateNoWindow = true;
                subsyncProcess.StartInfo.UseShellExecute = false;
                var d = System.IO.Path.GetDirectoryName(exe);
                subsyncProcess.StartInfo.WorkingDirectory = d;
                subsyncProcess.Start();

                SOLVONIX.EventLog.Write($"Uruchomiono #{subsyncProcess.Id}");
                // Cleared once the process exists, so later triggers reach the still-running check
                // instead of being refused as a start in progress.
                this.isStarting = false;

                subsyncProcess.WaitForExit();
                SOLVONIX.EventLog.Write("Kod wyjścia: " + subsyncProcess.ExitCode);

                try { this.subsyncProcess.Dispose(); this.subsyncProcess = null; } catch { }

                // Gives helper processes time to close on their own before they are treated as
                // left behind.
                Thread.Sleep(10 * 1000); // 10 s
                CleanupChildProcesses(subiekt_pids_start);
            }
            catch (Exception ex)
            {
                SOLVONIX.EventLog.Write("Uruchamianie procesu nie powiodło się: " + ex.Message, SOLVONIX.EventLog.EventType.Error);
            }
            finally { this.isStarting = false; }
        }

        /// <summary>
        /// Repeats the run for timeout minutes, or 60 when the timeout is zero or less. Started at
        /// 10:00 with 60, no new run begins after 11:00, though a run begun just before that keeps
        /// going. After each run, a value that parses to 0 or less ends the loop. An absent,
        /// non-numeric or positive value leads to another run after 10 s. A run that
        /// EnsureProcessCanStart refuses returns at once, and the loop tries again.
        /// </summary>
        private void RunSubsyncProcessInLoop(string arguments, string location, int timeout)
        {
            if (timeout <= 0) { timeout = 60; }
            var timeLimit = DateTime.Now.AddMinutes(timeout);
            SOLVONIX.EventLog.Write($"Uruchamianie w pętli do {timeLimit}");

            const int azOutputDelay = 10;

            // Setting an empty value with the User target removes the variable, so a result left
            // from an earlier loop is not read.
            Environment.SetEnvironmentVariable("SS2_AZL", "", EnvironmentVariableTarget.User);

            while (DateTime.Now < timeLimit)
            {
                RunSubsyncProcess(arguments, location);

                // With the User target, the stored per-user variable is read rather than this
                // process's environment block, so a value the child wrote there is seen.
                string res = Environment.GetEnvironmentVariable("SS2_AZL", EnvironmentVariableTarget.User);
                if (!string.IsNullOrEmpty(res))
                {
                    if (int.TryParse(res, out int res_i) && res_i <= 0)
                    {
                        SOLVONIX.EventLog.Write("Nie ma więcej dokumentów do wysłania - przerywanie");
                        return;
                    }
                }

                Thread.Sleep(azOutputDelay * 1000);
            }
        }

        /// <summary>
        /// Kills only the helpers that were not in the start snapshot, and only if
        /// KillOrphanedProcesses allows it. Example: before {100, 200} and after {200, 300} leaves
        /// 300 to kill.
        /// </summary>
        private void CleanupChildProcesses(List<int> subiekt_pids_start)
        {
            List<int> subiekt_pids_left = [];
            foreach (var pn in ChildProcessNames)
                subiekt_pids_left.AddRange(ProcessHelper.TryGetProcesses(pn, "SYSTEM"));

            if (subiekt_pids_left.Any())
            {
                var newProcesses = subiekt_pids_left.Except(subiekt_pids_start);
                if (newProcesses.Any())
                {
                    SOLVONIX.EventLog.Write("Pozostały uruchomione procesy Subiekta: #" + string.Join(", #", newProcesses) + ".");
                    if (KillOrphanedProcesses())
                    {
                        SOLVONIX.EventLog.Write("Próba zamknięcia.");
                        KillChildProcesses(newProcesses);
                    }
                }
            }
        }

        /// <summary>
        /// Each id is handled on its own. An id whose process has already exited makes
        /// GetProcessById throw; that is logged and the loop moves on.
        /// </summary>
        private static void KillChildProcesses(IEnumerable<int> subiekt_pids_left)
        {
            foreach (var item in subiekt_pids_left)
            {
                try
                {
                    SOLVONIX.EventLog.Write($"Zamykanie #{item}");
                    var p = Process.GetProcessById(item);
                    if (p == null)
                        throw new Exception("subiekt == null");
                    SOLVONIX.EventLog.Write($"#{item} = {p.ProcessName}");
                    p.Kill();
                }
                catch (Exception ex)
                {
                    SOLVONIX.EventLog.Write($"Zamykanie #{item} nie powiodło się: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Kills only a SubSync2 process that is still running, and ignores errors such as the
        /// process having already exited. Helper processes are not touched here.
        /// </summary>
        protected override void OnStop()
        {
            SOLVONIX.EventLog.Write("SubSyncService STOP", SOLVONIX.EventLog.EventType.Information);
            if (subsyncProcess != null)
            {
                try
                {
                    if (!subsyncProcess.HasExited)
                    {
                        subsyncProcess.Kill();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Truncates to the whole minute by removing the remainder of the ticks modulo one minute
        /// (600,000,000 ticks), keeping the DateTime kind. Example: 14:30:45.5 becomes 14:30:00.
        /// </summary>
        private static DateTime RoundDown(DateTime dt)
        {
            var d = new TimeSpan(0, 1, 0); // minutes
            var delta = dt.Ticks % d.Ticks;
            return new DateTime(dt.Ticks - delta, dt.Kind);
        }

        /// <summary>
        /// Opens the key for writing and raises USERProcessHandleQuota and GDIProcessHandleQuota to
        /// 17000 when either is below that. A missing value counts as 1000 and is raised. The (int)
        /// casts throw if a value is not stored as a DWORD, and OnStart catches and logs that.
        /// </summary>
        private static void CheckGDUAndUserQuota()
        {
            using (RegistryKey Parameters = Registry.LocalMachine.OpenSubKey(
                @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Windows", true))
            {
                if (Parameters != null)
                {
                    int userQuota = (int)Parameters.GetValue("USERProcessHandleQuota", 1000);
                    int gdiQuota = (int)Parameters.GetValue("GDIProcessHandleQuota", 1000);

                    if (userQuota < 17000)
                    {
                        SOLVONIX.EventLog.Write($"USERProcessHandleQuota = '{userQuota}'. Zmiana na '{17000}'.", SOLVONIX.EventLog.EventType.Information);
                        Parameters.SetValue("USERProcessHandleQuota", 17000);
                    }

                    if (gdiQuota < 17000)
                    {
                        SOLVONIX.EventLog.Write($"GDIProcessHandleQuota = '{gdiQuota}'. Zmiana na '{17000}'.", SOLVONIX.EventLog.EventType.Information);
                        Parameters.SetValue("GDIProcessHandleQuota", 17000);
                    }
                }
            }
        }
    }
}
