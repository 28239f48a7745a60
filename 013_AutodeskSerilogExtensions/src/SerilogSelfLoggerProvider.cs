/*
 * Creates a new SerilogSelfLogger for each category; Dispose releases nothing.
 */
using Microsoft.Extensions.Logging;

namespace Autodesk.Serilog.Extensions
{
    public class SerilogSelfLoggerProvider : ILoggerProvider
    {
        public void Dispose()
        {
        }

        public ILogger CreateLogger(string categoryName)
        {
            return new SerilogSelfLogger(categoryName);
        }
    }
}
