/*
 * Carries a modal request to the view; handlers set Handled and ModalResult.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Addin.Support.Wpf.ViewModel;

[ExcludeFromCodeCoverage]
public class ModalWindowBridgeEventArgs<TResult> : EventArgs
{
    public bool Handled { get; set; }

    public TResult? ModalResult { get; set; }
}
