/*
 * Describes a stored-data schema by its GUID and resolves its fields by name for entity reads.
 */
using System;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;

public interface ISchema : IRevitAdapter
{
    Guid GUID { get; }
    IField GetField(string name);
}
