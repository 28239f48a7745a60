/*
 * Posts a message with zero ID and zero parameters to the current process's main window, skipping
 * it when the process has exited or has no main window.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Issues.Addin.Helpers
{
    /// <summary>
    /// Provides various Revit helpers to work with the Revit Application.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class RevitHelper : IRevitHelper
    {
        /// <inheritdoc/>
        public void PokeRevit()
        {
            // The Process object is disposed when the method returns.
            using var currentProcess = Process.GetCurrentProcess();

            if (currentProcess.HasExited)
                return;

            nint mainWinHandle = currentProcess.MainWindowHandle;

            // A zero handle means there is no main window to post to.
            if (mainWinHandle.ToInt64() != 0)
                Unsafe.PInvoke.PostMessage(mainWinHandle, 0, 0, 0);
        }
    }
}
