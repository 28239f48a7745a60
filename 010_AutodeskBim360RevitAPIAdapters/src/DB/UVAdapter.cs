/*
 * Wraps a Revit UV as IUV. Add and Multiply leave this point unchanged and return a new UVAdapter
 * over the UV that Revit computes; for example, (1,2) times 3 gives (3,6).
 */
using Autodesk.Revit.DB;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public class UVAdapter : RevitAdapter<UV>, IUV
    {
        public UVAdapter(UV instance) : base(instance)
        {
        }

        public IUV Add(IUV source)
        {
            return new UVAdapter(Instance.Add(source.ToRevit<UV>()));
        }

        public IUV Multiply(double value)
        {
            return new UVAdapter(Instance.Multiply(value));
        }
    }
}
