/*
 * Maps a request to the handler that will execute it.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing;

public interface IRequestHandlerFactory
{
    IRequestHandler Create(IRequest request);
}
