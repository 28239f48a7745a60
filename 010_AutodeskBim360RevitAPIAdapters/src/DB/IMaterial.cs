namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	/// <summary>
	/// Material element that exposes its color and an integer transparency.
	/// </summary>
	public interface IMaterial : IElement, IRevitAdapter
	{
		IColor Color { get; }
		int Transparency { get; }
	}
}
