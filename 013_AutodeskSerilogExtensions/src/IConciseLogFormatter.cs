/*
 * Declares the conversions a LogEvent can go through: the whole event, its message, timestamp,
 * exception and extra properties, each produced as JSON or as text.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Serilog.Events;

namespace Autodesk.Serilog.Extensions
{
    /// <summary>
    /// Contains methods converting LogEvent into formatted strings
    /// </summary>
    public interface IConciseLogFormatter
    {
        /// <summary>
        /// These are the settings that let a caller read the produced JSON back with the same date
        /// handling and converters.
        /// </summary>
        JsonSerializerSettings SerializerSettings { get; }

        JObject GetEventAsJson(LogEvent logEvent);
        string GetEventAsString(LogEvent logEvent, Formatting preferredFormatting = Formatting.None);

        string GetFormattedMessage(LogEvent logEvent);
        string GetFormattedTimestamp(LogEvent logEvent);

        JObject GetExceptionAsJson(LogEvent logEvent);
        JObject GetExceptionAsJson(Exception ex);
        string GetExceptionAsString(LogEvent logEvent, Formatting preferredFormatting = Formatting.None);

        IEnumerable<KeyValuePair<string, JToken>> GetPropertiesAsJson(LogEvent logEvent);
        IEnumerable<KeyValuePair<string, string>> GetPropertiesAsStrings(LogEvent logEvent);
    }
}
