/*
 * Wraps Revit's SchemaBuilder in a fluent interface. AddSimpleField and each setter forward to
 * Revit and return this same adapter, so calls can be chained. Finish builds the schema and wraps
 * it in a new SchemaAdapter. EnumConverter maps the read and write access levels from the adapter
 * AccessLevel enum to Revit's.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.Helpers;
using Autodesk.Extensions;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage.Impl;

[ExcludeFromCodeCoverage]
public class SchemaBuilderAdapter : RevitAdapter<Autodesk.Revit.DB.ExtensibleStorage.SchemaBuilder>, ISchemaBuilder
{
    public SchemaBuilderAdapter(Autodesk.Revit.DB.ExtensibleStorage.SchemaBuilder instance) : base(instance) { }

    public ISchemaBuilder AddSimpleField(string fieldName, Type fieldType)
    {
        // Only fieldName is checked; fieldType goes to Revit as given.
        Check.IsNotNull(fieldName, nameof(fieldName));

        Instance.AddSimpleField(fieldName, fieldType);

        return this;
    }

    public ISchema Finish()
    {
        // Finish ends the chain, because it returns a SchemaAdapter and not this builder.
        var schema = Instance.Finish();
        return new SchemaAdapter(schema);
    }

    public ISchemaBuilder SetReadAccessLevel(AccessLevel readAccessLevel)
    {
        Instance.SetReadAccessLevel(EnumConverter.Convert<AccessLevel, Autodesk.Revit.DB.ExtensibleStorage.AccessLevel>(readAccessLevel));
        return this;
    }

    public ISchemaBuilder SetSchemaName(string schemaName)
    {
        // Schema name and vendor id are passed to Revit without a check here.
        Instance.SetSchemaName(schemaName);
        return this;
    }

    public ISchemaBuilder SetVendorId(string vendorId)
    {
        Instance.SetVendorId(vendorId);
        return this;
    }

    public ISchemaBuilder SetWriteAccessLevel(AccessLevel writeAccessLevel)
    {
        Instance.SetWriteAccessLevel(EnumConverter.Convert<AccessLevel, Autodesk.Revit.DB.ExtensibleStorage.AccessLevel>(writeAccessLevel));
        return this;
    }
}
