/*
 * Contract for a command body that reads and writes journal instructions, may add elements to
 * errorElements, and returns a Revit Result with a message.
 */
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit
{
    public interface IRevitCommandAdapter
    {
        (Result Result, string Message) Execute(string inputJournalInstructions, System.Text.StringBuilder outputJournalInstructions, System.Collections.Generic.IList<IElement> errorElements);
    }
}
