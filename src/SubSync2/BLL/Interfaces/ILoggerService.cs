using System;

namespace SubSync2.BLL.Interfaces
{
    public interface ILoggerService
    {
        void Error(Exception exception);
    }
}
