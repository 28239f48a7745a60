/*
 * Declares the journal-writing operation shared by the application adapters.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.ApplicationServices
{
    public interface IApplication
    {
        void WriteJournalComment( string comment, bool timeStamp );
    }
}
