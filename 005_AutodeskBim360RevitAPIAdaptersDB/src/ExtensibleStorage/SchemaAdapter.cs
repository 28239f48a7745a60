/*
 * Wraps a Revit extensible-storage Schema. GetField looks a field up by name and wraps the result
 * in a new FieldAdapter, which EntityAdapter.Get can then unwrap.
 */
using System.Diagnostics.CodeAnalysis;

#pragma warning disable SA1812, S1144
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;

[ExcludeFromCodeCoverage]
public class SchemaAdapter : RevitAdapter<Revit.DB.ExtensibleStorage.Schema>,
 ISchema
{
  public SchemaAdapter( Revit.DB.ExtensibleStorage.Schema instance )
    : base( instance )
  {
  }

  public IField GetField( string name )
  {
    var revitField = Instance.GetField( name );

    return new FieldAdapter( revitField );
  }
}
