/*
 * Wraps a Revit ViewPlan and uses only the shared ViewAdapterBase members.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

[ExcludeFromCodeCoverage]
public class ViewPlanAdapter : ViewAdapterBase<ViewPlan>, IViewPlan
{
    internal ViewPlanAdapter(ViewPlan instance) : base(instance) { }
}
