using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.Extensions;
using DB = Autodesk.Revit.UI.Selection;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Selection
{
    /// <summary>
    /// Provides an appearance for the Revit Selection class.
    /// NOTE: This class does not contain all the members from the Revit interface that it adapts. Items may be added if need arises.
    /// </summary>
    public class SelectionAdapter : RevitAdapter<DB.Selection>, ISelection
	{
		public SelectionAdapter(DB.Selection instance) : base(instance)
		{
		}
		public void SetElementIds(ICollection<IElementId> elementIds)
		{
			var radElementIds = elementIds.ToRevit<IElementId,Revit.DB.ElementId>();
			Instance.SetElementIds(radElementIds);
		}
	}
}
