/*
 * Builds Serilog loggers that write to a Seq sink and to a rolling file, both governed by one
 * static level switch. Debug flips that switch between Debug and Information at runtime, which
 * affects every logger GetLogger has already created.
 */
using System;
using System.Net.Http;
using Serilog;
using Serilog.Core;
using Serilog.Events;

namespace Spot.Common
{
    public class Logger
    {
        public static LoggingLevelSwitch LogLevel = new LoggingLevelSwitch(LogEventLevel.Information);


        public static ILogger GetLogger(string logPath)
        {
            // Both sinks accept Verbose on their own, so the shared switch alone decides the
            // level. Passing it as controlLevelSwitch also lets the Seq server change it. Files
            // roll daily and only the seven newest are kept.
            return new LoggerConfiguration()
           .MinimumLevel.ControlledBy(LogLevel)
           .WriteTo.Seq(serverUrl: "http://localhost:5341", restrictedToMinimumLevel: LogEventLevel.Verbose, controlLevelSwitch: LogLevel)
           .Enrich.FromLogContext()
           .WriteTo.File(logPath, restrictedToMinimumLevel: LogEventLevel.Verbose, outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} {Properties} [{Level:u3}] ({SourceContext}) {Message:lj}{NewLine}{Exception}", rollingInterval: RollingInterval.Day, retainedFileCountLimit: 7)
           .CreateLogger();
        }

        public static void Debug(bool enable)
        {
            LogLevel.MinimumLevel = enable ? LogEventLevel.Debug : LogEventLevel.Information;
        }
    }
}
