/*
 * Non-generic view adapter that fixes ViewAdapterBase's type argument to the plain Revit View.
 */
using System.Diagnostics.CodeAnalysis;
namespace Autodesk.Bim360.RevitAPI.Adapters.DB;

[ExcludeFromCodeCoverage]
public class ViewAdapter : ViewAdapterBase<Revit.DB.View>
{
  public ViewAdapter( Revit.DB.View instance ) 
    : base( instance )
  {
  }
}
