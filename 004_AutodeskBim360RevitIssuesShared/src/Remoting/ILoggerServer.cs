/*
 * Accepts a log message together with its severity level.
 */
using Autodesk.Bim360.Revit.Issues.Shared.Configuration;

namespace Autodesk.Bim360.Revit.Issues.Shared.Remoting
{
  public interface ILoggerServer
  {
    void Log(LogLevel logLevel, string message);
  }
}
