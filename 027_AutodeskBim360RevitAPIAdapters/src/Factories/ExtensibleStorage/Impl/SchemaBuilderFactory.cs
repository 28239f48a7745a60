/*
 * Starts a new Revit SchemaBuilder for the given Guid and returns it wrapped as an ISchemaBuilder.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage.Impl;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories.ExtensibleStorage.Impl;

[ExcludeFromCodeCoverage]
public class SchemaBuilderFactory : ISchemaBuilderFactory
{
    public ISchemaBuilder Create( Guid guid )
    {
        var instance = new SchemaBuilder( guid );

        return new SchemaBuilderAdapter( instance );
    }
}
