/*
 * Switches read by both environment providers. Each override string applies only when
 * OverrideEnvironment is true and that string is not blank.
 */
using Autodesk.Bim360.Revit.Addin.Support.Revit;

namespace Autodesk.Bim360.Revit.Issues.Addin.Configuration
{
    public class StartupOptions
    {
        public bool OverrideEnvironment { get; set; }
        public string EnvironmentDataOverride { get; set; }
        public string EnvironmentUIOverride { get; set; }
    }
}
