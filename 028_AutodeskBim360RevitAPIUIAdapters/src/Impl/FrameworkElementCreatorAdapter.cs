/*
 * Bridges WPF element creators in both directions: the In class lets a project creator be handed
 * to Revit, and the Out class lets a Revit-side creator be used through the project interface.
 * Both forward CreateFrameworkElement to the wrapped object, so the element comes from whichever
 * side supplied the creator, and DockablePaneProviderDataAdapter uses In for its setter and Out
 * for its getter.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Extensions;
using Autodesk.Revit.UI;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

[ExcludeFromCodeCoverage]
public class FrameworkElementCreatorAdapterIn : Revit.UI.IFrameworkElementCreator
{
    readonly IFrameworkElementCreator _instance;

    public FrameworkElementCreatorAdapterIn(IFrameworkElementCreator instance)
    {
        Check.IsNotNull(instance, nameof(instance));

        _instance = instance;
    }

    #region IFrameworkElementCreator Members

    public FrameworkElement CreateFrameworkElement()
    {
        return _instance.CreateFrameworkElement();
    }

    #endregion
}

[ExcludeFromCodeCoverage]
public class FrameworkElementCreatorAdapterOut : RevitAdapter<Revit.UI.IFrameworkElementCreator>, IFrameworkElementCreator
{

    public FrameworkElementCreatorAdapterOut(Revit.UI.IFrameworkElementCreator instance):base(instance)
    {}

    #region IFrameworkElementCreator Members
    
    public FrameworkElement CreateFrameworkElement()
    {
        return Instance.CreateFrameworkElement();
    }

    #endregion
}
