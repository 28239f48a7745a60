using Autodesk.Bim360.Revit.Issues.Addin.DependencyInjection;
using Autodesk.Bim360.RevitAPIUI.Adapters;

namespace Autodesk.Bim360.Revit.Issues.Addin
{
    /// <summary>
    /// Default factory for creating and controlling the RIBBON panel for Issues Client
    /// </summary>
    public interface IIssuesRibbonPanelFactory
    {
        /// <summary>
        ///     Creates the RIBBON panel for the Issues client functionality
        /// </summary>
        /// <param name="uiControlledApplication">The adapter to access Revit's controlled RIBBON UI</param>
        /// <param name="commandDependencies"> Create dependencies for button commands </param>
        void Create(ICommandDependencies commandDependencies, IUIControlledApplication uiControlledApplication);
    }
}
