/*
 * Lets a project IDockablePaneProvider stand where Revit expects its own provider: when Revit
 * calls SetupDockablePane, the Revit data is wrapped in a DockablePaneProviderDataAdapter and
 * handed on, so the provider configures the pane through adapter properties.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Extensions;
using IRevitDockablePaneProvider = Autodesk.Revit.UI.IDockablePaneProvider;
using IRevitDockablePaneProviderData = Autodesk.Revit.UI.DockablePaneProviderData;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

[ExcludeFromCodeCoverage]
public class DockablePaneProviderAdapterIn : IRevitDockablePaneProvider
{
    readonly IDockablePaneProvider _instance;

    public DockablePaneProviderAdapterIn(IDockablePaneProvider instance)
    {
        Check.IsNotNull(instance, nameof(instance));

        _instance = instance;
    }

    #region IRevitDockablePaneProvider Members

    public void SetupDockablePane(IRevitDockablePaneProviderData data)
    {
        _instance.SetupDockablePane(new DockablePaneProviderDataAdapter(data));
    }

    #endregion
}
