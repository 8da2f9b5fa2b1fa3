/*
 * Builds a timestamped text of an exception with its full stack and appends it, plus a blank line,
 * to log\CrashReport.log under the application base directory.
 */
using System;
using System.IO;

namespace SOLVONIX.Helpers
{
    public class CrashReport
    {
        public string excDescription;
        public CrashReport(Exception e)
        {
            excDescription = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fffffff") + ": " + ExceptionHelpers.GetExceptionDetails(e, fullStack: true) + "\n\n";
            File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "log\\CrashReport.log", excDescription);
        }
    }
}
