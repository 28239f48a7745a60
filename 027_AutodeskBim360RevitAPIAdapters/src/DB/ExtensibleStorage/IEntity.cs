/*
 * Reads and writes typed field values on a stored entity tied to one schema GUID.
 */
using System;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;

public interface IEntity : IRevitAdapter
{
    Guid SchemaGUID { get; }
    /// <summary>
    /// Reading takes an IField, such as one from ISchema.GetField, while writing takes the field
    /// name directly.
    /// </summary>
    FieldType Get<FieldType>(IField field);
    void Set<FieldType>(string fieldName, FieldType value);
}
