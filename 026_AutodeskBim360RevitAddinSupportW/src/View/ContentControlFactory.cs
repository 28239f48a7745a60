/*
 * Builds WPF Pages and ContentControls through the service provider, so their constructors receive
 * injected dependencies. It then attaches that provider to the control and can use the given
 * viewmodel as DataContext and Content. Both public methods go through CreateControlShared; they
 * differ only in their type constraint and in the control type whose Content they set.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Bim360.Revit.Addin.Support.Wpf;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Wpf.View;

[ExcludeFromCodeCoverage]
public class ContentControlFactory : IContentControlFactory
{
    private readonly IServiceProvider _serviceProvider;

    public ContentControlFactory(IServiceProvider serviceProvider)
    {
        Check.IsNotNull(serviceProvider, nameof(serviceProvider));
        _serviceProvider = serviceProvider;
    }

    public TContentControl CreatePage<TContentControl>(object content, bool setContent = true, bool setDataContext = true)
        where TContentControl : Page
    {
        var page = CreateControlShared<TContentControl>(content, setDataContext);

        // With the defaults, CreatePage<P>(vm) leaves vm as both DataContext and Content. A null
        // content sets neither, whatever the flags say.
        if (content is not null && setContent)
        {
            page.Content = content;
        }

        return page;
    }

    public TContentControl CreateControl<TContentControl>(object content, bool setContent = true, bool setDataContext = true)
        where TContentControl : ContentControl
    {
        var control = CreateControlShared<TContentControl>(content, setDataContext);

        if (content is not null && setContent)
        {
            control.Content = content;
        }

        return control;
    }

    private TContentControl CreateControlShared<TContentControl>(object content, bool setDataContext)
        where TContentControl : FrameworkElement
    {
        // Passing a ServiceProvider this way allows additional constructor-injection instances in the content control view-model
        var control = _serviceProvider.Create<TContentControl>();
        // The attached property inherits, so descendants of this control see the same provider.
        // HelpAttached relies on this to resolve IHelpLauncher from nested elements.
        IocAttached.SetServiceProvider(control, _serviceProvider);

        if (content is not null && setDataContext)
        {
            control.DataContext = content;
        }

        return control;
    }
}
