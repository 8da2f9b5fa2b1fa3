/*
 * Logging contract: Info and Warning take text, while Error takes an Exception.
 */
using System;

namespace LorbeTor.Interfaces
{
    public interface ILogger
    {
        void Info(string message);
        void Warning(string message);
        void Error(Exception message);
    }
}
