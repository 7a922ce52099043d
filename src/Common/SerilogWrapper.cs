using System;
using System.IO;
using Serilog;

namespace SensorSPTools.Common
{
    /// <summary>
    /// The program's log file: Logs/log-yyyyMMdd.txt beside the program, a new file each day.
    /// </summary>
    public class SerilogWrapper
    {
        public static SerilogWrapper instance;

        private readonly ILogger logger;

        public SerilogWrapper()
        {
            logger = new LoggerConfiguration()
                .WriteTo.File(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs", "log-.txt"), rollingInterval: RollingInterval.Day)
                .CreateLogger();
        }

        public void Information(string msg)
        {
            logger.Information(msg);
        }

        public void Error(string msg, Exception ex)
        {
            logger.Error(ex, msg);
        }
    }
}
