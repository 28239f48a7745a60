namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	/// <summary>
	/// View element that gives its document, name, view and right directions, bounding box and
	/// whether it is a 3D view.
	/// </summary>
	public interface IView : IElement, IRevitAdapter
	{
		IDocument Document { get; }
		IXYZ ViewDirection { get; }

		IBoundingBoxXYZ get_BoundingBox();
		IXYZ RightDirection { get; }
		string Name { get; }
		bool Is3D { get; }
	}
}
