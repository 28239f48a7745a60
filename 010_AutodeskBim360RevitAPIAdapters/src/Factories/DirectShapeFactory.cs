/*
 * Creates a Revit DirectShape in the given document under the given category id and wraps the new
 * element. Revit requires an open transaction on that document for this call.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories
{
    [ExcludeFromCodeCoverage]
    public class DirectShapeFactory : IDirectShapeFactory
    {
        public IDirectShape CreateElement(IDocument document, IElementId elementId)
        {
            var directShape = Autodesk.Revit.DB.DirectShape.CreateElement(document.ToRevit<Autodesk.Revit.DB.Document>(), elementId.ToRevit<Autodesk.Revit.DB.ElementId>());

            return new DirectShapeAdapter(directShape);
        }
    }
}
