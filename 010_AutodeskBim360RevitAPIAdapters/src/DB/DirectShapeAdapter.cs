/*
 * Wraps a Revit DirectShape so callers can append geometry given as adapters. The adapters are
 * unwrapped to Revit geometry objects first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Autodesk.Bim360.RevitAPI.Adapters.Extensions;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public class DirectShapeAdapter : RevitAdapter<Autodesk.Revit.DB.DirectShape>, IDirectShape
    {
        public DirectShapeAdapter(Autodesk.Revit.DB.DirectShape instance) : base(instance)
        {
        }

        public void AppendShape(IList<IGeometryObject> geometryObjects)
        {
            if (geometryObjects == null) throw new ArgumentNullException(nameof(geometryObjects));

            // ToList builds the whole Revit list before AppendShape runs. A null item, or one that
            // does not wrap a GeometryObject, throws before the shape changes.
            Instance.AppendShape(geometryObjects.Select(x => x.ToRevit<Autodesk.Revit.DB.GeometryObject>()).ToList());
        }
    }
}
