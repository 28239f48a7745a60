/*
 * A single logging sink that takes a LogLevel and message text.
 */
using Autodesk.Bim360.Revit.Issues.Shared.Configuration;

namespace Autodesk.Bim360.Revit.Issues.Shared
{
    public interface ICrossIsolationLogger
    {
        void Log(LogLevel logLevel, string message);
    }
}
