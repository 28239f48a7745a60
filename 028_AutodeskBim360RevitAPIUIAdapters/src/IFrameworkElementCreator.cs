using System.Windows;

namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Defines an object that can create a Framework Element.
/// </summary>
public interface IFrameworkElementCreator
{
    /// <summary>
    /// Implementation of creation a new Framework Element.
    /// </summary>
    /// <returns>The Framework Element.</returns>
    FrameworkElement CreateFrameworkElement();
}
