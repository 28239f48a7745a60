using System.Windows;

namespace Autodesk.Bim360.Revit.Addin.Support.Wpf.View;

/// <summary>
/// Defines a component capable of setting a window's owner based on the window's current ownership context object
/// </summary>
public interface IWindowOwnerProvider
{
    /// <summary>
    /// Sets the owner of the target window based on the specified <see cref="DependencyObject"/> instance.
    /// </summary>
    /// <param name="target">The window whose owner is set.</param>
    /// <param name="source">The <see cref="DependencyObject"/> instance to search its visual tree for an owning view.</param>
    void SetWindowOwner(Window target, DependencyObject? source);

    /// <summary>
    /// Determines the handle of the owning window to the specified source
    /// </summary>
    /// <param name="source">The object to lookup the owning window</param>
    /// <returns>The handle to the window identified by either the source's window or the main Revit window</returns>
    nint GetWindowOwnerHandle(DependencyObject? source);
}
