using System;
using System.IO;

namespace GALDALIA.BatchApprovalService.CommonServices
{
    /// <summary>
    /// Writes the service's log: one file a category (Log, Operation, Error) in the Log folder beside the
    /// executable, each entry time-stamped.
    /// </summary>
    public class LoggerContext2
    {
        private static readonly object sync = new object();
        private static readonly string Path_Log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");

        private LoggerContext2() { }

        public static LoggerContext2 CreateInstance()
        {
            return new LoggerContext2();
        }

        public void Write(string category, string message)
        {
            lock (sync)
            {
                Directory.CreateDirectory(Path_Log);
                File.AppendAllText(Path.Combine(Path_Log, category + ".log"), string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}{2}", DateTime.Now, message, Environment.NewLine));
            }
        }
    }
}
