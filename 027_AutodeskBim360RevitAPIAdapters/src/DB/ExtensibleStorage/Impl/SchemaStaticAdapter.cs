/*
 * Exposes Revit's static Schema.Lookup through ISchemaStatic and returns null, not an adapter,
 * when Revit finds no schema for the id.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage.Impl;

[ExcludeFromCodeCoverage]
public class SchemaStaticAdapter : ISchemaStatic
{
    public ISchema Lookup(Guid schemaId)
    {
        var schema = Autodesk.Revit.DB.ExtensibleStorage.Schema.Lookup(schemaId);
        return schema == null ? null : new SchemaAdapter(schema);
    }
}
