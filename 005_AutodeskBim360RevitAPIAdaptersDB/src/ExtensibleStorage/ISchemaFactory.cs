using System;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage
{
    /// <summary>
    /// Factory interface for looking up Schema
    /// </summary>
    public interface ISchemaFactory
    {
        ISchema Lookup(Guid schemaId);
    }
}
