namespace Autodesk.Bim360.RevitAPI.Adapters.DB;

/// <summary>
///     Adapter of a host section view.
/// </summary>
public interface IViewSection : IView
{
}
