/*
 * Select-model browser options that inherit all their settings from CommonWebBrowserOptions, built
 * from the configuration provider.
 */
using Autodesk.Bim360.Revit.Issues.Shared.Browsing;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    public class SelectModelWebBrowserOptions : CommonWebBrowserOptions, ISelectModelWebBrowserOptions
    {
        public SelectModelWebBrowserOptions(IApplicationConfigProvider configProvider) : base(configProvider) { }
    }
}
