/*
 * Returns Revit's identity transform wrapped in a new adapter on each call.
 */
using System.Diagnostics.CodeAnalysis;

using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories.Impl
{
    [ExcludeFromCodeCoverage]
    public class TransformFactory : ITransformFactory
    {
        public ITransform Identity()
        {
            return new TransformAdapter(Autodesk.Revit.DB.Transform.Identity);
        }
    }
}
