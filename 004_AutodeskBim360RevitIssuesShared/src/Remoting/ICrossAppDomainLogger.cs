using Microsoft.Extensions.Logging;
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Remoting
{
    /// <summary>
    ///     Defines an inter-process (or inter-app-domain) logger interface.
    ///     It's compatible with Microsoft Extensions/ILogger<T>.
    /// </summary>
    public interface ICrossAppDomainLogger
    {
        /// <summary>
        ///     Gets a value indicating whether whether log message with the specified log level should be written.
        /// </summary>
        /// <param name="logLevel">The log level.</param>
        /// <returns>True if the specified log level is enabled; otherwise, false.</returns>
        bool IsEnabled(LogLevel logLevel);

        /// <summary>
        ///     Writes the specified log level and message.
        /// </summary>
        /// <param name="logLevel">The log level.</param>
        /// <param name="message">The message.</param>
        void Log(LogLevel logLevel, string message);

        /// <summary>
        ///     Writes the specified log level and exception.
        /// </summary>
        /// <param name="logLevel">The log level.</param>
        /// <param name="exception">The exception.</param>
        void Log(LogLevel logLevel, Exception exception);
    }
}
