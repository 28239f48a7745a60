/*
 * Stores an IServiceProvider as an attached property that inherits down the element tree, so a
 * provider set on a window or control is visible from its descendants. RequireServiceProvider is
 * the strict form of GetServiceProvider and throws InvalidOperationException when no provider is
 * in scope.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Autodesk.Bim360.Revit.Addin.Support.Wpf.Model;

namespace Autodesk.Bim360.Revit.Addin.Support.Wpf.View;

[ExcludeFromCodeCoverage]
public static class IocAttached
{
    public static readonly DependencyProperty ServiceProviderProperty = DependencyProperty.RegisterAttached(
        "ServiceProvider",
        typeof(IServiceProvider),
        typeof(IocAttached),
        new FrameworkPropertyMetadata(default(IServiceProvider?), FrameworkPropertyMetadataOptions.Inherits)
    );

    public static IServiceProvider? GetServiceProvider(DependencyObject target)
        => (IServiceProvider?)target.GetValue(ServiceProviderProperty);

    public static void SetServiceProvider(DependencyObject target, IServiceProvider? value)
        => target.SetValue(ServiceProviderProperty, value);

    public static IServiceProvider RequireServiceProvider(DependencyObject target)
        => GetServiceProvider(target) ?? throw new InvalidOperationException($"Missing service provider for {nameof(RequireServiceProvider)}");
}
