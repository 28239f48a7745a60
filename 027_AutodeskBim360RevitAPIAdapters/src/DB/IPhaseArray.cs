/*
 * Indexed, enumerable phase collection. The indexer returns a nullable phase and Size gives the
 * count.
 */
using Autodesk.Extensions;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IPhaseArray : IEnumerable<IPhase>, IRevitAdapter
    {
        IPhase? this[ int index ] { get; }
        bool IsEmpty { get; }
        int Size { get; }
    }
}
