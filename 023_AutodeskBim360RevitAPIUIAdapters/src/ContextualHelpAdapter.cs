using DB = Autodesk.Revit.UI;
using System.Linq;
using Autodesk.Bim360.RevitAPI.Adapters;

namespace Autodesk.Bim360.RevitAPIUI.Adapters
{
    /// <summary>
    /// Provides an appearance for the specified ContextualHelp instance.
    /// NOTE: This class does not contain all the members from the Revit interface that it adapts. Items may be added if need arises.
    /// </summary>
    public class ContextualHelpAdapter : RevitAdapter<DB.ContextualHelp>, IContextualHelp
	{
		public ContextualHelpAdapter(DB.ContextualHelp instance) : base(instance)
		{
		}
	}
}
