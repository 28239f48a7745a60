using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Bim360.Revit.Addin.Support.Wpf.View;

/// <summary>
/// Provides MVVM Content controls (Page, Frame, Window, or UserControl) objects
/// </summary>
public interface IContentControlFactory
{
    /// <summary>
    /// Factory method for creating a Page control
    /// </summary>
    /// <typeparam name="TContentControl">The content control (Page) to create</typeparam>
    /// <param name="content">The DataContext object associated with the content control</param>
    /// <param name="setContent">True to set the content object as the Content of the control, false to not set it</param>
    /// <param name="setDataContext">True to associate the DataContext with the content control, false to not associate</param>
    /// <returns>The created control</returns>
    TContentControl CreatePage<TContentControl>(object content, bool setContent = true, bool setDataContext = true)
        where TContentControl : Page;

    /// <summary>
    /// Factory method for creating any derived <see cref="ContentControl"/> instance.
    /// </summary>
    /// <typeparam name="TContentControl">The content control to create</typeparam>
    /// <param name="content">The DataContext object associated with the content control</param>
    /// <param name="setContent">True to set the content object as the Content of the control, false to not set it</param>
    /// <param name="setDataContext">True to associate the DataContext with the content control, false to not associate</param>
    /// <returns>The created control</returns>
    TContentControl CreateControl<TContentControl>(object content, bool setContent = true, bool setDataContext = true)
        where TContentControl : ContentControl;
}
