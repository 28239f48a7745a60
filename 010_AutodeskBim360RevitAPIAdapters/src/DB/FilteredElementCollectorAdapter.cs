/*
 * Wraps a Revit FilteredElementCollector so that it enumerates as IElement and can be narrowed by
 * interface type. Enumeration goes through a private enumerator that passes MoveNext, Reset and
 * Dispose to Revit's enumerator and wraps each Current by its runtime type. OfClass maps
 * IViewSheet or IView to the Revit class and wraps the collector Revit returns.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public sealed class FilteredElementCollectorAdapter : RevitAdapter<FilteredElementCollector>, IFilteredElementCollector
    {
        private sealed class ElementEnumeratorAdapter : IEnumerator<IElement>
        {
            private readonly IEnumerator<Element> _instance;

            public ElementEnumeratorAdapter(IEnumerator<Element> instance)
            {
                _instance = instance;
            }

            public IElement Current
            {
                get
                {
                    // ViewSheet is tested before View because a ViewSheet is also a View. In the
                    // reverse order, sheets would come back as plain ViewAdapters.
                    if (_instance.Current is ViewSheet)
                    {
                        return new ViewSheetAdapter((ViewSheet)_instance.Current);
                    }
                    else if (_instance.Current is View)
                    {
                        return new ViewAdapter((View)_instance.Current);
                    }
                    // Any element that is not a view is wrapped as a generic ElementAdapter, so a
                    // Material found here does not get a MaterialAdapter.
                    return new ElementAdapter(_instance.Current);
                }
            }

            /// <summary>
            /// Each read of Current builds a new wrapper, so repeated reads of the same position
            /// return different objects.
            /// </summary>
            object IEnumerator.Current => Current;

            public void Dispose()
            {
                _instance.Dispose();
            }

            public bool MoveNext()
            {
                return _instance.MoveNext();
            }

            public void Reset()
            {
                _instance.Reset();
            }
        }

        public FilteredElementCollectorAdapter(FilteredElementCollector filteredElementCollector) : base(filteredElementCollector)
        {
        }

        public IEnumerator<IElement> GetEnumerator()
        {
            return new ElementEnumeratorAdapter(Instance.GetEnumerator());
        }

        public IFilteredElementCollector OfClass(Type type)
        {
            Type classToFilter;
            if (type == typeof(IViewSheet))
            {
                classToFilter = typeof(ViewSheet);
            }
            else if (type == typeof(IView))
            {
                classToFilter = typeof(View);
            }
            else
            {
                // Any other type, null included, is rejected; for example,
                // OfClass(typeof(IMaterial)) throws.
                throw new ArgumentOutOfRangeException("type");
            }
            return new FilteredElementCollectorAdapter(Instance.OfClass(classToFilter));
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic path builds the same wrapping enumerator, so enumerating through
            // either interface yields adapters.
            return new ElementEnumeratorAdapter(Instance.GetEnumerator());
        }
    }
}
