using Autodesk.Bim360.RevitAPIUI.Adapters;
namespace Autodesk.Bim360.Revit.Issues.Addin.UI;

public interface IIssuesPane : IRiaDockablePane
{
    // Note: Methods here are public visibility so that they can be called by external commands.
    void RefreshOrReload();

    void Refresh();
}
