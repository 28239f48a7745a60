/*
 * Wraps a Revit extensible-storage Entity, reading typed values by IField and writing them by
 * field name.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Extensions;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage.Impl;

[ExcludeFromCodeCoverage]
public class EntityAdapter : RevitAdapter<Autodesk.Revit.DB.ExtensibleStorage.Entity>, IEntity
{
    public EntityAdapter(Autodesk.Revit.DB.ExtensibleStorage.Entity instance) : base(instance) { }

    public Guid SchemaGUID => Instance.SchemaGUID;

    public T Get<T>(IField field)
    {
        // Get checks the field and converts it to Revit's Field before the typed read; Set has no
        // check and passes fieldName and value straight to Revit.
        Check.IsNotNull(field, nameof(field));

        var f = field.ToRevit<Autodesk.Revit.DB.ExtensibleStorage.Field>();

        return Instance.Get<T>(f);
    }

    public void Set<T>(string fieldName, T value)
    {
        Instance.Set(fieldName, value);
    }
}
