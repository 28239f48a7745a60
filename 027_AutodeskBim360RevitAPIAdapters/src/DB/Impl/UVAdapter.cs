/*
 * Wraps a Revit UV pair, exposing its coordinates and returning sums and scalar products as new
 * adapters.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Extensions;
using RevitDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    [ExcludeFromCodeCoverage]
    public class UVAdapter : RevitAdapter<RevitDB.UV>, IUV
    {
        public UVAdapter(RevitDB.UV instance) : base(instance)
        {
        }

        public double U => Instance.U;

        public double V => Instance.V;

        public IUV Add(IUV source)
        {
            Check.IsNotNull(source, nameof(source));
            // The argument is null-checked and unwrapped first; for example, (1,2) plus (3,4)
            // gives a new adapter over (4,6).
            return new UVAdapter(Instance.Add(source.ToRevit<RevitDB.UV>()));
        }

        public IUV Multiply(double value)
        {
            // Scales both coordinates, so (1,2) times 3 gives (3,6).
            return new UVAdapter(Instance.Multiply(value));
        }
    }
}
