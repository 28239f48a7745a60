using Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;
using Autodesk.Bim360.Revit.Issues.Addin.Configuration;

namespace Autodesk.Bim360.Revit.Issues.Addin.Helpers
{
    /// <summary>
    /// Launches help and support for the Issues Revit Add-in.
    /// </summary>
    public class HelpLauncher : IHelpLauncher
    {
        private readonly IHelpLinkProvider _helpLinkProvider;
        private readonly IProcess _processAdapter;

        /// <summary>
        /// Initializes a new instance of the <see cref="HelpLauncher"/> class with the specified help link provider.
        /// </summary>
        /// <param name="helpLinkProvider">Used for resolving related help links.</param>
        /// <param name="process">
        /// Adapter for launching browser with the provided help link.
        /// </param>
        public HelpLauncher(IHelpLinkProvider helpLinkProvider, IProcess process)
        {
            _helpLinkProvider = helpLinkProvider;
            _processAdapter = process;
        }

        /// <inheritdoc/>
        public void Launch(string helpId = null)
        {
            var helpLink = _helpLinkProvider.GetHelpLink(helpId);
            _processAdapter.Start(helpLink);
        }
    }
}
