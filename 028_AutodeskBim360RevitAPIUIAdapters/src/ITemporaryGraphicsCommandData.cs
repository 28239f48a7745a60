using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Contains the data needed for a temporary graphics command.
/// </summary>
public interface ITemporaryGraphicsCommandData : IRevitAdapter
{
    /// <summary>
    /// Gets the Document being targeted.
    /// </summary>
    IDocument Document { get; }

    /// <summary>
    /// Gets an index that identifies the menu item that the user clicked to activate this temporary graphics command.
    /// </summary>
    int Index { get; }
}
