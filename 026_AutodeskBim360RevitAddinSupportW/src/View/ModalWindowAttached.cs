/*
 * Keeps a window's DialogResult in step with a bindable Result property. A viewmodel can close a
 * dialog by setting Result and can learn how the dialog closed. Result defaults to false and binds
 * two-way, so changes flow from the viewmodel to the window and back again.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Autodesk.Bim360.Revit.Addin.Support.Wpf.Model;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Wpf.View;

[ExcludeFromCodeCoverage]
public static class ModalWindowAttached
{
    public static readonly DependencyProperty ResultProperty = DependencyProperty.RegisterAttached(
        "Result",
        typeof(bool?),
        typeof(ModalWindowAttached),
        new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, ResultChanged)
    );

    public static bool? GetResult(DependencyObject target)
        => (bool?)target.GetValue(ResultProperty);

    public static void SetResult(DependencyObject target, bool? value)
        => target.SetValue(ResultProperty, value);

    private static void ResultChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
    {
        var window = (target as Window) ?? Window.GetWindow(target);
        if (window is null)
        {
            // When designing, the target may have not be part of a window hierarchy

            return;
        }

        var oldValue = (bool?)e.OldValue;
        var newValue = (bool?)e.NewValue;
        // Moving from false to null attaches a one-shot Closed handler. However the window closes,
        // its final DialogResult is then copied back into Result, and the handler removes itself.
        if (newValue is null && oldValue is false)
        {
            // Handling Window.Closed here because I found it hard to detect if somebody clicked the X button for the window.

            window.Closed += WindowClosed;
        }

        // The comparison skips redundant writes, such as the write-back from WindowClosed. Setting
        // DialogResult on a window shown with ShowDialog closes it.
        if (window.DialogResult != newValue)
        {
            window.DialogResult = newValue;
        }
    }

    private static void WindowClosed(object? sender, EventArgs e)
    {
        Check.IsNotNull(sender, nameof(sender));

        var window = (Window)sender;
        SetResult(window, window.DialogResult);
        window.Closed -= WindowClosed;
    }
}
