using System;
using System.Threading.Tasks;
using Serilog.Core;
using Serilog.Events;

namespace Autodesk.Serilog.Extensions
{
    /// <summary>
    /// Includes the AWS-provided instanceId string in the log entry on an instance, as provided at
    /// http://169.254.169.254/latest/meta-data/instance-id . Absent when running locally.
    /// </summary>
    public class AwsInstanceIdEnricher : ILogEventEnricher
    {
        /// <summary>
        /// Instance id property name
        /// </summary>
        public const string InstanceIdName = "InstanceId";

        /// <summary>
        /// The instanceId as supplied by <see cref="Ec2Metadata.GetLocalInstanceId"/>
        /// </summary>
        public static readonly Lazy<string> InstanceIdValue = new Lazy<string>(() => Task.Run(
            async () => await
                Ec2Metadata.GetLocalInstanceId()).Result);

        private LogEventProperty cachedProperty;

        /// <inheritdoc />
        public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
        {
            cachedProperty = cachedProperty ?? propertyFactory.CreateProperty(InstanceIdName, InstanceIdValue.Value);
            logEvent.AddPropertyIfAbsent(cachedProperty);
        }
    }
}
