using System;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage
{
    /// <summary>
    /// Factory interface for creating SchemaBuilder
    /// </summary>
    public interface ISchemaBuilderFactory
    {
        ISchemaBuilder Create(Guid guid);
    }
}
