/*
 * Wraps a Revit ViewDrafting and uses only the shared ViewAdapterBase members.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

[ExcludeFromCodeCoverage]
public class ViewDraftingAdapter : ViewAdapterBase<ViewDrafting>, IViewDrafting
{
    internal ViewDraftingAdapter(ViewDrafting instance) : base(instance) { }
}
