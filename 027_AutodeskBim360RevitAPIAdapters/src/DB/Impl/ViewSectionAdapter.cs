/*
 * Wraps a Revit ViewSection and uses only the shared ViewAdapterBase members.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

[ExcludeFromCodeCoverage]
public class ViewSectionAdapter : ViewAdapterBase<ViewSection>, IViewSection
{
    internal ViewSectionAdapter(ViewSection instance) : base(instance) { }
}
