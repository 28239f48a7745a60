/*
 * Wraps a Revit ribbon push button, passing enabled state, text, tooltip and images straight
 * through, with images kept as WPF ImageSource values, and converting contextual help between the
 * project adapter and Revit's object.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using Autodesk.Bim360.RevitAPI.Adapters;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

[ExcludeFromCodeCoverage]
public class PushButtonAdapter : RevitAdapter<Revit.UI.PushButton>, IPushButton
{
    public PushButtonAdapter(Revit.UI.PushButton instance) : base(instance)
    {
    }

    #region IPushButton Members

    public bool Enabled
    {
        get { return Instance.Enabled; }
        set { Instance.Enabled = value; }
    }

    public string ItemText
    {
        get { return Instance.ItemText; }
        set { Instance.ItemText = value; }
    }

    public string ToolTip
    {
        get { return Instance.ToolTip; }
        set { Instance.ToolTip = value; }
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

    public IContextualHelp GetContextualHelp()
    {
        var revitContextualHelp = Instance.GetContextualHelp();

        // A button with no help gives null rather than an adapter around null.
        if (revitContextualHelp != null)
        {
            return new ContextualHelpAdapter(revitContextualHelp);
        }

        return null;
    }

    public void SetContextualHelp(IContextualHelp contextualHelp)
    {
        // Null is rejected up front; otherwise the adapter is unwrapped to the Revit help object
        // before it is set.
        if (contextualHelp == null)
        {
            throw new ArgumentNullException(nameof(contextualHelp));
        }

        Instance.SetContextualHelp(contextualHelp.ToRevit<Revit.UI.ContextualHelp>());
    }

    #endregion
}
