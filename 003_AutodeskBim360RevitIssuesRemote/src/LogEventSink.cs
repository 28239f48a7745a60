using System;
using System.IO;
using Autodesk.Extensions;
using Autodesk.Bim360.Revit.Issues.Shared;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting;

namespace Autodesk.Bim360.Revit.Issues.Remote
{
    /// <summary>
    /// Serilog Event Sink that redirects logging calls through to the Host logger
    /// </summary>
    public class LogEventSink : ILogEventSink
    {
        private readonly ITextFormatter _formatter;
        private readonly ICrossIsolationLogger _targetLogger;

        /// <summary>
        /// Initializes an instance of the <see cref="LogEventSink"/> class.
        /// </summary>
        /// <param name="formatter"><see cref="ITextFormatter"/> to use to format the <see cref="LogEvent"/>/>.</param>
        /// <param name="targetLogger"><see cref="ICrossIsolationLogger"/> instance used to emit logging calls through the ALM/AMSG isolation process.</param>
        /// <exception cref="ArgumentException" />
        public LogEventSink(ITextFormatter formatter, ICrossIsolationLogger targetLogger)
        {
            Check.IsNotNull(formatter, nameof(formatter));
            Check.IsNotNull(targetLogger, nameof(targetLogger));

            _formatter = formatter;
            _targetLogger = targetLogger;
        }

        /// <summary>
        /// Emits a <see cref="LogEvent"/> to the target logger provided.
        /// </summary>
        /// <param name="logEvent">Loging call to be formatted and emitted through to logger</param>
        /// <exception cref="ArgumentNullException" />
        public void Emit(LogEvent logEvent)
        {
            Check.IsNotNull(logEvent, nameof(logEvent));

            using StringWriter stringWriter = new StringWriter() ;
            // The flip of AMSG and ALM leads to potential loss of the initial RIA tag, which makes it difficult to search and 
            // see the origin of the logging call. For this reason, we are prepending the log now just to make searching easier.
            stringWriter.Write("RIA: ");
            _formatter.Format(logEvent, stringWriter);
            string msg = stringWriter.ToString();
            _targetLogger.Log(logEvent.Level.ConvertToShared(), msg);
        }
    }
}
