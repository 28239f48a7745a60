/*
 * Picks an owner for new windows: the Window that contains the source element when one exists,
 * otherwise the Revit main window handle. A WPF owner is assigned directly. The Revit window is
 * only a native handle, so it is attached through WindowInteropHelper. A null source, or one
 * outside any window, takes the Revit fallback in both methods.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Interop;
using Autodesk.Bim360.Revit.Addin.Support.Wpf.Model;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Wpf.View;

[ExcludeFromCodeCoverage]
internal class WindowOwnerProvider : IWindowOwnerProvider
{
    private readonly IRevitMainWindowAccessor _mainWindowAccessor;

    public WindowOwnerProvider(IRevitMainWindowAccessor mainWindowAccessor)
    {
        Check.IsNotNull(mainWindowAccessor, nameof(mainWindowAccessor));
        _mainWindowAccessor = mainWindowAccessor;
    }

    public void SetWindowOwner(Window target, DependencyObject? source)
    {
        var window = GetCurrentWindow(source);
        if (window is not null)
        {
            target.Owner = window;
        }
        else
        {
            (new WindowInteropHelper(target)).Owner = _mainWindowAccessor.MainWindowHandle;
        }
    }

    public IntPtr GetWindowOwnerHandle(DependencyObject? source)
    {
        var window = GetCurrentWindow(source);
        if (window is not null)
        {
            return (new WindowInteropHelper(window)).Handle;
        }

        return _mainWindowAccessor.MainWindowHandle;
    }

    private static Window? GetCurrentWindow(DependencyObject? source)
        => source is not null ? Window.GetWindow(source) : null;
}
