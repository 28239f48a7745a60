/*
 * Starts a process for a file name through a replaceable interface.
 */
using System.Diagnostics;

namespace Autodesk.Bim360.Revit.Issues.Shared
{
    public interface IProcessAdapter
    {
        Process Start(string fileName);
    }
}
