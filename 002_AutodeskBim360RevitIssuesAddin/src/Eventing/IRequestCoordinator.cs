using Autodesk.Bim360.RevitAPIUI.Adapters;
namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing;

public interface IRequestCoordinator
{
    /// <summary>
    /// For situations where we need to queue requests from background threads, and where the queued requests
    /// can be combined together, this method allows the queueing of a batchable request that can be merged
    /// with other requests of the same type. Once a valid, non-batchable request occurs, the previously
    /// queued batchable requests are executed. This happens on the next frame refresh of the Revit UI.
    /// </summary>
    IRequestCoordinator Make(IRequest request);

    void Execute(IUIApplication uiApplication);
}
