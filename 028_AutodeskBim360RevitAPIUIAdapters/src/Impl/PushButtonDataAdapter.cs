/*
 * Wraps the Revit description used to create a push button, so project code can set its
 * availability class name, images, tooltip and help before RibbonPanelAdapter adds it; each
 * property reads and writes the Revit object directly.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using Autodesk.Bim360.RevitAPI.Adapters;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

[ExcludeFromCodeCoverage]
public class PushButtonDataAdapter : RevitAdapter<Revit.UI.PushButtonData>, IPushButtonData
{
    public PushButtonDataAdapter(Revit.UI.PushButtonData instance) : base(instance)
    {
    }

    #region IPushButtonData Members

    public string AvailabilityClassName
    {
        get { return Instance.AvailabilityClassName; }
        set { Instance.AvailabilityClassName = value; }
    }

    public ImageSource Image
    {
        get { return Instance.Image; }
        set { Instance.Image = value; }
    }

    public ImageSource LargeImage
    {
        get { return Instance.LargeImage; }
        set { Instance.LargeImage = value; }
    }


    public string ToolTip
    {
        get { return Instance.ToolTip; }
        set { Instance.ToolTip = value; }
    }

    public void SetContextualHelp(IContextualHelp contextualHelp)
    {
        // Unlike the pane setup data's help setter, null is refused with ArgumentNullException
        // rather than assigned.
        if (contextualHelp == null)
        {
            throw new ArgumentNullException(nameof(contextualHelp));
        }

        Instance.SetContextualHelp(contextualHelp.ToRevit<Revit.UI.ContextualHelp>());
    }

    #endregion
}
