/*
 * Looks through the applications Revit has loaded and returns the first one of type T as
 * IRevitApplication, or null when none matches.
 */
using Autodesk.Revit.UI;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit
{
    [ExcludeFromCodeCoverage]
    internal static class UIApplicationExtensions
    {
        public static IRevitApplication? GetOurApplication<T>(this UIApplication application) where T : IRevitApplication
        {
            // Scan order follows LoadedApplications, so if several loaded applications are T, the
            // first one wins.
            foreach (var loadedApplication in application.LoadedApplications)
            {
                if (loadedApplication is T t)
                {
                    return t;
                }
            }

            return null;
        }
    }
}
