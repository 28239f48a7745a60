using Autodesk.Bim360.Revit.Issues.Addin.Browsing;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.Revit.Issues.Addin.PushPins;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing;
using Microsoft.Extensions.Logging;

namespace Autodesk.Bim360.Revit.Issues.Addin.DependencyInjection
{
    /// <summary>
    /// a simple class that holds the command dependencies we are going to inject into the command
    /// </summary>
    public class CommandDependencies : ICommandDependencies
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="browser">the web browser</param>
        /// <param name="pushPinMap">the pushpin map</param>
        /// <param name="state">the application state</param>
        /// <param name="logger">logger</param>
        /// <param name="requestCoordinator">the request coordinator</param>
        public CommandDependencies(
            IIssuesWebBrowser browser, 
            IPushPinMap pushPinMap, 
            IApplicationState state, 
            ILogger logger, 
            IRequestCoordinator requestCoordinator)
        {
            Browser = browser;
            PushPinMap = pushPinMap;
            State = state;
            Logger = logger;
            RequestCoordinator = requestCoordinator;
        }

        /// <summary>
        /// gets the push pin map
        /// </summary>
        public IPushPinMap PushPinMap { get; }

        /// <summary>
        /// gets the application state
        /// </summary>
        public IApplicationState State { get; }

        /// <summary>
        /// gets the toggle issues button
        /// </summary>
        public IPushButton ToggleIssuesButton { get; private set; }

        /// <summary>
        /// gets the browser
        /// </summary>
        public IIssuesWebBrowser Browser { get; }

        /// <summary>
        /// gets the logger
        /// </summary>
        public ILogger Logger { get; }

        /// <summary>
        /// gets the request coordinator
        /// </summary>
        public IRequestCoordinator RequestCoordinator { get; }

        /// <summary>
        /// sets the toggle button
        /// </summary>
        /// <param name="toggleButton">the button</param>
        public void SetToggleIssuesButton(IPushButton toggleButton)
        {
            ToggleIssuesButton = toggleButton;
        }
    }
}
