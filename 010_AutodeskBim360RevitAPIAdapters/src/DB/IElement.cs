/*
 * Element with an id and a validity flag; get_BoundingBox keeps Revit's accessor form and takes
 * the view to measure in.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	public interface IElement : IRevitAdapter
	{
		IElementId Id { get; }
		bool IsValidObject { get; }

		IBoundingBoxXYZ get_BoundingBox(IView view);
	}
}
