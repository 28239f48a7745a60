/*
 * Wraps a Revit extensible-storage Field as IField; SchemaAdapter.GetField returns it, and
 * EntityAdapter.Get converts it back.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage.Impl;

[ExcludeFromCodeCoverage]
public class FieldAdapter : RevitAdapter<Autodesk.Revit.DB.ExtensibleStorage.Field>, IField
{
    public FieldAdapter(Autodesk.Revit.DB.ExtensibleStorage.Field instance) : base(instance) { }
}
