/*
 * Holds the process-wide logger, reads the SS_DEBUG environment variable to detect debug mode, and
 * restarts or elevates the running executable. Init must run before the debug report or any other
 * code that uses Logger.
 */
using LorbeTor.Interfaces;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace LorbeTor.Helpers
{
    public static class ApplicationHelper
    {

        #region Environments Variables
        private static readonly string SS_DEBUG = "SS_DEBUG";
        #endregion

        public static ILogger Logger { get; private set; }

        /// <summary>
        /// Only the first non-null logger is kept; once Logger is set, later calls are ignored.
        /// </summary>
        public static void Init(ILogger logger)
        {
            if (Logger == null)
            {
                Logger = logger;
            }
        }

        public static bool CheckIfDebugModeEnabled()
        {
            return IsDebugVariableSet();
        }
        private static bool IsDebugVariableSet()
        {
            // The user-scope value wins whenever it is non-empty, so a user value of 0 hides a
            // machine value of 1.
            var environment_variable_value = Environment.GetEnvironmentVariable(SS_DEBUG, EnvironmentVariableTarget.User);

            if (string.IsNullOrEmpty(environment_variable_value))
            {
                environment_variable_value = Environment.GetEnvironmentVariable(SS_DEBUG, EnvironmentVariableTarget.Machine);
            }

            // int.TryParse accepts surrounding whitespace and leading zeros, so " 1" and "01"
            // count as on, while "true" does not.
            return !string.IsNullOrWhiteSpace(environment_variable_value) && int.TryParse(environment_variable_value, out int value) && value == 1;
        }

        //////////////////////////////////
        public static void CheckForDebugModeByEnvironmentVariable(bool isProgramNormalMode, Form form)
        {
            ReportDebugMode(isProgramNormalMode, form);
        }

        private static void ReportDebugMode(bool isProgramNormalMode, Form form)
        {
            if (!CheckIfDebugModeEnabled())
            {
                return;
            }

            Logger.Info("SS_DEBUG = 1");

            // The message box appears only in normal mode; the log entry is written either way.
            if (isProgramNormalMode)
            {
                MsgBox.Show(form, "SS_DEBUG = 1", null, MessageBoxIcon.Information, MessageBoxButtons.OK);
            }
        }

        //////////////////////////////////
        public static void RestartApp()
        {
            ProcessStartHelper.Start(GetExecutablePath());

            // Waits a second after starting the new instance, blocking the calling thread, before
            // this instance exits.
            System.Threading.Thread.Sleep(1000);

            System.Windows.Forms.Application.Exit();
        }

        //////////////////////////////////
        public static void ElevateApp()
        {
            ProcessStartHelper.RunAsElevated(GetExecutablePath(), "", true, false);

            System.Threading.Thread.Sleep(1000);

            Application.Exit();
        }

        private static string GetExecutablePath()
        {
            return Process.GetCurrentProcess().MainModule.FileName;
        }

        public static string GetAssemblyLocation()
        {
            string location = Process.GetCurrentProcess().MainModule?.FileName;

            if (location == null)
            {
                // Throws when the main module or its file name is unavailable.
                throw new ArgumentNullException("GetAssemblyLocation");
            }

            return location;
        }
    }
}
