/*
 * Wraps a Revit ViewFamilyType. It reports whether the type belongs to the 3D view family and
 * exposes its id, validity, bounding box and extensible-storage entity. Each method unwraps its
 * adapter argument with ToRevit and wraps the Revit result in a new adapter.
 */
#nullable enable
using Autodesk.Revit.DB;
using System.Diagnostics.CodeAnalysis;
using System;
using IEntity = Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage.IEntity;
using RevitSchema = Autodesk.Revit.DB.ExtensibleStorage.Schema;
using RevitEntity = Autodesk.Revit.DB.ExtensibleStorage.Entity;
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB;

[ExcludeFromCodeCoverage]
public class ViewFamilyTypeAdapter : RevitAdapter<ViewFamilyType>, IViewFamilyType
{
  public ViewFamilyTypeAdapter(ViewFamilyType instance)
    : base(instance) {}

  /// <summary>
  /// True only when the family is ThreeDimensional; such a type is the kind
  /// View3DFactory.CreateIsometric takes as its view family type.
  /// </summary>
  public bool
  IsThreeDimensional => Instance.ViewFamily == ViewFamily.ThreeDimensional;

  /// <inheritdoc />
  public IElementId Id => new ElementIdAdapter( Instance.Id );

  /// <inheritdoc />
  public bool IsValidObject => Instance.IsValidObject;

  /// <summary>
  /// Bounding box of this type element in the given view.
  /// </summary>
  public IBoundingBoxXYZ get_BoundingBox( IView view )
  {
    // The view is checked before it is unwrapped, so a null fails with the parameter name.
    if ( view == null ) {
      throw new ArgumentNullException( nameof( view )) ;
    }

    var revitView = view.ToRevit<View>();
    // The Revit result is wrapped below without a null check.
    var boundingBoxXyz = Instance.get_BoundingBox( revitView );

    return new BoundingBoxXYZAdapter( boundingBoxXyz );
  }

  /// <summary>
  /// Reads this type's extensible-storage entity for the given schema.
  /// </summary>
  public IEntity GetEntity( ISchema schema )
  {
    // The schema is checked before ToRevit, so a null fails with the parameter name.
    if ( schema == null ) {
      throw new ArgumentNullException( nameof( schema ) );
    }

    var revitSchema = schema.ToRevit<RevitSchema>();
    var entity = Instance.GetEntity( revitSchema );
    return new EntityAdapter( entity );
  }
  
}
