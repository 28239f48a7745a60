/*
 * Creates an isometric 3D view with Revit's static View3D.CreateIsometric. Both arguments are
 * checked and converted with ToRevit, and the new view is wrapped in a View3DAdapter.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Extensions;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

[ExcludeFromCodeCoverage]
public class View3DStaticAdapter : IView3DStatic
{
    public IView3D CreateIsometric(IDocument document, IElementId viewFamilyType)
    {
        Check.IsNotNull(document, nameof(document));
        Check.IsNotNull(viewFamilyType, nameof(viewFamilyType));

        var doc = document.ToRevit<Document>();
        var eltId = viewFamilyType.ToRevit<ElementId>();

        var revit = View3D.CreateIsometric(doc, eltId);

        return new View3DAdapter(revit);
    }
}
