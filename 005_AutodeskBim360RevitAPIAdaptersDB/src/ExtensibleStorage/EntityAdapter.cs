/*
 * Wraps a Revit extensible-storage Entity. Get unwraps an IField and reads a typed value; Set
 * addresses the field by name instead.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;

[ExcludeFromCodeCoverage]
public class EntityAdapter : RevitAdapter<Revit.DB.ExtensibleStorage.Entity>,
 IEntity
{
  public EntityAdapter( Revit.DB.ExtensibleStorage.Entity instance )
    : base( instance )
  {
  }

  public Guid SchemaGUID => Instance.SchemaGUID;

  public T Get<T>( IField field )
  {
    // The null check runs before ToRevit, so a null field fails with an ArgumentNullException that
    // names the parameter.
    if ( field == null ) {
      throw new ArgumentNullException( nameof( field ) );
    }

    var revitField = field.ToRevit<Revit.DB.ExtensibleStorage.Field>();

    var value = Instance.Get<T>( revitField );
    return value;
  }

  /// <inheritdoc />
  public void Set<T>( string fieldName, T value )
  {
    // Set takes a field name rather than an IField, so nothing is unwrapped here.
    Instance.Set( fieldName, value );
  }
}
