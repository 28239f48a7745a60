/*
 * Fluent schema builder: each setter returns ISchemaBuilder, so calls chain. Finish ends the chain
 * and yields the built ISchema.
 */
using System;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage
{
    /// <summary>
    /// Interface for SchemaBuilder class
    /// </summary>
    public interface ISchemaBuilder : IRevitAdapter
    {
        ISchemaBuilder SetSchemaName(string schemaName);
        ISchemaBuilder SetVendorId(string vendorId);
        ISchemaBuilder SetReadAccessLevelPublic();
        ISchemaBuilder SetWriteAccessLevelVendor();
        ISchemaBuilder AddSimpleField(string fieldName, Type fieldType);
        ISchema Finish();
    }
}
