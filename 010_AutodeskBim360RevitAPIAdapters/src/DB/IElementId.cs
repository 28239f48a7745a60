/*
 * Element id that exposes its value as a plain integer.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	public interface IElementId : IRevitAdapter
	{
		int IntegerValue { get; }
	}
}
