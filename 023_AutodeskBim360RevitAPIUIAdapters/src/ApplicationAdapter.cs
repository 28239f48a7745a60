using DB = Autodesk.Revit.ApplicationServices;
using System.Linq;

namespace Autodesk.Bim360.RevitAPIUI.Adapters
{
    /// <summary>
    /// IApplicationAdapter is an adapter class for the Revit Application class.
    /// NOTE: This class does not contain all the members from the Revit interface that it adapts. Items may be added if need arises.
    /// </summary>
    public class ApplicationAdapter : Bim360.RevitAPI.Adapters.RevitAdapter<DB.Application>, IApplication
	{
		public ApplicationAdapter(DB.Application instance) : base(instance)
		{
		}
		public void WriteJournalComment(string comment, bool timeStamp)
		{
			Instance.WriteJournalComment(comment, timeStamp);
		}
	}
}
