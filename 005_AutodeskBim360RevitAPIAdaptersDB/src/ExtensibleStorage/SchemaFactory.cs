/*
 * Looks up a registered Revit extensible-storage schema by GUID and wraps it in a SchemaAdapter
 * when one is found.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage.Impl;
using RevitSchema = Autodesk.Revit.DB.ExtensibleStorage.Schema;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;

[ExcludeFromCodeCoverage]
public class SchemaFactory : ISchemaFactory
{
  /// <inheritdoc />
  public ISchema? Lookup( Guid schemaId )
  {
    var revitSchema = RevitSchema.Lookup( schemaId );
    // A null from Revit is passed on as null rather than wrapped, so callers must check the
    // nullable result.
    if( revitSchema == null )
    {
      return null;
    }

    return new SchemaAdapter( revitSchema );
  }
}
