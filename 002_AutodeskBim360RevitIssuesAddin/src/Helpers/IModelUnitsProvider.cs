/*
 * Reports whether the given document's units are metric.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
namespace Autodesk.Bim360.Revit.Issues.Addin.Helpers;

public interface IModelUnitsProvider
{
    bool IsMetric(IDocument currentDocument);
}
