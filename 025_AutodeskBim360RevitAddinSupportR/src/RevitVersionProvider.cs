/*
 * Reads the version number from the controlled application once, in the constructor, and exposes
 * it unchanged as RevitYear.
 */
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

#pragma warning disable SA1130

public class RevitVersionProvider : IRevitVersionProvider
{
    public RevitVersionProvider(IUIControlledApplication app)
    {
        Check.IsNotNull(app);

        RevitYear = app.ControlledApplication.VersionNumber;
    }

    public string RevitYear { get; }
}
