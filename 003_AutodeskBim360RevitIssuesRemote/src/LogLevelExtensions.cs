using Autodesk.Bim360.Revit.Issues.Shared.Configuration;
using Serilog.Events;

namespace Autodesk.Bim360.Revit.Issues.Remote
{
    /// <summary>
    /// Class responsible for splitting up the intertwined structure between the logging levels that come from Serilog when formatting the log text
    /// </summary>
    public static class LogLevelExtensions
    {
        /// <summary>
        /// Class responsible for converting Serilogs <see cref="LogEventLevel"/> into ALM/AMSG <see cref="LogLevel"/> calls
        /// </summary>
        /// <param name="logLevel">Source log level type that we're want to convert to ALM/AMSG loggging levels</param>
        /// <returns>The converted <see cref="LogLevel"/></returns>
        public static LogLevel ConvertToShared(this LogEventLevel logLevel)
        {
            return logLevel switch
            {
                LogEventLevel.Debug => LogLevel.Debug,
                LogEventLevel.Information => LogLevel.Information,
                LogEventLevel.Verbose => LogLevel.Trace,
                LogEventLevel.Warning => LogLevel.Warning,
                LogEventLevel.Error => LogLevel.Error,
                LogEventLevel.Fatal => LogLevel.Critical,
                _ => LogLevel.Critical
            };
        }
    }
}
