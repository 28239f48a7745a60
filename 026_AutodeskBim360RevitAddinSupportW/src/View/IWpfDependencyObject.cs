using System.Windows;

namespace Autodesk.Bim360.Revit.Addin.Support.Wpf.View;

/// <summary>
/// Wrapper interface that provides access to the underlying WPF dependency pbject
/// </summary>
public interface IWpfDependencyObject
{
    DependencyObject RealObject { get; }
}
