/*
 * Wraps the result of looking up an item by permanent id. Result passes through unchanged, and
 * Item is wrapped only when an item is present.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Autodesk.DesktopConnector.API;

namespace Autodesk.Bim360.DesktopConnector.Issues.Adapters
{
	[ExcludeFromCodeCoverage]
	internal class PermanentIdToItemResultAdapter : IPermanentIdToItemResultAdapter
	{
		private readonly PermanentIdToItemResult _permanentIdToItemResult;
		public PermanentIdToItemResultAdapter(PermanentIdToItemResult permanentIdToItemResult)
		{
			_permanentIdToItemResult = permanentIdToItemResult;
		}
		
		public Result Result => _permanentIdToItemResult.Result;
		/// <summary>
		/// Reading Item when the result holds no item throws InvalidOperationException, so callers
		/// check Result before asking for Item.
		/// </summary>
		public IItemAdapter Item => _permanentIdToItemResult.Item == null ? throw new InvalidOperationException("Null Item requested, has Result been correctly checked?") : new ItemAdapter(_permanentIdToItemResult.Item);
	}
}
