/*
 * Holds one controlled application adapter, rejected when null, and exposes it unchanged through a
 * read-only property for the lifetime of the instance.
 */
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

internal class RevitCurrentUIControlledApplication : IRevitCurrentUIControlledApplication
{
    public RevitCurrentUIControlledApplication(IUIControlledApplication controlledApplication)
    {
        Check.IsNotNull(controlledApplication, nameof(controlledApplication));
        ControlledApplication = controlledApplication;
    }

    public IUIControlledApplication ControlledApplication { get; }
}
