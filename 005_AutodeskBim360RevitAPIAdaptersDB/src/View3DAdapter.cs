/*
 * Extends the view adapter with 3D-only operations. The same Revit View3D is held both by the base
 * as a View and in a View3D-typed field, so perspective, isometric, lock and orientation calls
 * need no cast. SetEntity attaches extensible-storage data to the view.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit.DB;
using IEntity = Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage.IEntity;
using RevitEntity = Autodesk.Revit.DB.ExtensibleStorage.Entity;
namespace Autodesk.Bim360.RevitAPI.Adapters.DB;

[ExcludeFromCodeCoverage]
public class View3DAdapter : ViewAdapter, IView3D
{
    public View3DAdapter( View3D instance )
        : base( instance )
    {
        // Kept typed as View3D; it is the same object that the base holds as a plain View.
        _instance3d = instance;
    }

  ///<inheritdoc />

public void SetOrientation( IViewOrientation3D newViewOrientation3D )
  {
    // The orientation is checked before it is unwrapped, so a null fails with the parameter name.
    if ( newViewOrientation3D == null ) {
      throw new ArgumentNullException( nameof( newViewOrientation3D ) );
    }

    // The orientation has to be backed by a Revit ViewOrientation3D, such as one built by
    // ViewOrientation3DFactory.
    _instance3d.SetOrientation( newViewOrientation3D.ToRevit<ViewOrientation3D>() );
  }

  /// <inheritdoc />
  public bool IsPerspective => _instance3d.IsPerspective;
  /// <inheritdoc />
  public bool IsLocked => _instance3d.IsLocked;
  /// <inheritdoc />
  public void ToggleToPerspective()
  {
    _instance3d.ToggleToPerspective();
  }
  /// <inheritdoc />
  public void ToggleToIsometric()
  {
    _instance3d.ToggleToIsometric();
  }
  /// <inheritdoc />
  public bool CanToggleBetweenPerspectiveAndIsometric()
  {
    return _instance3d.CanToggleBetweenPerspectiveAndIsometric();
  }

    /// <summary>
    /// Set once in the constructor and never reassigned.
    /// </summary>
    private readonly View3D _instance3d;

    /// <summary>
    /// Writes through the base Instance, which is the same Revit view as _instance3d.
    /// </summary>
    public void SetEntity( IEntity entity )
    {
      if (  entity == null ) {
        throw new ArgumentNullException( nameof( entity ) );
      }

      var revitEntity = entity.ToRevit<RevitEntity>();
      this.Instance.SetEntity( revitEntity );
    }
}
