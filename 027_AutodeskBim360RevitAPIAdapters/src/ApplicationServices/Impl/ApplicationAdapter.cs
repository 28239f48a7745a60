/*
 * Wraps a Revit Application and passes the comment text and time-stamp flag straight to its
 * WriteJournalComment; the wrapped object is handed to the RevitAdapter base constructor.
 */
using System.Diagnostics.CodeAnalysis;
using RvtApplication = Autodesk.Revit.ApplicationServices.Application;

namespace Autodesk.Bim360.RevitAPI.Adapters.ApplicationServices.Impl
{
    [ExcludeFromCodeCoverage]
    public class ApplicationAdapter : RevitAdapter<RvtApplication>, IApplication
    {
        public ApplicationAdapter( RvtApplication instance ) : base( instance )
        {
        }

        public void WriteJournalComment( string comment, bool timeStamp )
        {
            Instance.WriteJournalComment( comment, timeStamp );
        }
    }
}
