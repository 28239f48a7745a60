/*
 * Wraps a Revit RibbonPanel so push buttons are added through adapter types.
 */
using Autodesk.Bim360.RevitAPI.Adapters;
using DB = Autodesk.Revit.UI;

namespace Autodesk.Bim360.RevitAPIUI.Adapters
{
	public class RibbonPanelAdapter : RevitAdapter<DB.RibbonPanel>, IRibbonPanel
	{
		public RibbonPanelAdapter(DB.RibbonPanel instance) : base(instance)
		{
		}
		public IPushButton AddItem(IPushButtonData data)
		{
			// Any IPushButtonData that is not a PushButtonDataAdapter throws InvalidCastException
			// here.
			var pbData = (PushButtonDataAdapter)data;
			var pb = (DB.PushButton)Instance.AddItem(pbData.ToRevit<DB.PushButtonData>());
			return new PushButtonAdapter(pb);
		}
	}
}
