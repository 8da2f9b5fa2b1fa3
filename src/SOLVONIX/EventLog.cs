/*
 * Appends text log entries to a file named after the entry executable, either at once or through
 * an in-memory cache. Write flushes any cached entries before appending its own line, so the file
 * keeps call order. WriteDelayed queues formatted lines, and Flush writes them in one append when
 * 500 are queued, when it is forced, or at process exit. A process-local mutex guards the cache
 * during flushes. TryLogMaintenance moves an oversized log into a numbered archive file, and Open
 * shows the log in an external program.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace SOLVONIX
{
    public static class EventLog
    {
        /// <summary>
        /// Rotation threshold in kilobytes: 50 * 1024 = 51200 KB, so TryLogMaintenance archives a
        /// log larger than 50 MB.
        /// </summary>
        private const int maxLogSizeKb = 50 * 1024;

        /// <summary>
        /// Number of cached entries at which WriteDelayed triggers a flush.
        /// </summary>
        public const int delayedWriteCount = 500;
        /// <summary>
        /// Upper bound on append attempts per flush; with pauses of 0 to 49 ms between failures,
        /// the retry loop waits less than about 5 seconds in total.
        /// </summary>
        public const int delayedWriteRetryCount = 100;

        /// <summary>
        /// Unnamed, so it only orders threads of this process; other processes writing the same
        /// file are met by the IOException retry in Flush.
        /// </summary>
        static Mutex mutex = new Mutex();
        /// <summary>
        /// Formatted lines waiting for Flush; each already ends with a newline, so they are joined
        /// with an empty separator.
        /// </summary>
        static List<string> local_log_cache = new List<string>();
        static Random local_log_random = new Random();

        static bool first_call_close_app_hook = false;

        public enum EventType
        {
            Information,
            Warning,
            Error,
            SqlDebug,
        }

        /// <summary>
        /// Warning and Error keep their meaning; every other EventLogEntryType value, including
        /// SuccessAudit and FailureAudit, is logged as Information.
        /// </summary>
        public static void Write(string s, EventLogEntryType type)
        {
            EventType local_type = EventType.Information;

            if(type== EventLogEntryType.Warning) local_type = EventType.Warning;
            if(type == EventLogEntryType.Error) local_type = EventType.Error;

            Write(s, local_type);
        }

        public static void Write(string s, EventType type = EventType.Information)
        {
            // Errors are swallowed: a failed append loses this entry and never reaches the caller.
            try
            {
                // Cached entries are written first so they appear in the file before this newer
                // line.
                Flush(false);

                string logFilePath = GetLogPath();
                string message = LogPattern(s, type);
                File.AppendAllText(logFilePath, message);
            }
            catch
            {

            }
        }

        public static void WriteDelayed(string s, EventType type = EventType.Information)
        {
            try
            {
                mutex.WaitOne();
                if(!first_call_close_app_hook)
                {
                    // Removing the handler before adding it keeps a single ProcessExit
                    // subscription however often this runs, so remaining cached lines are flushed
                    // once on exit.
                    AppDomain.CurrentDomain.ProcessExit -= ProcessExitHandlerAdd;

                    AppDomain.CurrentDomain.ProcessExit += ProcessExitHandlerAdd;

                }

                string message = LogPattern(s, type);
                local_log_cache.Add(message);
                // The mutex is released before Flush, which takes it again and first checks the
                // 500-entry threshold.
                mutex.ReleaseMutex();
                Flush(true);
            }
            catch
            {

            }
        }

        static void ProcessExitHandlerAdd(object sender, EventArgs e)
        {
            Flush(false);
        }

        static string LogPattern(string s, EventType type)
        {
            int proc_id = Process.GetCurrentProcess().Id;
            // {type:G} writes the enum name; a warning from process 1234 becomes the local time in
            // culture format, then "1234 Warning message" and a newline.
            return $"{DateTime.Now} {proc_id} {type:G} {s}{Environment.NewLine}";
        }

        public static void Write(Exception e, string prependText = null)
        {
            string message = GetExceptionDetails(e, prependText);
            Write(message, EventType.Error);
        }

        public static void WriteDelayed(Exception e, string prependText = null)
        {
            string message = GetExceptionDetails(e, prependText);
            WriteDelayed(message, EventType.Error);
        }

        /// <summary>
        /// Prefix text, when given, goes on its own line above the exception details.
        /// </summary>
        static string GetExceptionDetails(Exception e, string prependText=null)
        {
            string message = ExceptionHelpers.GetExceptionDetails(e, true);
     
            if (!string.IsNullOrEmpty(prependText))
            {
                message = $"{prependText}{Environment.NewLine}{message}";
            }

            return message;
        }

        public static void Flush(bool only_if_necessary)
        {
            bool do_job = false;

            if (!only_if_necessary)
            {
                do_job = true;
            }
            else
            {
                // A forced flush always runs, even on an empty cache, which appends nothing;
                // otherwise it runs only once at least delayedWriteCount lines are queued.
                do_job = local_log_cache.Count >= delayedWriteCount;
            }

            if (do_job)
            {
                mutex.WaitOne();
                try
                {
                    string logFilePath = GetLogPath();


                    bool flush_succeded = false;
                    int flush_count = 0;
                    while (!flush_succeded)
                    {
                        try
                        {
                            // All cached lines go out in a single append so they stay together in
                            // the file.
                            File.AppendAllText(logFilePath, string.Join("", local_log_cache));
                            flush_succeded = true;
                        }
                        catch (IOException)
                        {
                            // Only IOException, such as the file being held by another process, is
                            // retried after a random 0–49 ms pause; other exceptions leave the
                            // method after the finally block.
                            Thread.Sleep(local_log_random.Next(50));
                            flush_count++;
                        }
                        if (flush_count >= delayedWriteRetryCount) break;
                    }
                }
                finally
                {
                    // The cache is cleared whether or not the append succeeded, so lines that
                    // could not be written are dropped rather than kept for the next flush.
                    local_log_cache.Clear();
                    mutex.ReleaseMutex();
                }
            }

        }

        public static void Open()
        {
            // Candidates are checked in order: a Notepad++ subfolder next to the executable, then
            // the executable's own folder; the first that exists is started with the quoted log
            // path.
            string [] paths_to_editors = new[] {
                
                Path.Combine(GetAssemblyDir(), "Notepad++", "notepad++.exe"), Path.Combine(GetAssemblyDir(), "notepad++.exe")
            
            };

            try
            {
                foreach(var editor in paths_to_editors)
                {
                    if(File.Exists(editor))
                    {
                        Process.Start(new ProcessStartInfo(editor, "\"" + GetLogPath() + "\"") { UseShellExecute = true });
                        return;
                    }
                }
            }
            catch
            {

            }
            

            

            // Without a bundled editor, the log opens through the shell's file association, and if
            // that throws, in notepad.exe; all failures are silent.
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo(GetLogPath())
                {
                    UseShellExecute = true,
                    Verb = "open",
                };
                Process.Start(startInfo);
            }
            catch
            {
                try
                {
                    Process.Start(new ProcessStartInfo("notepad.exe", "\"" + GetLogPath() + "\"") { UseShellExecute = true });
                }
                catch
                {

                }

               
            }

        }


        static string GetApplicationName()
        {
            return AppDomain.CurrentDomain.FriendlyName;
        }

        public static string GetLogPath()
        {
            // The log file sits next to the executable and is named after it, with ".log.txt"
            // appended.
            return $"{GetAssemblyLocation()}.log.txt";
        }

        public static string GetAssemblyLocation()
        {
            // Falls back to this library's assembly when there is no entry assembly.
            return (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(EventLog).Assembly).Location;
        }

        public static string GetAssemblyDir()
        {
            return Path.GetDirectoryName(GetAssemblyLocation());
        }

        public static void TryLogMaintenance()
        {
            try
            {
                string logPath = GetLogPath();
                FileInfo dane = new FileInfo(logPath);
                // Integer division truncates to whole kilobytes; a missing log makes
                // FileInfo.Length throw FileNotFoundException, which the catch below logs, and
                // that write creates a fresh log file.
                if (dane.Length / 1024 > maxLogSizeKb)
                {
                    // trzeba zareagować, bo log jest za duży                
                    string archiveDir = GetLogArchiveDir();
                    if (!Directory.Exists(archiveDir))
                    {
                        Directory.CreateDirectory(archiveDir);
                    }
                    string archivePath = Path.Combine(archiveDir, Path.GetFileName(logPath));
                    // Picks the first unused suffix: if app.exe.log.txt_0 and _1 are already
                    // archived, the file moves to app.exe.log.txt_2.
                    for (int i = 0; i <= UInt16.MaxValue; i++)
                    {
                        string archivePathTmp = $"{archivePath}_{i}";
                        if (!File.Exists(archivePathTmp)) // plik nie istnieje, można go używać                        
                        {
                            archivePath = archivePathTmp;
                            break;
                        }
                    }
                    File.Move(logPath, archivePath);
                }
            }
            catch (Exception e)
            {
                EventLog.Write(e);
            }
        }

        public static string GetLogArchiveDir()
        {
            // Archives go to a "log" subfolder beside the executable.
            return Path.Combine(GetAssemblyDir(), "log");
        }
    }
}
