using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Adapters.System
{
    /// <summary>
    /// Simple static method wrapper to aid testing - we don't want to call <see cref="Environment"/> methods directly in the code.
    /// </summary>
    public class EnvironmentAdapter: IEnvironment
    {
        public String GetFolderPath(Environment.SpecialFolder folder)
        {
            return Environment.GetFolderPath(folder);
        }
    }
}
