/*
 * Wraps the data Revit passes to an external command, building its UIApplication adapter once in
 * the constructor with the given view factory, so Application always returns that same adapter.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

[ExcludeFromCodeCoverage]
public class ExternalCommandDataAdapter : RevitAdapter<Revit.UI.ExternalCommandData>, IExternalCommandData
{
    public ExternalCommandDataAdapter(Revit.UI.ExternalCommandData instance, IViewFactory viewFactory) : base(instance)
    {
        Application = new UIApplicationAdapter(Instance.Application, viewFactory);
    }

    public IUIApplication Application { get; }
}
