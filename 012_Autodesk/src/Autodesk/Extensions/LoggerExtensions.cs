using Microsoft.Extensions.Logging;
using System;

namespace Autodesk.Extensions
{
    public static class LoggerExtensions
    {
        /// <summary>
        /// Logs an error specified through a message and an exception.
        ///
        /// This is identical to writing:
        /// logger.LogError(exception, message, args);
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="message"></param>
        /// <param name="exception"></param>
        /// <param name="args"></param>
        public static void LogException(this ILogger logger, string message, Exception exception, params object[] args)
        {
            logger.LogError(default(EventId), exception, message, args);
        }

        /// <summary>
        /// Logs a debug error specified through a message and an exception.
        ///
        /// This is identical to writing:
        /// logger.LogDebug(exception, message, args);
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="message"></param>
        /// <param name="exception"></param>
        /// <param name="args"></param>
        public static void LogDebugException(this ILogger logger, string message, Exception exception, params object[] args)
        {
            logger.LogDebug(default(EventId), exception, message, args);
        }
    }
}
