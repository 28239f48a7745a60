namespace Autodesk.Forge.Dm.Client.Logging
{
    using Autodesk.Extensions;
    using Microsoft.Extensions.Logging;


    public static class LoggerExtensions
    {
        /// <summary>
        /// Log writer for this api.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="id">The identifier.</param>
        /// <param name="message">The message to log.</param>
        /// <param name="args">The structured log arguments.</param>
        public static void LogDebug(this ILogger logger, LogId id, string message, params object[] args)
        {
            Check.IsNotNull(logger, nameof(logger));
            logger.LogDebug(new EventId(EventIdEnum<LogId>.GetId(id), EventIdEnum<LogId>.GetName(id)), message, args);
        }
    }
}
