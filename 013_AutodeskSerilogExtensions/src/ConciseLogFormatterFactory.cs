/*
 * Builds a separate ConciseLogFormatter for each Create call from the one settings provider given
 * at construction. The overload without a resolver uses the formatter's default
 * ExceptionLoggingContractResolver.
 */
using Autodesk.Extensions;
using Autodesk.Extensions.Json;
using Autodesk.Extensions.Json.Resolvers;
using Autodesk.Extensions.Json.Serialization;
using Newtonsoft.Json.Serialization;

namespace Autodesk.Serilog.Extensions
{
    public class ConciseLogFormatterFactory : IConciseLogFormatterFactory
    {
        private readonly IJsonSerializationSettingsProvider _provider;

        public ConciseLogFormatterFactory(IJsonSerializationSettingsProvider provider)
        {
            Check.IsNotNull(provider, nameof(provider));
            _provider = provider;
        }

        public IConciseLogFormatter Create() => new ConciseLogFormatter(_provider);

        public IConciseLogFormatter Create(IContractResolver exceptionResolver)
            => new ConciseLogFormatter(_provider, exceptionResolver);
    }
}
