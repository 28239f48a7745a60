/*
 * Implements the logging interface by writing each enabled entry, with any exception, as a comment
 * in the host application's journal.
 */
using System;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Extensions;
using Microsoft.Extensions.Logging;

namespace Autodesk.Bim360.Revit.Issues.Addin.Logging
{
    /// <summary>
    /// Writes the add-in's log entries to the host's journal.
    /// </summary>
    public class JournalLogger : ILogger
    {
        private const string Prefix = "Revit Issues: ";
        private readonly IUIControlledApplication _controlledApplication;

        public JournalLogger(IUIControlledApplication controlledApplication)
        {
            Check.IsNotNull(controlledApplication, nameof(controlledApplication));
            _controlledApplication = controlledApplication;
        }

        /// <summary>
        /// Scopes are not supported; a null result is harmless inside a using statement.
        /// </summary>
        public IDisposable BeginScope<TState>(TState state) => null;

        /// <summary>
        /// Every level except None is enabled.
        /// </summary>
        public bool IsEnabled(LogLevel logLevel) => logLevel != LogLevel.None;

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            if (!IsEnabled(logLevel))
            {
                return;
            }

            // Uses the formatter when given, else the state's text; an exception follows on a new
            // line.
            var message = formatter?.Invoke(state, exception) ?? state?.ToString();
            if (exception != null)
            {
                message = $"{message}\n{exception}";
            }

            // Example: a warning becomes "Revit Issues: Warning: text".
            _controlledApplication.ControlledApplication.WriteJournalComment($"{Prefix}{logLevel}: {message}", false);
        }
    }
}
