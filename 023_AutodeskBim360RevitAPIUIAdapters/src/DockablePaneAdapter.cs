using Autodesk.Bim360.RevitAPI.Adapters;
using DB = Autodesk.Revit.UI;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Autodesk.Bim360.RevitAPIUI.Adapters
{
    /// <summary>
    /// Provides an appearance for DockablePane.
    /// NOTE: This class does not contain all the members from the Revit interface that it adapts. Items may be added if need arises.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class DockablePaneAdapter : RevitAdapter<DB.DockablePane>, IDockablePane
	{
		public DockablePaneAdapter(DB.DockablePane instance) : base(instance)
		{
		}
		public void Hide()
		{
			Instance.Hide();
		}
		public bool IsShown()
		{
			return Instance.IsShown();
		}
		public void Show()
		{
			Instance.Show();
		}
	}

}
