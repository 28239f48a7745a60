using Autodesk.Bim360.RevitAPIUI.Adapters;
namespace Autodesk.Bim360.Revit.Issues.Addin.UI;

/// <summary>
/// The object that is assigned to the IDockablePaneProviderData.FrameworkElement
/// property. This interface can be used to tell the IssuesPane instance to update its data
/// if need be.
/// </summary>
public interface IPanePage
{
    void SetFrameworkElement(IDockablePaneProviderData data);
}
