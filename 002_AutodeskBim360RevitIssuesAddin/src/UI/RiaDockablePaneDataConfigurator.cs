/*
 * Fills in the provider data Revit uses to create a dockable pane. It attaches contextual help of
 * type ChmFile, built from the help link. It sets an initial state docked on the right, using the
 * minimum width the caller passes in. It also marks the pane as hidden by default.
 */
using System;
using Autodesk.Bim360.Revit.Issues.Addin.Configuration;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.RevitAPIUI.Adapters.Factories;

namespace Autodesk.Bim360.Revit.Issues.Addin.UI
{
    public class RiaDockablePaneDataConfigurator : IRiaDockabledPaneDataConfigurator
    {
        private readonly IContextualHelpFactory _helpFactory;
        private readonly IDockablePaneStateFactory _dockablePaneStateFactory;
        private readonly IHelpLinkProvider _helpLinkProvider;

        public RiaDockablePaneDataConfigurator(IContextualHelpFactory helpFactory,
            IDockablePaneStateFactory dockablePaneStateFactory,
            IHelpLinkProvider helpLinkProvider)
        {
            _helpFactory = helpFactory;
            _dockablePaneStateFactory = dockablePaneStateFactory;
            _helpLinkProvider = helpLinkProvider;
        }

        public void Configure(IDockablePaneProviderData data, int minimumWidth)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            // Asks for the help link with a null argument, the same call RibbonPanelFactory makes
            // for its buttons.
            string helpLink = _helpLinkProvider.GetHelpLink(null);
            data.ContextualHelp = _helpFactory.Create(ContextualHelpType.ChmFile, helpLink);
            // InitialState must be assigned here first, because the next two lines set properties
            // on that new object.
            data.InitialState = _dockablePaneStateFactory.Create();
            data.InitialState.DockPosition = DockPosition.Right;
            data.InitialState.MinimumWidth = minimumWidth;
            data.VisibleByDefault = false;
        }
    }
}
