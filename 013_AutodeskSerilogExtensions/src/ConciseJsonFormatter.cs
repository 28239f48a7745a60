/*
 * Adapts an IConciseLogFormatter to Serilog's ITextFormatter, so a sink writes each event as one
 * JSON text, and re-exports the formatter's key names for code that reads those entries back.
 */
using System.IO;
using Autodesk.Extensions;
using Autodesk.Extensions.Json;
using Autodesk.Extensions.Json.Resolvers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Serilog.Events;
using Serilog.Formatting;

namespace Autodesk.Serilog.Extensions
{
    public class ConciseJsonFormatter : ITextFormatter
    {
        private readonly IConciseLogFormatter _formatter;
        private readonly Formatting _preferredFormatting;
        /// <summary>
        /// These names are copied from ConciseLogFormatter, so a change there flows here;
        /// ExceptionType comes from the exception contract resolver instead.
        /// </summary>
        public static readonly string MessageId = ConciseLogFormatter.MessageId;
        public static readonly string MessageTemplate = ConciseLogFormatter.MessageTemplate;
        public static readonly string TimestampId = ConciseLogFormatter.TimestampId;
        public static readonly string LevelId = ConciseLogFormatter.LevelId;
        public static readonly string ExceptionId = ConciseLogFormatter.ExceptionId;
        public static readonly string StackTraceId = ConciseLogFormatter.StackTraceId;
        public static readonly string ExceptionType = ExceptionLoggingContractResolver.ExceptionType;
        public static readonly string StructureType = ConciseLogFormatter.StructureType;

        public ConciseJsonFormatter(IConciseLogFormatter formatter, Formatting preferredFormatting = Formatting.None)
        {
            Check.IsNotNull(formatter, nameof(formatter));
            _formatter = formatter;
            _preferredFormatting = preferredFormatting;
        }

        public void Format(LogEvent logEvent, TextWriter output)
        {
            // The whole event is built as one string before anything reaches the writer, using the
            // formatting chosen at construction, and no newline is appended after it.
            output.Write(_formatter.GetEventAsString(logEvent, _preferredFormatting));
        }
    }
}
