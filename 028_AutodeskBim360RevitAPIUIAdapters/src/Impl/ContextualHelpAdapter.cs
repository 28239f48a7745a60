/*
 * Wraps a Revit contextual help object behind IContextualHelp, so project code launches help
 * through the adapter, which forwards the call to the wrapped instance.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

[ExcludeFromCodeCoverage]
public class ContextualHelpAdapter : RevitAdapter<Revit.UI.ContextualHelp>, IContextualHelp
{
    public ContextualHelpAdapter(Revit.UI.ContextualHelp instance) : base(instance)
    {
    }

    #region IContextualHelp Members

    public void Launch()
    {
        Instance.Launch();
    }

    #endregion
}
