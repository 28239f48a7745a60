namespace Autodesk.Bim360.RevitAPI.Adapters.DB;

/// <summary>
///     Adapter of a host phase element.
/// </summary>
public interface IPhase : IElement
{
}
