/*
 * Serilog sink that drops every event it receives, writing nothing.
 */
using Serilog.Core;
using Serilog.Events;

namespace Autodesk.Bim360.Revit.Issues.Remote
{
    internal class SilentLogSink : ILogEventSink
    {
        public void Emit(LogEvent logEvent) { /* Intentionally empty */ }
    }
}
