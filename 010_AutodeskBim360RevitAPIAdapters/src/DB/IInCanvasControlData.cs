namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	/// <summary>
	/// Data for an in-canvas control: the image path to show and its position in model space.
	/// </summary>
	public interface IInCanvasControlData : IRevitAdapter
	{
		string ImagePath { get; }
		IXYZ Position { get; }
	}
}
