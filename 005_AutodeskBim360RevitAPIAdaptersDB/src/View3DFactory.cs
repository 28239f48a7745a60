using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;
using System.Diagnostics.CodeAnalysis;
using System;
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB;

/// <summary>
/// Provides a way to get access to the Revit API.
/// Why this class? Revit's API is bound by the same limitations that we are bound by.
/// There is no way to dynamically create instances of Revit's types. This means
/// that Revit exposes a method for creating instances of its own types.
/// 
/// This class wraps the required Revit API calls. I could not simply expose Revit;
/// otherwise, the tests could not access the Revit API without a Revit installation.
/// This is because this library must reference the Revit API.
/// </summary>
[ExcludeFromCodeCoverage]
public sealed class View3DFactory : IView3DFactory
{
  /// <inheritdoc />
  public IView3D CreateIsometric( IDocument document, IElementId viewFamilyType )
  {
    if( document == null )
    {
      throw new ArgumentNullException( nameof(document) );
    }

    if( viewFamilyType == null )
    {
      throw new ArgumentNullException( nameof(viewFamilyType) );
    }

    var revitDocument     = document.ToRevit<Document>();
    var viewFamilyTypeRef = viewFamilyType.ToRevit<ElementId>();

    var view3D = View3D.CreateIsometric( revitDocument,
    viewFamilyTypeRef );
      
        //The cause of the problem was that most of view family types we get has a template applied. 
        //One of those viewTypes close boundaries of model, clips forge file partially.
        //Removing the template from the view 3D fixed the problem.
        view3D.ViewTemplateId = new ElementId(-1);
        view3D.DisplayStyle = Autodesk.Revit.DB.DisplayStyle.Shading;

    return new View3DAdapter( view3D );
  }
}
