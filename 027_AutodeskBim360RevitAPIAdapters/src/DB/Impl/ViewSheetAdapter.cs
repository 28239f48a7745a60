/*
 * Wraps a Revit ViewSheet and adds its SheetNumber to the shared ViewAdapterBase members, with
 * reads and writes passed straight through.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

[ExcludeFromCodeCoverage]
public class ViewSheetAdapter : ViewAdapterBase<ViewSheet>, IViewSheet
{
    internal ViewSheetAdapter(ViewSheet instance) : base(instance) { }

    public string SheetNumber
    {
        get => Instance.SheetNumber;
        set => Instance.SheetNumber = value;
    }
}
