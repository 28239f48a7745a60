/*
 * Generic base for Revit view adapters. T is constrained to View, so a derived type such as a
 * sheet adapter gets typed access through Instance while sharing these members. The owning
 * document goes through a per-instance adapter cache. Id and the direction vectors build a new
 * adapter on every read, and GetEntity and the bounding-box methods unwrap their arguments with
 * ToRevit before calling Revit.
 */
#nullable enable

using Autodesk.Revit.DB;
using System.Diagnostics.CodeAnalysis;
using System;
using IEntity = Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage.IEntity;
using RevitSchema = Autodesk.Revit.DB.ExtensibleStorage.Schema;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB;

[ExcludeFromCodeCoverage]
public class ViewAdapterBase<T> : RevitAdapter<T>, IView where T : Revit.DB.View
{
  public ViewAdapterBase( T instance ) : base( instance )
  {
    // Created per adapter instance, so two adapters over the same view do not share a cache.
    _documentAdapterCache = new
    AdapterCache<Autodesk.Revit.DB.Document, IDocument>( d => new DocumentAdapter( d ) );
  }

  /// <summary>
  /// Reads go through the cache's factory, which builds a DocumentAdapter, rather than constructing
  /// one directly.
  /// </summary>
  public IDocument Document => _documentAdapterCache.GetOrAdd( Instance.Document );

  /// <inheritdoc />
  public IElementId Id => new ElementIdAdapter( Instance.Id );

  /// <inheritdoc />
  public IXYZ RightDirection
  {
    // A new XYZAdapter is built on every get.
    get => new XYZAdapter( Instance.RightDirection );
  }

  /// <inheritdoc />
  public IXYZ ViewDirection => new XYZAdapter( Instance.ViewDirection );

  /// <inheritdoc />
  public bool IsValidObject => Instance.IsValidObject;

  /// <inheritdoc />
  public string Name
  {
    get => Instance.Name;
    set => Instance.Name = value;
  }

  /// <inheritdoc />
  public bool Is3D => Instance is View3D;

  /// <inheritdoc />
  public IEntity GetEntity( Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage.ISchema schema )
  {
    // Checked before ToRevit, so a null schema fails with the parameter name.
    if( schema == null )
    {
      throw new ArgumentNullException( nameof( schema ) );
    }

    var revitSchema = schema.ToRevit<RevitSchema>();

    // The result is wrapped in an EntityAdapter without a null check.
    var entity = Instance.GetEntity( revitSchema );
    return new
    Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage.EntityAdapter( entity );
  }

  
  /// <summary>
  /// Bounding box of this view's element as seen in another view, which is unwrapped from IView
  /// first.
  /// </summary>
  public IBoundingBoxXYZ get_BoundingBox(IView view)
  {
    if (view == null)
    {
      throw new ArgumentNullException("view");
    }
    // A new BoundingBoxXYZAdapter wraps whatever Revit returns.
    return new BoundingBoxXYZAdapter(Instance .get_BoundingBox(view.ToRevit<View>()));
  }

  /// <summary>
  /// Uses this view as its own view argument.
  /// </summary>
  public IBoundingBoxXYZ get_BoundingBox()
  {
    // The cast to View relies on ToRevit() returning the wrapped T, which the constraint makes a
    // View.
    return new BoundingBoxXYZAdapter(Instance.get_BoundingBox((View)ToRevit()));
  }

  #region
  /// <summary>
  /// Built in the constructor and never reassigned.
  /// </summary>
  private readonly AdapterCache<Autodesk.Revit.DB.Document, IDocument> _documentAdapterCache;

  #endregion
}
