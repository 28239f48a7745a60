using System.Text;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPIUI.Adapters.Extensions;
using Autodesk.Extensions;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

/// <summary>
/// An external command the host creates by name: runs <typeparamref name="TCmd"/> in its own scope of the
/// <typeparamref name="TApp"/> application's services, with the command context set.
/// </summary>
public abstract class RevitCommandAdapter<TApp, TCmd> : IExternalCommand
    where TApp : IRevitApplication
    where TCmd : IRevitCommandAdapter
{
    protected abstract string CommandName { get; }

    public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        Check.IsNotNull(commandData, nameof(commandData));

        var application = commandData.Application.GetOurApplication<TApp>()
            ?? throw new InvalidOperationException($"{CommandName}: the application {typeof(TApp).Name} is not loaded");

        using var command = application.CreateCommand<TCmd>(commandData);
        var errorElements = new List<IElement>();
        var (result, resultMessage) = command.Object.Execute(string.Empty, new StringBuilder(), errorElements);

        message = resultMessage;
        foreach (var element in errorElements)
        {
            elements.Insert(element.ToRevit<Element>());
        }

        return result.ToRevit();
    }
}
