using System.Diagnostics;

namespace Autodesk.Bim360.Revit.Issues.Shared
{
    /// <summary>
    /// Wrapper class for static System.Diagnostics methods
    /// </summary>
    public class ProcessAdapter : IProcessAdapter
    {
        public Process Start(string fileName)
        {
            return Process.Start(fileName);
        }
    }
}
