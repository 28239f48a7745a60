/*
 * Marks a queued request and says whether it may be merged into a batch.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing;

public interface IRequest
{
    bool IsBatchable { get; }
}
