/*
 * Wraps a Revit phase array as an enumerable, indexable collection of phase adapters, with size
 * and emptiness read from Revit.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using RevitDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    [ExcludeFromCodeCoverage]
    public sealed class PhaseArrayAdapter : RevitAdapter<RevitDB.PhaseArray>, IPhaseArray
    {
        public PhaseArrayAdapter(RevitDB.PhaseArray instance) : base(instance)
        {
        }

        public IEnumerator<IPhase> GetEnumerator()
        {
            // The Revit array is not generic, so each item is cast to Phase and wrapped lazily as
            // enumeration moves forward; an item that is not a Phase would throw
            // InvalidCastException.
            return Instance.Cast<RevitDB.Phase>().Select(x => new PhaseAdapter(x)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Each indexer read creates a new adapter, and Revit enforces the index range.
        /// </summary>
        public IPhase this[int index] => new PhaseAdapter(Instance[index]);

        public bool IsEmpty => Instance.IsEmpty;

        public int Size => Instance.Size;
    }
}
