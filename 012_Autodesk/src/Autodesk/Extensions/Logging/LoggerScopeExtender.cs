/*
 * Wraps an ILogger so that each entry is written inside one fixed scope, such as a caller
 * location, while BeginScope and IsEnabled go straight to the inner logger.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;

namespace Autodesk.Extensions.Logging
{
    /// <summary>
    /// A logger that writes each entry of the inner logger within the given scope.
    /// </summary>
    public class LoggerScopeExtender<TScope> : ILogger where TScope : IEnumerable<KeyValuePair<string, object>>
    {
        private readonly ILogger _logger;
        private readonly TScope _scope;

        public LoggerScopeExtender(ILogger logger, TScope scope)
        {
            Check.IsNotNull(logger, nameof(logger));
            _logger = logger;
            _scope = scope;
        }

        public IDisposable BeginScope<TState>(TState state) => _logger.BeginScope(state);

        public bool IsEnabled(LogLevel logLevel) => _logger.IsEnabled(logLevel);

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            // The scope is opened for this entry and disposed right after it, so it covers only
            // this entry; IsEnabled is not consulted here, so the scope is opened even for levels
            // the inner logger drops.
            using (_logger.BeginScope(_scope))
                _logger.Log(logLevel, eventId, state, exception, formatter);
        }
    }
}
