using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace SOLVONIX
{
    /// <summary>
    /// The outcome of the last run of a job (running, done, with warnings, failed), kept as a JSON
    /// file beside the log so the user can see it after a windowless run.
    /// </summary>
    public static class UserConsoleData
    {
        public enum State { Running, OK, Success, Warning, Error, Critical_Error }

        public enum Function { feedback, products }

        public class Result
        {
            public State state { get; set; }
            public Function function { get; set; }
            public string config_name { get; set; }
            public int items_processed { get; set; }
            public int items_failed { get; set; }
            public List<string> descriptions { get; set; } = new List<string>();
            public DateTime time { get; set; } = DateTime.Now;
        }

        public static string GetResultPath(Function function) => EventLog.GetLogPath() + "." + function + ".json";

        public static void SaveResult(Result result)
        {
            try
            {
                File.WriteAllText(GetResultPath(result.function), JsonConvert.SerializeObject(result, Formatting.Indented));
            }
            catch (Exception ex)
            {
                EventLog.Write(ex);
            }
        }
    }
}
