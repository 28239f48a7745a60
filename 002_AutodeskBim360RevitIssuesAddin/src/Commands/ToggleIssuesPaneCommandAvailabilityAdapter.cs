/*
 * Makes the issues-pane toggle available only while Revit has an active UI document.
 */
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.Commands
{
    public class ToggleIssuesPaneCommandAvailabilityAdapter : IRevitCommandAvailabilityAdapter
    {
        private readonly IRevitActiveUIDocumentProvider _provider;

        public ToggleIssuesPaneCommandAvailabilityAdapter(IRevitActiveUIDocumentProvider provider)
        {
            Check.IsNotNull(provider, nameof(provider));
            _provider = provider;
        }

        public bool IsCommandAvailable()
        {
            // Checked again on each call, so closing the active document disables the command.
            return _provider.Active != null;
        }
    }
}
