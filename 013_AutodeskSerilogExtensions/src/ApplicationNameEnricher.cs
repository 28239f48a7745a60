using System.Reflection;
using Serilog.Core;
using Serilog.Events;

namespace Autodesk.Serilog.Extensions
{
    /// <summary>
    /// Includes the application name property in the log entry, taken from the entry assembly name.
    /// </summary>
    public class ApplicationNameEnricher : ILogEventEnricher
    {
        /// <summary>
        /// Application name property name
        /// </summary>
        public const string ApplicationNamedName = "ApplicationName";

        private readonly string applicationName;

        /// <inheritdoc />
        public ApplicationNameEnricher()
        {
            applicationName = Assembly.GetEntryAssembly().GetName().Name;
        }

        private LogEventProperty cachedProperty;

        /// <inheritdoc />
        public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
        {
            cachedProperty = cachedProperty ?? propertyFactory.CreateProperty(ApplicationNamedName, applicationName);
            logEvent.AddPropertyIfAbsent(cachedProperty);
        }
    }
}
