using System;
using Autodesk.Bim360.RevitAPI.Adapters;
using DB = Autodesk.Revit.UI;

namespace Autodesk.Bim360.RevitAPIUI.Adapters
{
    /// <summary>
    /// Provides an appearance for the Revit UIApplication class.
    /// NOTE: This class does not contain all the members from the Revit interface that it adapts. Items may be added if need arises.
    /// </summary>
    public class UIApplicationAdapter : RevitAdapter<DB.UIApplication>, IUIApplication
	{
		public UIApplicationAdapter(DB.UIApplication instance) : base(instance)
		{
		}

		public IUIDocument ActiveUIDocument
		{
			get
			{
				var radoc = Instance.ActiveUIDocument;
				if (radoc is null) { return null; }
				return new UIDocumentAdapter(radoc);
			}
		}

		public IDockablePane GetDockablePane(IDockablePaneId id)
		{
			return new DockablePaneAdapter(Instance.GetDockablePane(id.ToRevit<DB.DockablePaneId>()));
		}

		public IApplication Application => new ApplicationAdapter(Instance.Application);
		public bool PaneExists(IDockablePaneId id)
		{
			if (id is null) { throw new ArgumentNullException(nameof(id)); }
			var radpid = id.ToRevit<DB.DockablePaneId>();
			return DB.DockablePane.PaneExists(radpid);
		}
	}
}
