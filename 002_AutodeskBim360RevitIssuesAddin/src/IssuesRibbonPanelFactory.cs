/*
 * Builds the add-in's ribbon panel with two push buttons: one toggles the issues pane and one
 * reloads it. Each button names its command class as its availability class as well, so that
 * command's IsCommandAvailable decides when the button is enabled. Both buttons share one
 * contextual help link, chosen by the running Revit version. The toggle button is stored in the
 * command dependencies.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.Revit.Issues.Addin.Commands;
using Autodesk.Bim360.Revit.Issues.Addin.DependencyInjection;
using Autodesk.Bim360.Revit.Issues.Shared.Configuration;
using Autodesk.Bim360.Revit.Issues.Shared.Localization;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.RevitAPIUI.Adapters.Factories;

namespace Autodesk.Bim360.Revit.Issues.Addin
{
    [ExcludeFromCodeCoverage]
    public class IssuesRibbonPanelFactory : IIssuesRibbonPanelFactory
    {
        private readonly IPushButtonDataFactory _pushButtonDataFactory;
        private readonly IImageHelper _imageHelper;
        private readonly IApplication _application;
        private readonly IHelpLinkProvider _helpLinkProvider;
        private readonly IContextualHelpFactory _contextualHelpFactory;

        public IssuesRibbonPanelFactory(IPushButtonDataFactory pushButtonDataFactory, IImageHelper imageHelper,
            IApplication application, IHelpLinkProvider helpLinkProvider, IContextualHelpFactory contextualHelpFactory)
        {
            _pushButtonDataFactory = pushButtonDataFactory;
            _imageHelper = imageHelper;
            _application = application;
            _helpLinkProvider = helpLinkProvider;
            _contextualHelpFactory = contextualHelpFactory;
        }

        public void Create(ICommandDependencies commandDependencies, IUIControlledApplication uiControlledApplication)
        {
            if (commandDependencies == null)
            {
                throw new ArgumentNullException(nameof(commandDependencies));
            }

            if (uiControlledApplication == null)
            {
                throw new ArgumentNullException(nameof(uiControlledApplication));
            }

            var panel = uiControlledApplication.CreateRibbonPanel(AddinResources.IssuesTabName,
                AddinResources.IssuesPanelName);

            // The command classes live in this assembly, so its location is used as the button
            // path and is also passed to the image helper for each icon.
            var path = GetType().Assembly.Location;

            var helpLink = _helpLinkProvider.GetHelpLink(_application.RevitVersionNumber);
            var contextHelp = _contextualHelpFactory.Create(ContextualHelpType.HelpSite, helpLink);

            // Revit locates the command by its full type name, so renaming or moving the class
            // changes this value.
            var commandClassName = typeof(ToggleIssuePaneCommand).FullName;
            var issuesPaneButtonData = _pushButtonDataFactory.Create("Issues", AddinResources.ManageIssuesButtonText,
                path: path,
                commandClassName);
            // Using the command class as its own availability class means ToggleIssuePaneCommand
            // must also provide the availability check.
            issuesPaneButtonData.AvailabilityClassName = commandClassName;
            issuesPaneButtonData.Image = _imageHelper.GetImage("Issues16.ico", path);
            issuesPaneButtonData.LargeImage = _imageHelper.GetImage("Issues32.ico", path);
            issuesPaneButtonData.ToolTip = AddinResources.ManageIssuesButtonTooltip;
            issuesPaneButtonData.SetContextualHelp(contextHelp);

            var issuesPaneButton = panel.AddItem(issuesPaneButtonData);
            // The created toggle button is stored so other code can reach it later.
            commandDependencies.ToggleIssuesButton = issuesPaneButton;

            var commandRefreshClassName = typeof(ReloadIssuesCommand).FullName;
            var issuesReloadButtonData = _pushButtonDataFactory.Create("Issues: Refresh", AddinResources.ReloadButtonText,
                path: path,
                commandRefreshClassName);
            // ReloadIssuesCommand provides availability through IsCommandAvailable, which enables
            // this button only while the issues pane is shown.
            issuesReloadButtonData.AvailabilityClassName = commandRefreshClassName;
            issuesReloadButtonData.Image = _imageHelper.GetImage("Reload16.ico", path);
            issuesReloadButtonData.LargeImage = _imageHelper.GetImage("Reload32.ico", path);
            issuesReloadButtonData.ToolTip = AddinResources.ReloadButtonTooltip;
            issuesReloadButtonData.SetContextualHelp(contextHelp);

            // Unlike the toggle button, the reload button is added but not stored.
            panel.AddItem(issuesReloadButtonData);
        }
    }
}
