using System;
using LorbeTor.Interfaces;
using SOLVONIX;

namespace SubSync2
{
    /// <summary>
    /// The program's logger for the shared library (ApplicationHelper.Logger): it writes to the
    /// program's own log file.
    /// </summary>
    public class EventLogLogger : ILogger
    {
        public void Info(string message)
        {
            EventLog.Write(message, EventLog.EventType.Information);
        }

        public void Warning(string message)
        {
            EventLog.Write(message, EventLog.EventType.Warning);
        }

        public void Error(Exception message)
        {
            EventLog.Write(message);
        }
    }
}
