/*
 * Finds an existing schema from its GUID rather than from an ISchema instance.
 */
using System;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;

public interface ISchemaStatic
{
    ISchema Lookup(Guid schemaId);
}
