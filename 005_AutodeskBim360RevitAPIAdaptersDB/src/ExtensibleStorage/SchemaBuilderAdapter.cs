/*
 * Fluent wrapper over Revit's SchemaBuilder. Every setter forwards to the wrapped builder and
 * returns this adapter, and Finish builds the Revit schema and wraps it in a SchemaAdapter.
 */
#nullable enable

using RevitStorage = Autodesk.Revit.DB.ExtensibleStorage;
using System.Diagnostics.CodeAnalysis;
using System;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;

[ExcludeFromCodeCoverage]
public class SchemaBuilderAdapter
: RevitAdapter<RevitStorage.SchemaBuilder>, ISchemaBuilder
{
  public SchemaBuilderAdapter( RevitStorage.SchemaBuilder instance )
    : base( instance )
  {
  }

  /// <inheritdoc />
  public ISchemaBuilder SetSchemaName( string schemaName )
  {
    Instance.SetSchemaName( schemaName );
    // Returning this lets calls chain, for example
    // factory.Create(id).SetSchemaName(name).SetVendorId(vendor).AddSimpleField(f,
    // typeof(string)).Finish().
    return this;
  }

  /// <inheritdoc />
  public ISchemaBuilder SetVendorId( string vendorId )
  {
    Instance.SetVendorId( vendorId );
    return this;
  }

  /// <inheritdoc />
  public ISchemaBuilder SetReadAccessLevelPublic()
  {
    // The access levels are fixed: read is always Public and write is always Vendor. No other
    // levels can be set through this adapter.
    Instance.SetReadAccessLevel( RevitStorage.AccessLevel.Public );
    return this;
  }

  /// <inheritdoc />
  public ISchemaBuilder SetWriteAccessLevelVendor()
  {
    Instance.SetWriteAccessLevel( RevitStorage.AccessLevel.Vendor );
    return this;
  }

  /// <inheritdoc />
  public ISchemaBuilder AddSimpleField( string fieldName, Type fieldType )
  {
    // A null name is rejected here, before anything reaches Revit, with the parameter name in the
    // exception.
    if( fieldName == null )
    {
      throw new ArgumentNullException( nameof( fieldName ) );
    }

    Instance.AddSimpleField( fieldName, fieldType );
    return this;
  }

  public ISchema Finish()
  {
    // Finish ends the chain; the result comes back as an ISchema wrapped in a SchemaAdapter.
    var schema = Instance.Finish();
    return new SchemaAdapter( schema );
  }
}
