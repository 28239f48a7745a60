/*
 * Wraps a Revit extensible-storage Schema, exposing its GUID and its fields by name.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage.Impl;

[ExcludeFromCodeCoverage]
public class SchemaAdapter : RevitAdapter<Autodesk.Revit.DB.ExtensibleStorage.Schema>, ISchema
{
    public SchemaAdapter(Autodesk.Revit.DB.ExtensibleStorage.Schema instance) : base(instance) { }

    public Guid GUID => Instance.GUID;


    public IField GetField(string name)
    {
        // Unlike SchemaStaticAdapter.Lookup, this wraps the Revit result without testing it for
        // null.
        var field = Instance.GetField(name);
        return new FieldAdapter(field);
    }
}
