/*
 * Passes messages that carry the shared log level on to an ILogger, after converting the level
 * with LogLevelConverter.
 */
using System;
using Autodesk.Bim360.Revit.Issues.Shared;
using Microsoft.Extensions.Logging;

namespace Autodesk.Bim360.Revit.Issues.Addin.Logging
{
    public class LoggerAdapter : ICrossIsolationLogger
    {
        /// <summary>
        /// This factory is invoked on every Log call, so the logger is fetched at logging time
        /// rather than held.
        /// </summary>
        private readonly Func<ILogger> _logger;
        private readonly LogLevelConverter _logLevelConverter;

        public LoggerAdapter(Func<ILogger> logger, LogLevelConverter logLevelConverter)
        {
            _logger = logger;
            _logLevelConverter = logLevelConverter;
        }

        public void Log(Shared.Configuration.LogLevel logLevel, string message)
        {
            _logger()
                .Log(_logLevelConverter.ConvertFromShared(logLevel), message);
        }
    }
}
