/*
 * Produces a snapshot image as raw bytes for a document and the 3D reference the user picked.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Microsoft.Extensions.Logging;
using RevitAPI = Autodesk.Revit.DB;
namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation;

public interface ICreateIssueSnapshotter
{
    byte[] TakeSnapshot(IDocument document, IPicked3DReference picked3DReference);
}
