/*
 * Starts a schema builder for the given GUID.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;
using System;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories.ExtensibleStorage;

public interface ISchemaBuilderFactory
{
    ISchemaBuilder Create(Guid guid);
}
