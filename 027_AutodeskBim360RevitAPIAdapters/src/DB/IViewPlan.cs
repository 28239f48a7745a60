namespace Autodesk.Bim360.RevitAPI.Adapters.DB;

/// <summary>
///     Adapter of a host plan view.
/// </summary>
public interface IViewPlan : IView
{
}
