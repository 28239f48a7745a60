/*
 * Lets XAML tag an element with a help context id, so the Help command opens that topic. Setting
 * ContextId adds one shared CommandBinding for ApplicationCommands.Help to the element. When the
 * command runs, the id is read back and passed to the IHelpLauncher resolved from the provider
 * that IocAttached supplies.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using Autodesk.Bim360.Revit.Addin.Support.Wpf.Model;
using Microsoft.Extensions.DependencyInjection;

namespace Autodesk.Bim360.Revit.Addin.Support.Wpf.View;

[ExcludeFromCodeCoverage]
public static class HelpAttached
{
    public static readonly DependencyProperty ContextIdProperty = DependencyProperty.RegisterAttached(
        "ContextId",
        typeof(string),
        typeof(HelpAttached),
        new FrameworkPropertyMetadata(default(string), ContextIdChanged)
    );

    private static readonly CommandBinding Binding = new(ApplicationCommands.Help, CommandBindingExecuted);

    [AttachedPropertyBrowsableForType(typeof(UIElement))]
    public static string GetContextId(DependencyObject target)
        => (string)target.GetValue(ContextIdProperty);

    [AttachedPropertyBrowsableForType(typeof(UIElement))]
    public static void SetContextId(DependencyObject target, string value)
        => target.SetValue(ContextIdProperty, value);

    private static void ContextIdChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
    {
        var uiElement = (UIElement)target;
        var newId = (string)e.NewValue;
        var oldId = (string)e.OldValue;

        // Changing "a" to "b" removes the binding and then adds it again, so the element holds it
        // only once. Setting null or whitespace only removes it. A target that is not a UIElement
        // throws InvalidCastException at the cast above.
        if (!string.IsNullOrWhiteSpace(oldId))
        {
            uiElement.CommandBindings.Remove(Binding);
        }

        if (!string.IsNullOrWhiteSpace(newId))
        {
            uiElement.CommandBindings.Add(Binding);
        }
    }

    private static void CommandBindingExecuted(object sender, ExecutedRoutedEventArgs e)
    {
        var uiElement = (UIElement)sender;
        var helpContextId = GetContextId(uiElement);
        if (helpContextId is null)
        {
            return;
        }

        var provider = IocAttached.GetServiceProvider(uiElement);

        // Without a provider the event stays unhandled, so the Help command keeps routing to
        // ancestor elements.
        if (provider is not null)
        {
            var launcher = provider.GetRequiredService<IHelpLauncher>();
            launcher.Launch(helpContextId);
            e.Handled = true;
        }
    }
}
