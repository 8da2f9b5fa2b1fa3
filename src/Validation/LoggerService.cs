using System;
using SOLVONIX;
using SubSync2.BLL.Interfaces;

namespace Validation;

/// <summary>
/// Writes to the program's own log.
/// </summary>
internal class LoggerService : ILoggerService
{
    public void Error(Exception exception) => EventLog.Write(exception);
}
