/*
 * Starts a process from a file name; the result is nullable, so callers must handle null.
 */
using System.Diagnostics;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;

public interface IProcess
{
    Process? Start(string fileName);
}
