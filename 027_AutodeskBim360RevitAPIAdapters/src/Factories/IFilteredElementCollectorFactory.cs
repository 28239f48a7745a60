/*
 * Creates an element collector scoped to one document.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories;

public interface IFilteredElementCollectorFactory
{
    IFilteredElementCollector Create(IDocument document);
}
