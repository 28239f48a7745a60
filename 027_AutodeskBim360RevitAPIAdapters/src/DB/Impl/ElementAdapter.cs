using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

/// <summary>
///     Adapter for native element class
/// </summary>
[ExcludeFromCodeCoverage]
public class ElementAdapter : ElementAdapterBase<Element>
{
    public ElementAdapter( Element instance ) : base( instance )
    {
    }
}
