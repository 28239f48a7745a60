/*
 * Adapts Revit's pane setup data so a provider can set content, help, initial state and default
 * visibility through project interfaces. Getters build a new adapter over the current Revit value
 * on every read, and setters unwrap or wrap the given value before storing it on the Revit object.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using Autodesk.Bim360.RevitAPI.Adapters.Factories.Impl;
using Autodesk.Extensions;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

[ExcludeFromCodeCoverage]
public class DockablePaneProviderDataAdapter : RevitAdapter<Revit.UI.DockablePaneProviderData>, IDockablePaneProviderData
{
    public DockablePaneProviderDataAdapter(Revit.UI.DockablePaneProviderData instance) : base(instance)
    {
    }

    #region IDockablePaneProviderData Members

    public IContextualHelp ContextualHelp
    {
        get { return new ContextualHelpAdapter(Instance.ContextualHelp); }
        // A null value assigns null to the Revit property; otherwise the adapter is unwrapped to
        // its Revit help object with ToRevit.
        set { Instance.ContextualHelp = value?.ToRevit<Revit.UI.ContextualHelp>(); }
    }

    public FrameworkElement FrameworkElement
    {
        get { return Instance.FrameworkElement; }
        set { Instance.FrameworkElement = value; }
    }
    
    public IFrameworkElementCreator FrameworkElementCreator
    {
        get
        {
            return new FrameworkElementCreatorAdapterOut(Instance.FrameworkElementCreator);
        }
        set
        {
            // The project creator is wrapped so Revit can call it; the getter returns a separate
            // outward adapter, not the object set here.
            Instance.FrameworkElementCreator = new FrameworkElementCreatorAdapterIn(value);
        }
    }

    public IDockablePaneState InitialState
    {
        get { return new DockablePaneStateAdapter(Instance.InitialState); }
        set { Instance.InitialState = value?.ToRevit<Revit.UI.DockablePaneState>(); }
    }

    public bool VisibleByDefault
    {
        get { return Instance.VisibleByDefault; }
        set { Instance.VisibleByDefault = value; }
    }

    #endregion
}
