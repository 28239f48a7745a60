/*
 * Wraps a Revit element in an adapter, picking the link instance adapter when the element is a
 * link instance and the general element adapter otherwise.
 */
using System.Diagnostics.CodeAnalysis;

using Autodesk.Revit.DB;

using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories.Impl
{
    [ExcludeFromCodeCoverage]
    public static class ElementAdapterFactory
    {
        public static IElement CreateElement(Element revitElement)
        {
            // The pattern match is tested before the fallback; a link instance otherwise gets only
            // the general element adapter.
            if (revitElement is RevitLinkInstance linkInstance)
            {
                return new RevitLinkInstanceAdapter(linkInstance);
            }

            return new ElementAdapter(revitElement);
        }
    }
}
