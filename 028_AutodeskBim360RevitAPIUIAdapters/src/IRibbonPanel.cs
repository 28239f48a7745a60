namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Provides access to the RibbonPanel class.
/// </summary>
public interface IRibbonPanel : IRevitAdapter
{
    /// <summary>
    /// Creates a push button with the information supplied within the item data.
    /// </summary>
    /// <param name="itemData">Information for a push button.</param>
    /// <returns>The newly created push button.</returns>
    IPushButton AddItem(IPushButtonData itemData);
}
