/*
 * Wraps a Revit element collector behind IFilteredElementCollector and turns each Revit element
 * into an adapter only when it is read. FirstElement and both enumerators pass raw elements
 * through the nested FilteredElementFactory. That factory hands views to the injected view
 * factory, gives view family types and link instances their own adapters, and wraps anything else
 * in a generic ElementAdapter. OfClass maps an adapter interface type to its Revit class, filters
 * the wrapped collector with it, and returns a new adapter that shares the same view factory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using RevitDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    [ExcludeFromCodeCoverage]
    public sealed class FilteredElementCollectorAdapter : RevitAdapter<RevitDB.FilteredElementCollector>, IFilteredElementCollector
    {
        /// <summary>
        /// Kept so that OfClass can pass the same view factory to the adapter it returns.
        /// </summary>
        private readonly IViewFactory _viewFactory;
        /// <summary>
        /// Built once per collector adapter and shared by FirstElement and by every enumerator this
        /// adapter hands out.
        /// </summary>
        private readonly FilteredElementFactory _filteredElementFactory;

        public FilteredElementCollectorAdapter(RevitDB.FilteredElementCollector instance, IViewFactory viewFactory)
            : base(instance)
        {
            _viewFactory = viewFactory;
            _filteredElementFactory = new FilteredElementFactory(_viewFactory);
        }

        public IElement FirstElement()
        {
            RevitDB.Element element = Instance.FirstElement();
            // CreateAdapter throws on null, so this check makes an empty collector return null
            // instead of throwing.
            if (element == null)
            {
                return null;
            }

            return _filteredElementFactory.CreateAdapter(element);
        }

        public IEnumerator<IElement> GetEnumerator()
        {
            // Elements are not wrapped up front; each one is wrapped when the enumerator's Current
            // is read.
            return new ElementEnumeratorAdapter(_filteredElementFactory, Instance.GetEnumerator());
        }

        public IFilteredElementCollector OfClass(Type type)
        {
            Type revitType = GetRevitType(type);
            return new FilteredElementCollectorAdapter(Instance.OfClass(revitType), _viewFactory);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new ElementEnumeratorAdapter(_filteredElementFactory, Instance.GetEnumerator());
        }

        /// <summary>
        /// Matches by exact type equality, so only the eight listed interfaces are accepted. For
        /// example, typeof(IViewPlan) maps to ViewPlan, while a Revit type passed directly, or any
        /// other type, throws ArgumentOutOfRangeException.
        /// </summary>
        private static Type GetRevitType(Type adapterType)
        {
            if (adapterType == typeof(IViewSheet))
            {
                return typeof(RevitDB.ViewSheet);
            }

            if (adapterType == typeof(IViewPlan))
            {
                return typeof(RevitDB.ViewPlan);
            }

            if (adapterType == typeof(IViewDrafting))
            {
                return typeof(RevitDB.ViewDrafting);
            }

            if (adapterType == typeof(IViewSection))
            {
                return typeof(RevitDB.ViewSection);
            }

            if (adapterType == typeof(IView3D))
            {
                return typeof(RevitDB.View3D);
            }

            if (adapterType == typeof(IView))
            {
                return typeof(RevitDB.View);
            }

            if (adapterType == typeof(IViewFamilyType))
            {
                return typeof(RevitDB.ViewFamilyType);
            }

            if (adapterType == typeof(IRevitLinkInstance))
            {
                return typeof(RevitDB.RevitLinkInstance);
            }

            throw new ArgumentOutOfRangeException(nameof(adapterType));
        }

        /// <summary>
        /// Picks the adapter for one Revit element by testing its runtime type with successive
        /// casts.
        /// </summary>
        private sealed class FilteredElementFactory
        {
            private readonly IViewFactory _viewFactory;

            public FilteredElementFactory(IViewFactory viewFactory)
            {
                _viewFactory = viewFactory;
            }

            public IElement CreateAdapter(RevitDB.Element element)
            {
                if (element == null)
                {
                    throw new ArgumentNullException(nameof(element));
                }

                // Every view, whatever its subclass, is handed to the injected view factory, which
                // decides the concrete view adapter.
                RevitDB.View view = element as RevitDB.View;
                if (view != null)
                {
                    return _viewFactory.Create(view);
                }

                RevitDB.ViewFamilyType viewFamilyType = element as RevitDB.ViewFamilyType;
                if (viewFamilyType != null)
                {
                    return new ViewFamilyTypeAdapter(viewFamilyType);
                }

                RevitDB.RevitLinkInstance revitLinkInstance = element as RevitDB.RevitLinkInstance;
                if (revitLinkInstance != null)
                {
                    return new RevitLinkInstanceAdapter(revitLinkInstance);
                }

                // Elements of any other class get the generic adapter, so callers see only
                // IElement for them.
                return new ElementAdapter(element);
            }
        }

        /// <summary>
        /// Forwards movement, reset and disposal to the Revit enumerator and wraps only the element
        /// being read.
        /// </summary>
        private sealed class ElementEnumeratorAdapter : IEnumerator<IElement>
        {
            private readonly FilteredElementFactory _filteredElementFactory;
            private readonly IEnumerator<RevitDB.Element> _instance;

            public ElementEnumeratorAdapter(FilteredElementFactory filteredElementFactory, IEnumerator<RevitDB.Element> instance)
            {
                _filteredElementFactory = filteredElementFactory;
                _instance = instance;
            }

            /// <summary>
            /// Each read of Current builds a new adapter, so two reads at the same position give
            /// distinct objects.
            /// </summary>
            public IElement Current => _filteredElementFactory.CreateAdapter(_instance.Current);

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
    }
}
