/*
 * Maps the shared configuration log level onto the Microsoft.Extensions.Logging level with the
 * same name, one to one.
 */
using Microsoft.Extensions.Logging;

namespace Autodesk.Bim360.Revit.Issues.Addin.Logging
{
    public class LogLevelConverter
    {
        /// <summary>
        /// Each named shared level maps to the level of the same name.
        /// </summary>
        public LogLevel ConvertFromShared(Shared.Configuration.LogLevel logLevel)
        {
            switch (logLevel)
            {
                case Shared.Configuration.LogLevel.Trace:
                    return LogLevel.Trace;
                case Shared.Configuration.LogLevel.Debug:
                    return LogLevel.Debug;
                case Shared.Configuration.LogLevel.Information:
                    return LogLevel.Information;
                case Shared.Configuration.LogLevel.Warning:
                    return LogLevel.Warning;
                case Shared.Configuration.LogLevel.Error:
                    return LogLevel.Error;
                case Shared.Configuration.LogLevel.Critical:
                    return LogLevel.Critical;
                case Shared.Configuration.LogLevel.None:
                    return LogLevel.None;
                // A value outside the named members maps to Critical, the highest severity, so
                // such messages are not filtered out by an enabled logger.
                default:
                    return LogLevel.Critical;
            }
        }
    }
}
