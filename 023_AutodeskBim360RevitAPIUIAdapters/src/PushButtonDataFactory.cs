/*
 * Builds a Revit PushButtonData from the four given strings and returns it wrapped in a
 * PushButtonDataAdapter.
 */
using DB = Autodesk.Revit.UI;

namespace Autodesk.Bim360.RevitAPIUI.Adapters
{
	public class PushButtonDataFactory : IPushButtonDataFactory
	{
		public IPushButtonData Create(string name, string text, string assemblyName, string className)
		{
			return new PushButtonDataAdapter(new DB.PushButtonData(name, text, assemblyName, className));
		}
	}

}
