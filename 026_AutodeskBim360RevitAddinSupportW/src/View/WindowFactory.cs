/*
 * Creates a window through the content control factory, so it gets injected dependencies, the
 * inherited service provider and its viewmodel. The window is then wrapped as an IWpfWindow so
 * callers can use Show or ShowModal.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Autodesk.Bim360.Revit.Addin.Support.Wpf;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Wpf.View;

[ExcludeFromCodeCoverage]
public class WindowFactory : IWindowFactory
{
    private readonly IContentControlFactory _contentControlFactory;

    public WindowFactory(IContentControlFactory contentControlFactory)
    {
        Check.IsNotNull(contentControlFactory, nameof(contentControlFactory));
        _contentControlFactory = contentControlFactory;
    }

    public IWpfWindow CreateWindow<TWindow>(object content, bool setContent = true, bool setDataContext = true)
        where TWindow : Window
    {
        var control = _contentControlFactory.CreateControl<TWindow>(content, setContent, setDataContext);

        return new WpfWindowWrapper<TWindow>(control);
    }
}
