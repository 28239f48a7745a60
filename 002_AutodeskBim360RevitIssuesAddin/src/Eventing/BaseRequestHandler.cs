using Autodesk.Bim360.RevitAPIUI.Adapters;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing
{
    /// <summary>
    /// Base implementation shared by all request handlers.
    /// </summary>
    public abstract class BaseRequestHandler : IRequestHandler
    {
        /// <inheritdoc/>>
        public abstract void Execute(IUIApplication uiApplication);
        
        /// <summary>
        /// Retrieves the internal name for the handler based on its C# class name.
        /// </summary>
        /// <returns>Internal name of the actual class.</returns>
        public string GetName()
        {
            return GetType().Name;
        }
    }
}
