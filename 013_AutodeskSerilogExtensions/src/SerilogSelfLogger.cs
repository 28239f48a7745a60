/*
 * A Microsoft.Extensions.Logging logger that writes every message to Serilog's SelfLog as
 * "category level: text", with no level filtering and no scopes.
 */
using System;
using Microsoft.Extensions.Logging;
using Serilog.Debugging;

namespace Autodesk.Serilog.Extensions
{
    public class SerilogSelfLogger : ILogger
    {
        private readonly string categoryName;

        public SerilogSelfLogger(string categoryName)
        {
            this.categoryName = categoryName;
        }

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            SelfLog.WriteLine("{0} {1}: {2}", categoryName, logLevel, formatter(state, exception));
        }

        public bool IsEnabled(LogLevel logLevel)
        {
            // This is true for every level, so even trace messages are formatted and written.
            return true;
        }

        public IDisposable BeginScope<TState>(TState state)
        {
            // A null scope is accepted by callers' using blocks and does nothing.
            return null;
        }
    }
}
