using DB = Autodesk.Revit.UI;
using Autodesk.Bim360.RevitAPI.Adapters;

namespace Autodesk.Bim360.RevitAPIUI.Adapters
{
    /// <summary>
    /// Provides an appearance for the specified ExternalCommandData instance.
    /// NOTE: This class does not contain all the members from the Revit interface that it adapts. Items may be added if need arises.
    /// </summary>
    public class ExternalCommandDataAdapter : RevitAdapter<DB.ExternalCommandData>, IExternalCommandData
	{
		public ExternalCommandDataAdapter(Revit.UI.ExternalCommandData data) : base(data)
		{
			Application = new UIApplicationAdapter(Instance.Application);
		}
		public IUIApplication Application { get; }
	}
}
