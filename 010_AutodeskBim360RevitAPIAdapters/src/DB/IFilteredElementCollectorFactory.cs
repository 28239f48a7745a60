namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	/// <summary>
	/// Creates an element collector over the given document.
	/// </summary>
	public interface IFilteredElementCollectorFactory
	{
		IFilteredElementCollector Create(IDocument document);
	}
}
