/*
 * Non-generic IElement wrapper for any Revit Element, built by closing ElementAdapter<T> over
 * Element itself.
 */
using Autodesk.Revit.DB;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public class ElementAdapter : ElementAdapter<Element>
    {
        public ElementAdapter(Element instance) : base(instance)
        {
        }
    }
}
