namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	/// <summary>
	/// Box given by minimum and maximum points, with flags for emptiness and validity.
	/// </summary>
	public interface IOutline : IRevitAdapter
	{
		bool IsEmpty { get; }
		bool IsValidObject { get; }
		IXYZ MaximumPoint { get; }
		IXYZ MinimumPoint { get; }
	}
}
