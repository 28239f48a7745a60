/*
 * Adds push buttons to a Revit ribbon panel from project button data: the data is unwrapped to
 * Revit's form, the new item is cast to a Revit push button, and that button is returned wrapped
 * in a PushButtonAdapter.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

[ExcludeFromCodeCoverage]
public class RibbonPanelAdapter : RevitAdapter<Revit.UI.RibbonPanel>, IRibbonPanel
{
    public RibbonPanelAdapter(Revit.UI.RibbonPanel instance) : base(instance)
    {
    }

    #region IRibbonPanel Members

    public IPushButton AddItem(IPushButtonData itemData)
    {
        if (itemData == null)
        {
            throw new ArgumentNullException(nameof(itemData));
        }

        var revitItem = (Revit.UI.PushButton)Instance.AddItem(itemData.ToRevit<Revit.UI.PushButtonData>());

        return new PushButtonAdapter(revitItem);
    }

    #endregion
}
