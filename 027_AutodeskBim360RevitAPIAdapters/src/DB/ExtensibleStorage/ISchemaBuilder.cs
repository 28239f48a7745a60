/*
 * Builds a schema step by step: each setter and AddSimpleField return a builder so calls can be
 * chained, and Finish yields the resulting ISchema, while AccessLevel lists the read and write
 * levels the builder accepts.
 */
using System;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;

public interface ISchemaBuilder : IRevitAdapter
{
    ISchemaBuilder AddSimpleField(string fieldName, Type fieldType);
    ISchema Finish();
    ISchemaBuilder SetReadAccessLevel(AccessLevel readAccessLevel);
    ISchemaBuilder SetSchemaName(string schemaName);
    ISchemaBuilder SetVendorId(string vendorId);
    ISchemaBuilder SetWriteAccessLevel(AccessLevel writeAccessLevel);
}

public enum AccessLevel
{
    /// <summary>
    /// Public is fixed at 0, so Vendor and Application follow as 1 and 2.
    /// </summary>
    Public = 0,
    Vendor,
    Application,
}
