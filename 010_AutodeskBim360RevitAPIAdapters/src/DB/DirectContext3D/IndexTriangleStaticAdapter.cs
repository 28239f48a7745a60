/*
 * Exposes Revit's static per-triangle size in short ints behind an instance interface, so that it
 * can be passed around and substituted.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
	[ExcludeFromCodeCoverage]
	public class IndexTriangleStaticAdapter : IIndexTriangleStatic
	{
		public int GetSizeInShortInts()
		{
			return Autodesk.Revit.DB.DirectContext3D.IndexTriangle.GetSizeInShortInts();
		}
	}
}
