using Autodesk.Bim360.RevitAPIUI.Adapters;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

/// <summary>
/// Indicates that a class does work that must be invoked within the Revit API context.
/// </summary>
public interface IUnitOfRevitEventWork
{
    void Execute(IUIApplication app, CancellationToken ct);
}
