/*
 * Shows a wrapped window after asking the owner provider to set its owner from the source element.
 * A null source passes null, which WindowOwnerProvider turns into the Revit main window fallback.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Wpf.View;

[ExcludeFromCodeCoverage]
public class WpfWindowWrapper<TWindow> : IWpfWindow
    where TWindow : Window
{
    private readonly TWindow _window;

    public WpfWindowWrapper(TWindow window)
    {
        Check.IsNotNull(window, nameof(window));
        _window = window;
    }

    public void Show(IWindowOwnerProvider provider, IWpfDependencyObject source)
    {
        provider.SetWindowOwner(_window, source?.RealObject);
        _window.Show();
    }

    public bool? ShowModal(IWindowOwnerProvider provider, IWpfDependencyObject source)
    {
        provider.SetWindowOwner(_window, source?.RealObject);

        try
        {
            return _window.ShowDialog();
        }
        catch (Exception) when (CloseDialogOnException(_window))
        {
            throw;
        }
    }

    /// <summary>
    /// Runs as an exception filter: it closes the window and returns false. Nothing is caught, so
    /// the original exception propagates with its stack intact.
    /// </summary>
    private bool CloseDialogOnException(Window window)
    {
        window.Close();
        return false;
    }
}
