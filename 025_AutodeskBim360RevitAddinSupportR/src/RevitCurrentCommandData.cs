/*
 * Wraps one host command data adapter, rejected when null, behind the current command data
 * interface.
 */
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

internal class RevitCurrentCommandData : IRevitCurrentCommandData
{
    public RevitCurrentCommandData(IExternalCommandData current)
    {
        Check.IsNotNull(current, nameof(current));
        Current = current;
    }

    public IExternalCommandData Current { get; }
}
