/*
 * Wraps a Revit ribbon PushButton as IPushButton, passing ItemText reads and writes straight to
 * the wrapped button.
 */
using Autodesk.Bim360.RevitAPI.Adapters;
using DB = Autodesk.Revit.UI;

namespace Autodesk.Bim360.RevitAPIUI.Adapters
{
	public class PushButtonAdapter : RevitAdapter<DB.PushButton>, IPushButton
	{
		public PushButtonAdapter(DB.PushButton instance) : base(instance)
		{
		}
		public string ItemText { get => Instance.ItemText; set => Instance.ItemText = value; }
	}
}
