using Autodesk.Bim360.Revit.Issues.Addin.UI;
namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing;

// Represents an intent to launch a dialog browser UI.
public interface ILaunchDialogRequest : IRequest
{
    IDialogSettings Settings { get; }
}
