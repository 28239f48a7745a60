using System;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Extensions;
using Microsoft.Extensions.Logging;

namespace Autodesk.Bim360.Revit.Issues.Remote
{
    /// <summary>
    /// Helper class that allows for wrapping the log methods 
    /// </summary>
    public static class LoggerExtensions
    {
        /// <summary>
        /// Writes a log entry at the  <see cref="LogLevel.Trace"/> log level with the LogId mapped to an EventId.
        /// </summary>
        /// <param name="logger">Underlying logger being wrapped</param>
        /// <param name="id">LogId being associated with the message being redirected</param>
        /// <param name="message">Message to be logged</param>
        /// <param name="args">Arguments to be inputted into logger message</param>
        /// <exception cref="System.ArgumentNullException" />
        public static void LogTrace(this ILogger logger, LogId id, string message, params object[] args)
        {
            Check.IsNotNull(logger, nameof(logger));
            logger.LogTrace(new EventId(EventIdEnum<LogId>.GetId(id), EventIdEnum<LogId>.GetName(id)), message, args);
        }

        /// <summary>
        /// Writes a log entry at the <see cref="LogLevel.Warning"/> log level with the LogId mapped to an EventId.
        /// </summary>
        /// <param name="logger">Underlying logger being wrapped</param>
        /// <param name="id">LogId being associated with the message being redirected</param>
        /// <param name="message">Message to be logged</param>
        /// <param name="args">Arguments to be inputted into logger message</param>
        /// <exception cref="ArgumentNullException" />
        public static void LogWarning(this ILogger logger, LogId id, string message, params object[] args) => 
            logger.LogWarning(new EventId(EventIdEnum<LogId>.GetId(id), EventIdEnum<LogId>.GetName(id)), message, args);

        /// <summary>
        /// Writes a log entry at the <see cref="LogLevel.Warning"/> log level with the LogId mapped to an EventId.
        /// </summary>
        /// <param name="logger">Underlying logger being wrapped</param>
        /// <param name="id">LogId being associated with the message being redirected</param>
        /// <param name="ex">Exception that was thrown that should be logged</param>
        /// <param name="message">Message to be logged</param>
        /// <param name="args">Arguments to be inputted into logger message</param>
        /// <exception cref="ArgumentNullException" />
        public static void LogWarning(this ILogger logger, LogId id, Exception ex, string message, params object[] args) => 
            logger.LogWarning(new EventId(EventIdEnum<LogId>.GetId(id), EventIdEnum<LogId>.GetName(id)), ex, message, args);
    }
}
