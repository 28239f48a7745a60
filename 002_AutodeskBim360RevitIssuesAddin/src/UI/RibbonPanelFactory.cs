/*
 * Creates the add-in's ribbon panel on the issues tab and adds four push buttons in a fixed order:
 * overview, manage issues, associated models, and reload. Each button is first described by a
 * private RibbonButtonData object. One shared routine then turns it into push-button data: it sets
 * the command and availability class names, two icons, the tooltip, and one contextual help object
 * shared by all four buttons. The tab must already exist, since the panel is created by the tab's
 * name.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Configuration;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Localization;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.RevitAPIUI.Adapters.Factories;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.UI
{
    public class
        RibbonPanelFactory : IRibbonPanelFactory
    {
        
        private readonly IUIControlledApplication _controlledApplication;
        private readonly IPushButtonDataFactory _pushButtonDataFactory;
        private readonly IImageHelper _imageHelper;
        private readonly IHelpLinkProvider _helpLinkProvider;
        private readonly IContextualHelpFactory _contextualHelpFactory;
        private readonly IKnownExternalCommandNames _commandNames;

        public RibbonPanelFactory(
            IUIControlledApplication controlledApplication,
            IPushButtonDataFactory pushButtonDataFactory,
            IImageHelper imageHelper,
            IHelpLinkProvider helpLinkProvider,
            IContextualHelpFactory contextualHelpFactory,
            IKnownExternalCommandNames commandNames
        )
        {
            Check.IsNotNull(controlledApplication, nameof(controlledApplication));
            Check.IsNotNull(pushButtonDataFactory, nameof(pushButtonDataFactory));
            Check.IsNotNull(imageHelper, nameof(imageHelper));
            Check.IsNotNull(helpLinkProvider, nameof(helpLinkProvider));
            Check.IsNotNull(contextualHelpFactory, nameof(contextualHelpFactory));
            Check.IsNotNull(commandNames, nameof(commandNames));

            _controlledApplication = controlledApplication;
            _pushButtonDataFactory = pushButtonDataFactory;
            _imageHelper = imageHelper;
            _helpLinkProvider = helpLinkProvider;
            _contextualHelpFactory = contextualHelpFactory;
            _commandNames = commandNames;
        }

        public void Create()
        {
            // The tab name must match the tab RevitUiConfigurator creates just before this call.
            // The panel title reuses the issues panel name.
            IRibbonPanel ribbonPanel = _controlledApplication.CreateRibbonPanel(AddinResources.IssuesTabName, AddinResources.IssuesPanelName);
            // This one path serves two purposes: it tells Revit which assembly holds each button's
            // command class, and it is where the image helper looks for the icons.
            string assemblyPath = GetType().Assembly.Location;

            // Only one help object is created. Every button gets the same instance, so all four
            // open the same help link.
            string helpLink = _helpLinkProvider.GetHelpLink(null);
            IContextualHelp contextualHelp = _contextualHelpFactory.Create(ContextualHelpType.ChmFile, helpLink);

            // The buttons are added to the panel in exactly this call order.
            CreateOverviewButton(ribbonPanel, contextualHelp, assemblyPath);
            CreateManageIssuesButton(ribbonPanel, contextualHelp, assemblyPath);
            CreateAssociatedModelsButton(ribbonPanel, contextualHelp, assemblyPath);
            CreateReloadButton(ribbonPanel, contextualHelp, assemblyPath);
        }

        private void CreateManageIssuesButton(IRibbonPanel ribbonPanel, IContextualHelp contextualHelp,
            string assemblyPath)
        {
            // The image base name comes from nameof on the enum member, so it is "Issues".
            // CreateRibbonButton then loads "Issues16.ico" and "Issues32.ico".
            RibbonButtonData data = new RibbonButtonData(assemblyPath, _commandNames.ToggleIssuesPaneCommandName,
                _commandNames.ToggleIssuesPaneCommandAvailabilityName, Constants.IssuesPushButtonDataName,
                nameof(ArtifactHelper.ImageFileName.Issues),
                AddinResources.ManageIssuesButtonText, AddinResources.ManageIssuesButtonTooltip);
            CreateRibbonButton(ribbonPanel, contextualHelp, data);
        }

        public void CreateOverviewButton(IRibbonPanel ribbonPanel, IContextualHelp contextualHelp,
            string assemblyPath)
        {
            // Passes the overview toggle command and its availability class, with the "Overview"
            // image base name.
            RibbonButtonData data = new RibbonButtonData(assemblyPath, _commandNames.ToggleOverviewPaneCommandName,
                _commandNames.ToggleOverviewPaneCommandAvailabilityName,
                Constants.OverviewPushButtonDataName,
                nameof(ArtifactHelper.ImageFileName.Overview),
                AddinResources.OverviewButtonText,
                AddinResources.OverviewButtonTooltip);
            CreateRibbonButton(ribbonPanel, contextualHelp, data);
        }

        private void CreateReloadButton(IRibbonPanel ribbonPanel, IContextualHelp contextualHelp, string assemblyPath)
        {
            // The reload button uses the reload command and its own availability class, with the
            // "Reload" image base name.
            RibbonButtonData data = new RibbonButtonData(assemblyPath, _commandNames.ReloadCommandName,
                _commandNames.ReloadCommandAvailabilityName, Constants.ReloadPushButtonDataName,
                nameof(ArtifactHelper.ImageFileName.Reload), AddinResources.ReloadButtonText,
                AddinResources.ReloadButtonTooltip);
            CreateRibbonButton(ribbonPanel, contextualHelp, data);
        }

        private void CreateAssociatedModelsButton(IRibbonPanel ribbonPanel, IContextualHelp contextualHelp,
            string assemblyPath)
        {
            // This button's image base name is a string literal rather than nameof, so its icons
            // are "LaunchAssociatedModels16.ico" and "LaunchAssociatedModels32.ico".
            RibbonButtonData data = new RibbonButtonData(assemblyPath, _commandNames.LaunchAssociatedModelsCommandName,
                _commandNames.LaunchAssociatedModelsCommandAvailabilityName,
                Constants.LaunchAssociatedModelsPushButtonDataName, "LaunchAssociatedModels", AddinResources.LaunchAssociatedModelsButtonText,
                AddinResources.LaunchAssociatedModelsButtonToolTip);
            CreateRibbonButton(ribbonPanel, contextualHelp, data);
        }

        private void CreateRibbonButton(IRibbonPanel ribbonPanel, IContextualHelp contextualHelp,
            RibbonButtonData data)
        {
            // Throws ArgumentNullException before anything is created if the panel is null. The
            // assignment only exists to use the throw-expression form.
            ribbonPanel = ribbonPanel ?? throw new System.ArgumentNullException(nameof(ribbonPanel));
            IPushButtonData button = _pushButtonDataFactory.Create(data.DataName, data.Text,
                data.AssemblyPath, data.CommandName);
            // Names the class Revit consults to decide when this button is available. It is
            // separate from the command class that runs on click.
            button.AvailabilityClassName = data.CommandAvailabilityName;
            // Icon file names are the image base name plus a size suffix. For example, "Reload"
            // becomes "Reload16.ico" here and "Reload32.ico" for LargeImage.
            button.Image = _imageHelper.GetImage(data.ImageName + "16.ico", data.AssemblyPath);
            button.LargeImage = _imageHelper.GetImage(data.ImageName + "32.ico", data.AssemblyPath);
            button.ToolTip = data.ToolTip;
            button.SetContextualHelp(contextualHelp);

            ribbonPanel.AddItem(button);
        }

        /// <summary>
        /// An immutable set of the seven strings one button needs. CreateRibbonButton reads it in
        /// place of a long parameter list.
        /// </summary>
        private sealed class RibbonButtonData
        {
            public RibbonButtonData(string assemblyPath,
                string commandName,
                string commandAvailabilityName,
                string dataName,
                string imageName,
                string text,
                string toolTip)
            {
                AssemblyPath = assemblyPath;
                CommandName = commandName;
                CommandAvailabilityName = commandAvailabilityName;
                DataName = dataName;
                ImageName = imageName;
                Text = text;
                ToolTip = toolTip;
            }

            public string AssemblyPath { get; }

            public string CommandName { get; }

            public string CommandAvailabilityName { get; }

            public string DataName { get; }

            public string ImageName { get; }

            public string Text { get; }

            public string ToolTip { get; }
        }
    }
}
