namespace Autodesk.Bim360.Revit.Addin.Support.Wpf.ViewModel;

/// <summary>
/// Defines an eventing bridge between a viewmodel and its view
/// </summary>
public interface IModalWindowBridge<TEventArgs, out TResult>
    where TEventArgs : ModalWindowBridgeEventArgs<TResult>
{
    TResult? RaiseShowWindow();

    event EventHandler<TEventArgs>? ShowWindow;
}
