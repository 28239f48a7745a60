using Autodesk.Bim360.RevitAPIUI.Adapters;
namespace Autodesk.Bim360.Revit.Issues.Addin.UI;

public interface IRiaDockabledPaneDataConfigurator
{
    /// <summary>
    /// Configure the IDockablePaneProviderData appropriately for the client.
    /// </summary>
    /// <param name="data">Data transfer object containing pertinent information.</param>
    /// <param name="minimumWidth">Minimum width of the pane, in pixels.</param>
    void Configure(IDockablePaneProviderData data, int minimumWidth);
}
