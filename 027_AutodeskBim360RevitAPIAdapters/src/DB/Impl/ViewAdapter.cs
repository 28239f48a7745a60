/*
 * Wraps a plain Revit View and uses only the members of ViewAdapterBase.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

[ExcludeFromCodeCoverage]
public class ViewAdapter : ViewAdapterBase<View>
{
    internal ViewAdapter(View instance) : base(instance) { }
}
