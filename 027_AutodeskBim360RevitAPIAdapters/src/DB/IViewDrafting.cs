namespace Autodesk.Bim360.RevitAPI.Adapters.DB;

/// <summary>
///     Adapter of a host drafting view.
/// </summary>
public interface IViewDrafting : IView
{
}
