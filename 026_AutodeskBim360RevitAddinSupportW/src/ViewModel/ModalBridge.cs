/*
 * Lets a viewmodel ask its view to show a modal window by raising ShowWindow. It then reads back
 * the result that the view stores in the event args.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Addin.Support.Wpf.ViewModel;

[ExcludeFromCodeCoverage]
public abstract class ModalBridge<TEventArgs, TResult> : IModalWindowBridge<TEventArgs, TResult>
    where TEventArgs : ModalWindowBridgeEventArgs<TResult>
{
    public abstract TResult? RaiseShowWindow();

    protected TResult? RaiseShowWindow(TEventArgs args)
    {
        if (ShowWindow is null)
        {
            throw new InvalidOperationException("Failed to correctly set up folder selector view bridge eventing");
        }

        ShowWindow(this, args);

        // A subscriber must set Handled; otherwise this throws instead of returning a default
        // result.
        if (!args.Handled)
        {
            throw new InvalidOperationException("Failed to correctly set up folder selector view bridge weak eventing");
        }

        return args.ModalResult;
    }

    public event EventHandler<TEventArgs>? ShowWindow;
}
