namespace Autodesk.Bim360.Revit.Addin.Support.Wpf.View;

/// <summary>
/// Wrapper interface for WPF Window
/// </summary>
public interface IWpfWindow
{
    /// <summary>
    /// Displays a window without blocking part of the application from interacting with the user
    /// </summary>
    /// <param name="provider">The window owner provider</param>
    /// <param name="source">The visual object used to identify the window's visual owner</param>
    void Show(IWindowOwnerProvider provider, IWpfDependencyObject source);

    /// <summary>
    /// Shows the window as a modal dialog window that blocks other parts of the application from interacting with the user
    /// </summary>
    /// <param name="provider">The window owner provider</param>
    /// <param name="source">The visual object used to identify the window's visual owner</param>
    /// <returns>This window's <see cref="System.Windows.Window.DialogResult" /> value</returns>
    bool? ShowModal(IWindowOwnerProvider provider, IWpfDependencyObject source);
}
