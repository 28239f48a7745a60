/*
 * Opens help for the help id carried by a launch help request, using the help launcher.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.LaunchHelp
{
    using System;

    using RevitAPIUI.Adapters;

    using Helpers;

    /// <summary>
    /// Request handler for RIA issues requests.
    /// </summary>
    public class LaunchHelpHandler : BaseRequestHandler
    {
        // ********************************
        // Constructor
        // ********************************
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public LaunchHelpHandler(
            LaunchHelpRequest request,
            IHelpLauncher helpLauncher)
        {
            // The id is copied out at construction and the request itself is not kept. A null
            // request throws here, while a request built with a blank id gives an empty string,
            // and that empty string is what gets launched.
            _helpId = request?.HelpId ?? throw new ArgumentNullException(nameof(request));
            _helpLauncher = helpLauncher ?? throw new ArgumentNullException(nameof(helpLauncher));
        }

        #endregion

        // ********************************
        // Public methods - Event implementation
        // ********************************
        #region Public Methods

        /// <inheritdoc />
        public override void Execute(IUIApplication uiApplication)
        {
            _helpLauncher.Launch(_helpId);
        }

        #endregion

        #region Private Attributes

        private readonly string _helpId;

        private readonly IHelpLauncher _helpLauncher;

        #endregion
    }
}
