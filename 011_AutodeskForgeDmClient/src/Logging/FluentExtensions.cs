namespace Autodesk.Forge.Dm.Client.Logging
{
    using Autodesk.Extensions;
    using Autodesk.Extensions.Logging;
    using Autodesk.Http.Fluent;
    using Microsoft.Extensions.Logging;

    using System;

    public static class FluentExtensions
    {
        /// <summary>
        /// Builds the request returning an interface for setting the method. This action will set the http.uri and http.method properties using the provided id parameter.
        /// 
        /// The id itself must be a constant defined using the ElementIdAttribute.
        /// </summary>
        /// <param name="client">the extendable rest client</param>
        /// <param name="id">LogId for the http.uri</param>
        /// <returns>ISelectMethod builder</returns>
        public static ISelectMethod BuildRequest(this IExtendableFluentRestClient client, LogId id)
        {
            Check.IsNotNull(client, nameof(client));

            return client.BuildRequest(Enum<LogId>.ToString<LoggingIdAttribute>(id));
        }

        /// <summary>
        /// Builds the request using the id to set the http.uri, after writing a debug level log entry.
        /// 
        /// The id itself must be a constant defined using the ElementIdAttribute.
        /// </summary>
        /// <param name="client">the extendable rest client</param>
        /// <param name="logger">the logger to be used for the debug level diagnostics logging</param>
        /// <param name="logId">LogId for the http.uri</param>
        /// <param name="location">the CallerLocation for diagnostics logging</param>
        /// <param name="logMessageTemplate">text based message template for logging</param>
        /// <param name="logArgs">Always use the same number and order of arguments as there are placeholders in the logMessageTemplate.</param>
        /// <returns>ISelectMethod builder</returns>
        public static ISelectMethod BuildRequest(this IExtendableFluentRestClient client, ILogger logger, LogId logId, CallerLocation location, string logMessageTemplate, params object[] logArgs)
        {
            Check.IsNotNull(client, nameof(client));

            logger.WithScope(location).LogDebug(logId, logMessageTemplate, logArgs);

            return client.BuildRequest(logId);
        }
    }
}
