/*
 * Starts a schema definition by creating a Revit SchemaBuilder for the given GUID and returning it
 * wrapped for fluent use.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using RevitSchemaBuilder = Autodesk.Revit.DB.ExtensibleStorage.SchemaBuilder;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;

[ExcludeFromCodeCoverage]
public class SchemaBuilderFactory : ISchemaBuilderFactory
{
  /// <inheritdoc />
  public ISchemaBuilder Create(Guid guid)
  {
    var schemaBuilder = new RevitSchemaBuilder( guid );
    return new SchemaBuilderAdapter( schemaBuilder );
  }
}
