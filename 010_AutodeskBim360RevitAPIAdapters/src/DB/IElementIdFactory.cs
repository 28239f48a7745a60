using System.Collections.Generic;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	/// <summary>
	/// Builds element ids from integers, either one at a time or several at once as a list through
	/// params.
	/// </summary>
	public interface IElementIdFactory
	{
		IElementId Create(int id);
		IList<IElementId> CreateAll(params int[] ids);
	}
}
