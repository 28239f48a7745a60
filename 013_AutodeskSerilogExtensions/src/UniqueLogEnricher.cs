using System;
using Serilog.Core;
using Serilog.Events;

namespace Autodesk.Serilog.Extensions
{
    /// <summary>
    /// Includes a unique ID property value in each log entry.
    /// </summary>
    public class UniqueLogEnricher : ILogEventEnricher
    {
        /// <summary>
        /// Unique log entry guid property name
        /// </summary>
        public const string UniqueIdNamedName = "UniqueId";

        /// <inheritdoc />
        public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
        {
            logEvent.AddPropertyIfAbsent(propertyFactory.CreateProperty(UniqueIdNamedName, Guid.NewGuid()));
        }
    }
}
