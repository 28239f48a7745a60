/*
 * Creates element collectors for a document: the adapter document is unwrapped to a Revit
 * Document, a native collector is built on it, and the result is wrapped with the injected view
 * factory so views it yields can be adapted.
 */
using System.Diagnostics.CodeAnalysis;

using Autodesk.Extensions;

using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories.Impl
{
    [ExcludeFromCodeCoverage]
    public class FilteredElementCollectorFactory : IFilteredElementCollectorFactory
    {
        private readonly IViewFactory _viewFactory;

        public FilteredElementCollectorFactory(
            IViewFactory viewFactory
        )
        {
            _viewFactory = viewFactory;
        }

        public IFilteredElementCollector Create(IDocument document)
        {
            Check.IsNotNull(document, nameof(document));
            // A null document is rejected first; a document that does not implement IRevitAdapter
            // fails the cast with InvalidCastException.
            var filteredElementCollector = new Autodesk.Revit.DB.FilteredElementCollector(((IRevitAdapter)document).ToRevit<Autodesk.Revit.DB.Document>());
            return new FilteredElementCollectorAdapter(
                filteredElementCollector
                , _viewFactory
            );
        }
    }
}
