using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

/// <summary>
///     Static member adapter of <see cref="ElementId"/>
/// </summary>
[ExcludeFromCodeCoverage]
public class ElementIdStaticAdapter : IElementIdStatic
{
    public IElementId InvalidElementId => new ElementIdAdapter( ElementId.InvalidElementId );
}
