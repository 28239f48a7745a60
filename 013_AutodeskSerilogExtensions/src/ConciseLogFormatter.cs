/*
 * Turns a Serilog LogEvent into a flat JSON object holding the rendered message, template text,
 * level and timestamp, then every event property not named in the template, then an Exception
 * entry when one is attached. Exceptions make a round trip: they are serialized with settings that
 * carry the supplied contract resolver, parsed back with a second settings object, and given an
 * innermost-first stack trace array. Property values are converted recursively either to JSON
 * tokens or to plain text. The same converter array is used whenever a token is turned into text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.Extensions;
using Autodesk.Extensions.Json;
using Autodesk.Extensions.Json.Converters;
using Autodesk.Extensions.Json.Resolvers;
using Autodesk.Extensions.Json.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Serilog.Debugging;
using Serilog.Events;
using Serilog.Formatting.Display;
using Serilog.Parsing;
using AsyncFriendlyStackTrace;

namespace Autodesk.Serilog.Extensions
{
    public class ConciseLogFormatter : IConciseLogFormatter
    {
        public static readonly string MessageId = "Message";
        public static readonly string MessageTemplate = "MessageTemplate";
        public static readonly string TimestampId = "Timestamp";
        public static readonly string LevelId = "Level";
        public static readonly string ExceptionId = "Exception";
        public static readonly string StackTraceId = "StackTrace";
        public static readonly string StructureType = "StructureType";

        /// <summary>
        /// Used only to write exceptions, and unlike the deserializer settings it carries the
        /// exception contract resolver.
        /// </summary>
        protected readonly JsonSerializerSettings ExceptionSerializerSettings;
        /// <summary>
        /// Parses the serialized exception back and is exposed as SerializerSettings; it has no
        /// custom resolver.
        /// </summary>
        protected readonly JsonSerializerSettings ExceptionDeserializerSettings;

        public ConciseLogFormatter(IJsonSerializationSettingsProvider provider) : this(provider, new ExceptionLoggingContractResolver())
        {
        }

        public ConciseLogFormatter(IJsonSerializationSettingsProvider provider, IContractResolver exceptionResolver)
        {
            // Both settings objects share one instance of each converter; "o" is the round-trip
            // ISO 8601 format.
            var isoDateConverter = new IsoDateTimeConverter { DateTimeFormat = "o" };
            var jsonEnumConverter = new JsonEnumStringConverter();

            ExceptionSerializerSettings = provider.CreateSerializerSettings();
            ExceptionSerializerSettings.ContractResolver = exceptionResolver;
            // DateParseHandling.None keeps date strings as strings when the JSON is read back,
            // instead of turning them into DateTime values.
            ExceptionSerializerSettings.DateParseHandling = DateParseHandling.None;
            ExceptionSerializerSettings.Converters.Add(isoDateConverter);
            ExceptionSerializerSettings.Converters.Add(jsonEnumConverter);

            ExceptionDeserializerSettings = provider.CreateSerializerSettings();
            ExceptionDeserializerSettings.DateParseHandling = DateParseHandling.None;
            ExceptionDeserializerSettings.Converters.Add(isoDateConverter);
            ExceptionDeserializerSettings.Converters.Add(jsonEnumConverter);
            // This is a snapshot taken after both converters are added, so converters added to the
            // settings later are not in this array.
            Converters = ExceptionDeserializerSettings.Converters.ToArray();
        }

        public JsonSerializerSettings SerializerSettings => ExceptionDeserializerSettings;

        public JsonConverter[] Converters { get; }

        public virtual JObject GetEventAsJson(LogEvent logEvent)
        {
            Check.IsNotNull(logEvent, nameof(logEvent));

            // The fixed entries go in first, so a property or exception with the same key replaces
            // them; an event property named "Level" overwrites the level string.
            var result = new JObject
                         {
                             { MessageId, GetFormattedMessage(logEvent) },
                             { MessageTemplate, logEvent.MessageTemplate.Text },
                             { LevelId, logEvent.Level.ToString() },
                             { TimestampId, logEvent.Timestamp }
                         };

            foreach (var p in GetPropertiesAsJson(logEvent))
            {
                result[p.Key] = p.Value;
            }

            // This is null when the event has no exception, and then the Exception key is left out
            // rather than written as null.
            var exceptionData = GetExceptionAsJson(logEvent);
            if (exceptionData != null)
            {
                result[ExceptionId] = exceptionData;
            }

            return result;
        }

        /// <summary>
        /// The converters are passed to ToString so that values held in JValues, such as the
        /// DateTimeOffset timestamp, are written through the same converters.
        /// </summary>
        public string GetEventAsString(LogEvent logEvent,
                                       Formatting preferredFormatting) =>
            GetEventAsJson(logEvent).ToString(preferredFormatting, Converters);

        public virtual string GetFormattedMessage(LogEvent logEvent)
        {
            Check.IsNotNull(logEvent, nameof(logEvent));

            // The :l format writes string values without quotes. With template "Saved {Name}" and
            // Name = "abc", the result is Saved abc, not Saved "abc".
            var formatter = new MessageTemplateTextFormatter("{Message:l}", null);
            var stringBuilder = new StringBuilder();
            using (var outputWriter = new StringWriter(stringBuilder))
            {
                formatter.Format(logEvent, outputWriter);
            }

            return stringBuilder.ToString();
        }

        public virtual string GetFormattedTimestamp(LogEvent logEvent)
        {
            Check.IsNotNull(logEvent, nameof(logEvent));
            return logEvent.Timestamp.ToString("o");
        }

        public JObject GetExceptionAsJson(LogEvent logEvent)
        {
            Check.IsNotNull(logEvent, nameof(logEvent));
            return logEvent.Exception == null
                       ? null
                       : GetExceptionAsJson(logEvent.Exception);
        }

        public string GetExceptionAsString(LogEvent logEvent,
                                           Formatting preferredFormatting)
        {
            Check.IsNotNull(logEvent, nameof(logEvent));
            // The ?. operator turns a missing exception into a null string.
            return GetExceptionAsJson(logEvent)
                ?.ToString(preferredFormatting, Converters);
        }

        public virtual JObject GetExceptionAsJson(Exception ex)
        {
            Check.IsNotNull(ex, nameof(ex));

            try
            {
                // Serializing and then parsing yields an editable JObject holding just the members
                // that the contract resolver chose to write.
                var serialized = JsonConvert.SerializeObject(ex, ExceptionSerializerSettings);
                var parsed = JsonConvert.DeserializeObject<JObject>(serialized, ExceptionDeserializerSettings);
                var stackTrace = new JArray(GetExceptionStackTrace(ex));
                // Any StackTrace member written by the resolver is replaced by the line array
                // built here.
                parsed[StackTraceId] = stackTrace;
                return parsed;
            }
            catch (Exception failure)
            {
                // A failure in serializing, parsing or building the stack trace lands here. It is
                // reported to Serilog's SelfLog, and a reduced object is returned in place of the
                // exception.
                SelfLog.WriteLine("Failed parsing exception {0} throwing {1}", ex, failure);
                // The result is {"ParseError": [header, type names]}. For an exception wrapping
                // one inner exception, the array holds the header, the outer type's full name,
                // then the inner one's.
                var exceptionTypes = new JArray($"Failure due to {failure.GetType()} thrown on parsing one of exception types:");
                foreach (var exceptionType in GetExceptionTypes(ex))
                {
                    exceptionTypes.Add(exceptionType);
                }

                var exceptionJObject = new JObject();
                exceptionJObject.Add("ParseError", exceptionTypes);
                return exceptionJObject;
            }
        }

        public IEnumerable<KeyValuePair<string, JToken>> GetPropertiesAsJson(LogEvent logEvent) => GetProperties(logEvent, ConvertPropertyValueToJToken);

        public IEnumerable<KeyValuePair<string, string>> GetPropertiesAsStrings(LogEvent logEvent) => GetProperties(logEvent, ConvertPropertyValueToString);

        /// <summary>
        /// This runs as an iterator, so the null checks and the filtering happen only when the
        /// result is first enumerated, not at the call.
        /// </summary>
        public virtual IEnumerable<KeyValuePair<string, TOutput>> GetProperties<TOutput>(LogEvent logEvent, Func<LogEventPropertyValue, TOutput> converter)
        {
            Check.IsNotNull(logEvent, nameof(logEvent));
            Check.IsNotNull(converter, nameof(converter));

            // Properties that appear as template tokens are already rendered into Message, so they
            // are skipped. With template "Saved {Id}" and properties Id and RequestId, only
            // RequestId is yielded.
            var tokenProps = logEvent.MessageTemplate.Tokens.OfType<PropertyToken>().Select(x => x.PropertyName).ToList();

            if (logEvent.Properties.Count == 0)
            {
                yield break;
            }

            foreach (var prop in logEvent.Properties.Where(x => !tokenProps.Contains(x.Key)))
            {
                yield return new KeyValuePair<string, TOutput>(prop.Key, converter(prop.Value));
            }
        }

        /// <summary>
        /// This follows InnerException only, outermost first, so an AggregateException contributes
        /// just its first inner exception.
        /// </summary>
        protected virtual IEnumerable<string> GetExceptionTypes(Exception ex)
        {
            var currentException = ex;
            while (currentException != null)
            {
                yield return currentException.GetType().FullName;
                currentException = currentException.InnerException;
            }
        }

        protected virtual IEnumerable<string> GetExceptionStackTrace(Exception ex)
        {
            // 0: ex, 1: ex.InnerException, ..., 0-based nthInnerException
            var stacks = new List<IEnumerable<string>>();
            var currentException = ex;
            while (currentException != null)
            {
                stacks.Add(GetStackTrace(currentException));
                currentException = currentException.InnerException;
            }

            // Stacks are collected outermost first but walked from the last index down, so the
            // innermost frames come first, with a separator after every stack except the
            // outermost. For an exception ex wrapping A, the output is A's lines, the separator,
            // then ex's lines.
            for (var i = stacks.Count - 1; i >= 0; i--)
            {
                foreach (var line in stacks[i])
                {
                    yield return line.Trim();
                }

                if (i != 0)
                {
                    yield return "--- End of inner exception stack trace ---";
                }
            }
        }

        protected virtual IEnumerable<string> GetStackTrace(Exception ex)
        {
            // Passing true asks for file names and line numbers where symbols allow. ToAsyncString
            // renders the frames through the AsyncFriendlyStackTrace library.
            var stackTrace = new StackTrace(ex, true);
            var stackTraceString = stackTrace.ToAsyncString();
            // Splitting on both \n and \r and dropping empty entries keeps CRLF line ends from
            // producing blank lines.
            var lines = stackTraceString.Split(new[] {'\n', '\r'}, StringSplitOptions.RemoveEmptyEntries);
            return lines;
        }

        protected virtual string ConvertPropertyValueToString(LogEventPropertyValue value)
        {
            // Strings are returned raw because Render would wrap them in quotes, and dates use the
            // "o" format. Other scalars, such as numbers, fall through to Render.
            if (value is ScalarValue scalar)
            {
                if (scalar.Value is string stringValue)
                {
                    return stringValue;
                }

                if (scalar.Value is DateTime dateTime)
                {
                    return dateTime.ToString("o");
                }

                if (scalar.Value is DateTimeOffset dateTimeOffset)
                {
                    return dateTimeOffset.ToString("o");
                }
            }

            // Structures and sequences become compact one-line JSON built by
            // ConvertPropertyValueToJToken.
            if (value is StructureValue)
            {
                var json = ConvertPropertyValueToJToken(value);
                return json.ToString(Formatting.None, Converters);
            }

            if (value is SequenceValue)
            {
                var json = ConvertPropertyValueToJToken(value);
                return json.ToString(Formatting.None, Converters);
            }

            using (var render = new StringWriter())
            {
                value.Render(render);
                render.Flush();
                return render.ToString();
            }
        }

        protected virtual JToken ConvertPropertyValueToJToken(LogEventPropertyValue value)
        {
            if (value is ScalarValue scalar)
            {
                // The raw value is wrapped as it is, so a null scalar becomes a JSON null.
                return new JValue(scalar.Value);
            }

            if (value is StructureValue structure)
            {
                var result = new JObject();
                foreach (var property in structure.Properties)
                {
                    result[property.Name] = ConvertPropertyValueToJToken(property.Value);
                }

                if (!string.IsNullOrEmpty(structure.TypeTag))
                {
                    // The tag is written after the members, so a member named StructureType is
                    // overwritten. A Point tagged value with X and Y gives
                    // {"X":..,"Y":..,"StructureType":"Point"}.
                    result[StructureType] = structure.TypeTag;
                }

                return result;
            }

            if (value is SequenceValue sequence)
            {
                var result = new JArray();
                foreach (var element in sequence.Elements)
                {
                    result.Add(ConvertPropertyValueToJToken(element));
                }

                return result;
            }

            // Any other kind of value, such as a dictionary, becomes its rendered text stored as a
            // JSON string.
            using (var render = new StringWriter())
            {
                value.Render(render);
                render.Flush();
                return render.ToString();
            }
        }
    }
}
