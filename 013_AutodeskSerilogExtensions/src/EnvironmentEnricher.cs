using Serilog.Core;
using Serilog.Events;

namespace Autodesk.Serilog.Extensions
{
    /// <summary>
    /// Includes the application environment and region properties in the log entry, using the values
    /// supplied to the constructor.
    /// </summary>
    public class EnvironmentEnricher : ILogEventEnricher
    {
        private readonly string environment;
        private readonly string region;
        private LogEventProperty environmentProperty;
        private LogEventProperty regionProperty;

        /// <summary>
        /// Environment property name
        /// </summary>
        public const string EnvironmentNamedName = "Environment";

        /// <summary>
        /// Region property name
        /// </summary>
        public const string RegionNamedName = "Region";

        /// <summary>
        /// Creates a new environment enricher.
        /// </summary>
        public EnvironmentEnricher(string environment, string region)
        {
            this.environment = environment;
            this.region = region;
        }

        /// <inheritdoc />
        public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
        {
            environmentProperty = environmentProperty ?? propertyFactory.CreateProperty(EnvironmentNamedName, environment);
            logEvent.AddPropertyIfAbsent(environmentProperty);

            regionProperty = regionProperty ?? propertyFactory.CreateProperty(RegionNamedName, region);
            logEvent.AddPropertyIfAbsent(regionProperty);
        }
    }
}
