/*
 * Creates a new, empty Revit extensible-storage Entity for a given schema and returns it wrapped
 * in an EntityAdapter.
 */
#nullable enable

using Autodesk.Revit.DB.ExtensibleStorage;
using System.Diagnostics.CodeAnalysis;
using System;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;

[ExcludeFromCodeCoverage]
public class EntityFactory : IEntityFactory
{
  /// <inheritdoc />
  public IEntity Create( ISchema schema )
  {
    // The schema is checked before it is unwrapped, so a null fails with the parameter name.
    if ( schema == null ) {
      throw new ArgumentNullException(nameof( schema) );
    }

    var revitSchema = schema.ToRevit<Revit.DB.ExtensibleStorage.Schema>();

    // The entity is tied to the unwrapped Revit schema.
    var revitEntity = new Revit.DB.ExtensibleStorage.Entity( revitSchema );
    return new EntityAdapter( revitEntity );
  }
}
