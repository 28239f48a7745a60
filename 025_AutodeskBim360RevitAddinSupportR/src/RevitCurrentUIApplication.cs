/*
 * Holds one UI application adapter, rejected when null, which stays the same for the life of the
 * instance.
 */
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

internal class RevitCurrentUIApplication : IRevitCurrentUIApplication
{
    public RevitCurrentUIApplication(IUIApplication application)
    {
        Check.IsNotNull(application, nameof(application));
        Application = application;
    }

    public IUIApplication Application { get; }
}
