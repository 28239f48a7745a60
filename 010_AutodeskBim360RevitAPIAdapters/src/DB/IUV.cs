namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	/// <summary>
	/// UV coordinate whose Add and Multiply return results as UV values.
	/// </summary>
	public interface IUV : IRevitAdapter
	{
		IUV Add(IUV source);
		IUV Multiply(double value);
	}
}
