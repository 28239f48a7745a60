using Autodesk.Bim360.RevitAPIUI.Adapters;
namespace Autodesk.Bim360.Revit.Issues.Addin
{
    public interface IUIApplicationProviderInitializer
    {
        /// <summary>
        /// Initializes the <see cref="IUIApplicationProvider"/> with an instance of Revit's 
        /// <see cref="Autodesk.Bim360.RevitAPIUI.Adapters.IUIApplication"/>. This will currently happen on
        /// Revit's IdlingEvent.
        /// </summary>
        /// <param name="uiApplication">An instance of Revit's <see cref="Autodesk.Bim360.RevitAPIUI.Adapters.IUIApplication"/>.</param>
        /// <returns>True if initialization was successful and False otherwise.</returns>
        bool Initialize(IUIApplication uiApplication);
    }
}
