using System.IO;
using Autodesk.Extensions;
using Autodesk.Serilog.Extensions;
using Newtonsoft.Json;
using Serilog.Events;
using Serilog.Formatting;

namespace Autodesk.Bim360.Revit.Issues.Remote
{
    /// <summary>
    /// Serilog <see cref=" ITextFormatter "/> implementation responsible to claim the log string
    /// </summary>
    public class LogTextFormatter : ITextFormatter
    {
        private readonly IConciseLogFormatter _formatter;

        /// <summary>
        /// Initializes an instance of the <see cref="LogTextFormatter"/> class
        /// </summary>
        /// <param name="factory">Factory used to create underlying formatter for consistent formatting</param>
        public LogTextFormatter(IConciseLogFormatterFactory factory)
        {
            Check.IsNotNull(factory, nameof(factory));

            _formatter = factory.Create();
        }

        /// <summary>
        /// Format the <see cref="LogEvent"/> to text
        /// </summary>
        /// <param name="logEvent">Event for the Log being source for logging</param>
        /// <param name="output">Text output being used for caller to view as log</param>
        /// <exception cref="System.ArgumentNullException" />
        public void Format(LogEvent logEvent, TextWriter output)
        {
            Check.IsNotNull(logEvent, nameof(logEvent));
            Check.IsNotNull(output, nameof(output));

            output.Write(_formatter.GetEventAsString(logEvent, Formatting.None));
        }
    }
}
