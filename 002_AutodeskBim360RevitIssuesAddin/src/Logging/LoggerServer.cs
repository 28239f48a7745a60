using System;
using Autodesk.Bim360.Revit.Issues.Shared.Configuration;
using Autodesk.Bim360.Revit.Issues.Shared.Remoting;
using Microsoft.Extensions.Logging;
using LogLevel = Autodesk.Bim360.Revit.Issues.Shared.Configuration.LogLevel;

namespace Autodesk.Bim360.Revit.Issues.Addin.Logging
{
    /// <summary>
    /// A remote method service to log messages from a remote <see cref="AppDomain"/>.
    /// </summary>
    public class LoggerServer : MarshalByRefObject, ILoggerServer
    {
        private readonly ILogger _logger;
        private readonly LogLevelConverter _logLevelConverter;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoggerServer"/> class.
        /// </summary>
        /// <param name="logger">The logger to write log messages to.</param>
        /// <param name="logLevelConverter">A converter from <see cref="LogLevel"/> to <see cref="Microsoft.Extensions.Logging.LogLevel"/>.</param>
        public LoggerServer(ILogger logger, LogLevelConverter logLevelConverter)
        {
            _logger = logger;
            _logLevelConverter = logLevelConverter;
        }

        /// <inheritdoc />
        public void Log(LogLevel logLevel, string message)
        {
            _logger.Log(_logLevelConverter.ConvertFromShared(logLevel), message);
        }
    }
}
