using System.Windows;

namespace Autodesk.Bim360.Revit.Addin.Support.Wpf.View;

/// <summary>
/// Provides a method of creating a Window and its associated viewmodel
/// </summary>
public interface IWindowFactory
{
    /// <summary>
    /// Creates a window with the specified viewmodel as its DataContext
    /// </summary>
    /// <typeparam name="TWindow">The window to create</typeparam>
    /// <param name="content">The viewmodel to be associated with the Window DataContext</param>
    /// <param name="setContent">true to set the content element of the window to the viewmodel instance</param>
    /// <param name="setDataContext">true to set the DataContext element of the window to the viewmodel instance</param>
    /// <returns>The constructed window</returns>
    IWpfWindow CreateWindow<TWindow>(object content, bool setContent = true, bool setDataContext = true)
        where TWindow : Window;
}
