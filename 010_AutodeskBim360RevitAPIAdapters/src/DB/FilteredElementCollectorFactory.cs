/*
 * Creates a collector over one document: the IDocument is unwrapped to a Revit Document, a new
 * FilteredElementCollector is built on it, and the result is wrapped.
 */
using Autodesk.Revit.DB;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public class FilteredElementCollectorFactory : IFilteredElementCollectorFactory
    {
        public IFilteredElementCollector Create(IDocument document)
        {
            // A null document is rejected before it is unwrapped.
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            var filteredElementCollector = new FilteredElementCollector(document.ToRevit<Document>());
            return new FilteredElementCollectorAdapter(filteredElementCollector);
        }
    }
}
