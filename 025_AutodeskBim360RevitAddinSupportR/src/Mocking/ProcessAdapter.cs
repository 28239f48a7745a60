/*
 * Starts a process through the operating system shell and returns it, which may be null.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking
{
    [ExcludeFromCodeCoverage]
    public class ProcessAdapter : IProcess
    {
        /// <inheritdoc />
        public Process? Start(string fileName)
        {
            // Shell execution lets fileName be a document or URL opened by its associated program;
            // Process.Start then returns null when no new process was started, for example when an
            // existing one handled the request.
            var processStartInfo = new ProcessStartInfo
            {
                FileName = fileName,
                UseShellExecute = true
            };

            var process = Process.Start(processStartInfo);
            return process;
        }
    }
}
