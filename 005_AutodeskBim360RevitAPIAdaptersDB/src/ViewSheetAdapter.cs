/*
 * Adds sheet-number get and set access on top of the shared view adapter members for a Revit
 * ViewSheet.
 */
#nullable enable
using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB;

[ExcludeFromCodeCoverage]
public class ViewSheetAdapter : ViewAdapterBase<ViewSheet>, IViewSheet
{
  public ViewSheetAdapter( ViewSheet instance ) :
    base( instance )
  {
  }

  /// <inheritdoc />
  public string SheetNumber
  {
    get => Instance.SheetNumber;
    set => Instance.SheetNumber = value;
  }
}
