/*
 * Wraps a Revit extensible-storage Field as IField; EntityAdapter.Get unwraps it again.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;

[ExcludeFromCodeCoverage]
public class FieldAdapter : RevitAdapter<Revit.DB.ExtensibleStorage.Field>,
 IField
{
  public FieldAdapter( Revit.DB.ExtensibleStorage.Field instance )
    : base( instance )
  {
  }
}
