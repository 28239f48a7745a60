/*
 * Holds a non-null DependencyObject behind IWpfDependencyObject so view elements can be passed
 * through the abstraction. The constructor rejects null.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Wpf.View;

[ExcludeFromCodeCoverage]
public class WpfDependencyObjectWrapper : IWpfDependencyObject
{
    public WpfDependencyObjectWrapper(DependencyObject realDependencyObject)
    {
        Check.IsNotNull(realDependencyObject, nameof(realDependencyObject));
        RealObject = realDependencyObject;
    }
    public DependencyObject RealObject { get; }
}
